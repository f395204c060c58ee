/*
 * Checks paging and the request and session readers of CCF. pagenavigatorparam reads the current
 * request into page parameters kept in the session under PageParam, and PageParam reads them back.
 * dbquery with a page size returns the rows of the current page and records MaxPage among those
 * parameters. pagenavigator renders links or a form for moving between pages. A form post with
 * runtag 99 has its fields read back through PageParam1. Request, RequestInt, Session and
 * SessionInt read values and fall back to defaults.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using Com.Lanletia;
using Xunit;

namespace Com.Tests
{
	// 10. 翻页；11. 请求和会话的读取
	public class PageTests
	{
		[Fact]
		public void PagingThroughATable()
		{
			HttpContext ctx = Web.Get("FirstOpen=1&grade=1&empty=");
			CCF.pagenavigatorparam("");
			Assert.Equal("1", CCF.PageParam("grade"));
			Assert.Equal("", CCF.PageParam("empty"));
			// FirstOpen itself is not kept among the page parameters.
			Assert.Equal("", CCF.PageParam("FirstOpen"));
			// With page size 2 over the five rows, MaxPage becomes 3 (5/2 rounded up), and page 1
			// holds ids 1 and 2.
			DataTable page = CCF.dbquery("system_diction", "id", "", "id", 0, 2, "");
			Assert.Equal(new object[] { 1, 2 }, new object[] { page.Rows[0][0], page.Rows[1][0] });
			Assert.Equal("3", CCF.PageParam("MaxPage"));
			// With last argument 2 the navigator is bracketed links. On page 1, first and previous
			// are plain text, and each link carries runtag=100, the extra query g=1 and the target
			// page.
			Assert.Equal("<span style=\"PADDING-LEFT: 18px; FONT-SIZE:10pt; WORD-SPACING: 4px\">[首页]&nbsp;[上一页]&nbsp;"
				+ "<a href=\"?runtag=100&g=1&CurrentPage=2\">[下一页]</a>&nbsp;<a href=\"?runtag=100&g=1&CurrentPage=3\">[末页]</a></span>",
				CCF.pagenavigator("", "g=1", 2));

			// A new request for page 3 is given the parameters saved by the first request, as a
			// real session would keep them.
			Web.Get("CurrentPage=3").Session["PageParam"] = ctx.Session["PageParam"];
			CCF.pagenavigatorparam(null);
			page = CCF.dbquery("system_diction", "id", "", "id", 0, 2, "");
			// Page 3 with size 2 holds only the fifth row.
			Assert.Equal(5, page.Rows[0][0]);
			// With last argument 1 the navigator is a form with a hidden CurrentPage field, and on
			// the last page the last-page button is disabled.
			string form = CCF.pagenavigator("", "", 1);
			Assert.Contains("<input type=\"hidden\" name=\"CurrentPage\" value=\"3\">", form);
			Assert.Contains("页号:3/3", form);
			Assert.Contains("value=\"末页\" disabled=\"true\"", form);
		}

		[Fact]
		public void PagingRules()
		{
			Web.Get("");
			// Before any parameters are saved, the navigator renders nothing.
			Assert.Equal("", CCF.pagenavigator("", "", 2));
			// An empty field list, like an unknown table, makes dbquery return null rather than
			// throw.
			Assert.Null(CCF.dbquery("system_diction", "", "", "", 0, 2, ""));
			// Page size 0 returns all five rows. The fifth argument picks the page, so page 2 with
			// size 2 starts at id 3.
			Assert.Equal(5, CCF.dbquery("system_diction", "id", "", "id", 0, 0, "").Rows.Count);
			Assert.Equal(3, CCF.dbquery("system_diction", "id", "", "id", 2, 2, "").Rows[0][0]);
			Assert.Null(CCF.dbquery("nosuchtable", "id", "", "", 0, 0, ""));
			// 表单提交（runtag 99）从第一页重新开始，并记下表单的参数
			HttpContext ctx = Web.Post("runtag=99", "name=wang&CurrentPage=2");
			CCF.pagenavigatorparam("1");
			Assert.Equal("wang", CCF.PageParam1("name"));
			Assert.Equal("2", CCF.PageParam1("CurrentPage"));
			// PageParam2 and PageParam3 read their own session lists. A missing key or list reads
			// as an empty string, and values come back as strings, so 1 reads as "1".
			Assert.Equal("", CCF.PageParam2("name"));
			ctx.Session["PageParam2"] = new SortedList { { "a", 1 } };
			ctx.Session["PageParam3"] = new SortedList { { "b", 2 } };
			Assert.Equal("1", CCF.PageParam2("a"));
			Assert.Equal("2", CCF.PageParam3("b"));
			Assert.Equal("", CCF.PageParam3("a"));
		}

		[Fact]
		public void RequestAndSessionReaders()
		{
			// The query string and the form both carry b; Request returns the form value f.
			HttpContext ctx = Web.Post("a=1&b=q&n=7", "b=f&m=8");
			Assert.Equal("1", CCF.Request("a"));
			Assert.Equal("f", CCF.Request("b"));
			Assert.Equal("", CCF.Request("x"));
			Assert.Equal("d", CCF.Request("x", "d"));
			Assert.Equal("f", CCF.Request("b", "d"));
			Assert.Equal(7, CCF.RequestInt("n"));
			Assert.Equal(8, CCF.RequestInt("m", 0));
			// A missing name gives RequestInt's own default unless one is passed, while a
			// non-numeric value throws FormatException.
			Assert.Equal(-100000000, CCF.RequestInt("x"));
			Assert.Equal(5, CCF.RequestInt("x", 5));
			Assert.Throws<FormatException>(() => CCF.RequestInt("b"));
			// getUrlQueryString returns only the query string, without the form fields.
			Assert.Equal("a=1&b=q&n=7", CCF.getUrlQueryString());
			ctx.Session["k"] = 12;
			// Session values come back as strings; SessionInt converts them to int.
			Assert.Equal("12", CCF.Session("k"));
			Assert.Equal("", CCF.Session("x"));
			Assert.Equal("d", CCF.Session("x", "d"));
			Assert.Equal("12", CCF.Session("k", "d"));
			Assert.Equal(12, CCF.SessionInt("k", 0));
			Assert.Equal(3, CCF.SessionInt("x", 3));
		}
	}
}
