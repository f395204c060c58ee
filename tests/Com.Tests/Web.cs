/*
 * Fakes an ASP.NET request so that CCF code reading HttpContext.Current can run in tests. Get,
 * Post and Upload each build a Web worker request from a query, an optional body and a content
 * type. Start wraps the request in a new HttpContext with a fresh in-process session and makes it
 * current, so each call replaces the previous request and session. The overrides report POST
 * whenever there is a body and hand over the whole body as preloaded. Output collects what the
 * response writes, for Text to return.
 */
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using Com.Lanletia;

namespace Com.Tests
{
	/// <summary>
	/// 没有ASP.NET宿主时，为测试构造一个请求（GET或POST表单）和会话
	/// </summary>
	public class Web : SimpleWorkerRequest
	{
		/// <summary>
		/// Each new request replaces this writer, so Text returns only the latest request's output.
		/// </summary>
		public static StringWriter Output;
		private string contentType;
		private byte[] body;

		static Web()
		{
			// Mono 中有 HttpContext 时配置改从 web.config 读取，手工建的请求不能映射其路径：先从 app.config 建好连接池
			new CommonClass().closeDatabase();
		}

		private Web(string query, string contentType, byte[] body)
			: base("/", Path.GetTempPath(), "x.aspx", query, Output = new StringWriter())
		{
			this.contentType = contentType;
			this.body = body;
		}

		public static HttpContext Get(string query)
		{
			return Start(new Web(query, null, null));
		}

		public static HttpContext Post(string query, string form)
		{
			return Start(new Web(query, "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes(form)));
		}

		public static HttpContext Upload(string filename, string content)
		{
			// A one-part multipart body with boundary B, holding a file field named f.
			string body = "--B\r\nContent-Disposition: form-data; name=\"f\"; filename=\"" + filename
				+ "\"\r\nContent-Type: application/octet-stream\r\n\r\n" + content + "\r\n--B--\r\n";
			return Start(new Web("", "multipart/form-data; boundary=B", Encoding.UTF8.GetBytes(body)));
		}

		/// <summary>
		/// 已写入应答的文本
		/// </summary>
		public static string Text()
		{
			// Flushing pushes buffered response text into Output before it is read.
			HttpContext.Current.Response.Flush();
			return Output.ToString();
		}

		private static HttpContext Start(Web wr)
		{
			HttpContext ctx = new HttpContext(wr);
			SessionStateUtility.AddHttpSessionStateToContext(ctx, new HttpSessionStateContainer("id",
				new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies,
				SessionStateMode.InProc, false));
			HttpContext.Current = ctx;
			return ctx;
		}

		public override string GetHttpVerbName()
		{
			return body == null ? "GET" : "POST";
		}

		public override string GetKnownRequestHeader(int index)
		{
			if (index == HeaderContentType) return contentType;
			// The length is the body's byte count, so a UTF-8 form with non-ASCII text is measured
			// in bytes, not characters.
			if (index == HeaderContentLength) return body == null ? null : body.Length.ToString();
			return base.GetKnownRequestHeader(index);
		}

		public override byte[] GetPreloadedEntityBody()
		{
			return body;
		}

		public override bool IsEntireEntityBodyIsPreloaded()
		{
			return true;
		}
	}
}
