/*
 * Drives the Com helpers first on the console and then inside a hand-built web request. It
 * replaces rows 1 and 2 of mis_e_class, then prints a class name and a drop-down with 1 selected.
 * Last, it reads classid=2 from the query string and counts a visit for id 1.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Com.Lanletia;

namespace ComExample
{
	/// <summary>
	/// Com 的示例：写入和读出记录，生成下拉框，在网页请求中读参数和访问计数
	/// </summary>
	class Program
	{
		static void Main()
		{
			//第一次调用时由配置文件的DBConfig建立连接池（Mono中须在建立HttpContext之前）
			CCF.tableRecDelete("mis_e_class", "id in (1,2)");
			// The delete before these inserts lets the program run more than once without
			// repeating ids 1 and 2.
			CCF.tableRecAddEx("mis_e_class", "id,name", "1[--]一(1)班", true);
			CCF.tableRecAddEx("mis_e_class", "id,name", "2[--]一(2)班", true);
			Console.WriteLine(CCF.getClassName(2));
			Console.WriteLine(CCF.getDropDown("mis_e_class", "name", "id", "", "id", "1", "classid", 1, ""));

			//网页中的调用需要HttpContext，这里没有ASP.NET宿主，手工建立一个请求和会话
			HttpContext ctx = new HttpContext(new HttpRequest("x.aspx", "http://localhost/x.aspx", "classid=2"), new HttpResponse(Console.Out));
			SessionStateUtility.AddHttpSessionStateToContext(ctx, new HttpSessionStateContainer("id",
				new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies,
				SessionStateMode.InProc, false));
			HttpContext.Current = ctx;
			Console.WriteLine(CCF.getClassName(CCF.Request("classid")));
			Console.WriteLine("访问次数：" + CCF.getVisitCounter(1));
		}//end of func
	}//end of class
}//end of namespace
