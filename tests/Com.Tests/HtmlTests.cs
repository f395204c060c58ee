/*
 * Checks the HTML that CCF and HtmlTool produce against exact or partial expected markup.
 * Drop-downs, radios, images and links come from seeded tables, and messages, titles, buttons and
 * escaping from plain helpers. Helpers that return a string are compared directly. Those that
 * write to the response are checked through Web.Text() after a Web.Get, and Trace falls back to
 * the console when HttpContext.Current is null.
 */
using System;
using System.IO;
using System.Drawing;
using Com.Lanletia;
using Xunit;

namespace Com.Tests
{
	// 8. 由数据库生成的HTML；9. 普通HTML
	public class HtmlTests
	{
		[Fact]
		public void DropDownFromTheDatabase()
		{
			// Value 2 gets selected, and a blank option padded with six &nbsp; comes last.
			Assert.Equal("<SELECT id=cls name=cls size=1 ><OPTION  value='1'>一(1)班</OPTION><OPTION  value='2' selected >二(1)班</OPTION>"
				+ "<OPTION  value='' >&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</OPTION></SELECT>",
				CCF.getDropDown("mis_e_class", "name", "id", "", "id", "2", "cls", 1, ""));
			// Here fields come as "name,id" and the size as a string. With size 3 the select is
			// marked multiple and the blank option comes first.
			string multi = CCF.getDropDown("mis_e_class", "name,id", "", "id", "", "cls", "3", "class=x");
			Assert.StartsWith("<SELECT id=cls name=cls multiple  size=3 class=x><OPTION  value='' >", multi);
			Assert.Equal(CCF.getDropDown("mis_e_class", "name", "id", "", "id", "", "cls", 1, ""),
				CCF.getDropDownCC(new CommonClass(), "mis_e_class", "name", "id", "", "id", "", "cls", 1, ""));
			// An empty name, or a missing table, gives "" rather than an exception.
			Assert.Equal("", CCF.getDropDown("mis_e_class", "name,id", "", "", "", "", "1", ""));
			Assert.Equal("", CCF.getDropDown("nosuchtable", "name,id", "", "", "", "cls", "1", ""));
		}

		[Fact]
		public void SubDropDown()
		{
			// #fathervalue# in the child condition is replaced by each parent value. Grade 2 thus
			// gets class id 2 in its case, that class is marked selected, and subselect_cls is
			// called with 2.
			string html = CCF.getSubDropDown("mis_e_grade", "gradename,id", "", "id", "2", "mis_e_class", "name,id", "id=#fathervalue#", "id", "2", "cls", "", "", "");
			Assert.Contains("case '2':form1.cls.options[1]=new Option(\"二(1)班\",\"2\",false);form1.cls.options[1].selected=true;break;", html);
			Assert.Contains("subselect_cls(\"2\");", html);
			Assert.Equal("", CCF.getSubDropDown("nosuchtable", "a,b", "", "", "", "t", "a,b", "", "", "", "cls", "f", "", ""));
		}

		[Fact]
		public void RadiosFromTheDatabase()
		{
			// With true, an empty-valued 不选 radio comes last; when no value is selected, that
			// radio is the checked one.
			Assert.Equal("<input class=\"inputradio\" type=\"radio\" name=\"sex\" value=\"1\" >男&nbsp;&nbsp;"
				+ "<input class=\"inputradio\" type=\"radio\" name=\"sex\" value=\"2\" checked >女&nbsp;&nbsp;"
				+ "<input class=\"inputradio\" type=\"radio\" name=\"sex\" value=\"\">不选&nbsp;&nbsp;",
				CCF.getDBRadio("system_diction", "dictname,id", "id<3", "id", "2", "sex", "1", "", true));
			Assert.EndsWith("value=\"\" checked>不选&nbsp;&nbsp;", CCF.getDBRadio("system_diction", "dictname,id", "id<3", "id", "", "sex", "1", "", true));
			Assert.Equal("", CCF.getDBRadio("system_diction", "dictname,id", "", "", "", "", "1", "", true));
			Web.Get("");
			// This overload writes to the response instead of returning, and with false leaves out
			// the empty radio.
			new CCF().getDBRadio("sex", "system_diction", "dictname,id", "id<3", "id", "1", false, "");
			Assert.EndsWith("<input class=\"inputradio\" type=\"radio\" name=\"sex\" value=\"1\" checked >男&nbsp;&nbsp;"
				+ "<input class=\"inputradio\" type=\"radio\" name=\"sex\" value=\"2\" >女&nbsp;&nbsp;", Web.Text());
		}

		[Fact]
		public void SystemPictures()
		{
			Web.Get("").Session["UserLoginName"] = "admin";
			// With UserLoginName set, both images carry alt 校徽:1. After a fresh Web.Get without
			// it, the third image has none.
			Assert.Equal("<a href=\"http://school/\" target=\"_blank\"><img src=\"/images/logo.png\" alt=\"校徽:1\" width=\"80\" ></a>",
				CCF.sysimg(1, "80", null, null, "", "", "", null, null, null, null, null, null, null, null, null, null, null, null));
			Assert.Equal("<img src=\"/images/logo.png\" alt=\"校徽:1\" id=\"p\" border=\"0\" >",
				CCF.sysimg(1, null, null, null, null, null, "  ", "p", "0", null, null, null, null, null, null, null, null, null, null));
			Web.Get("");
			Assert.Equal("<img src=\"/images/logo.png\" title=\"t\" >",
				CCF.sysimg(1, null, null, null, null, null, null, null, null, null, null, "t", null, null, null, null, null, null, null));
			Assert.Equal("", CCF.sysimg(2, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null));
			// getPictureUrl has no leading slash, while sysimg puts one in src; picture 2 gives ""
			// from both.
			Assert.Equal("images/logo.png", CCF.getPictureUrl(1));
			Assert.Equal("", CCF.getPictureUrl(2));
		}

		[Fact]
		public void AppPictureWithItsThumbnail()
		{
			string dir = Path.Combine(Path.GetTempPath(), "lanletia-app");
			Directory.CreateDirectory(dir);
			// A 300x200 source. With true, appimg must write the 150x100 thumbnail s_big.jpg
			// beside it and use that as src.
			new Bitmap(300, 200).Save(Path.Combine(dir, "big.png"));
			// Deleting the old thumbnail makes the checks below see a newly written one.
			File.Delete(Path.Combine(dir, "s_big.jpg"));
			CCF.tableRecDelete("site_apppicture", "id=1");
			// filepath is stored without its leading slash, and appimg adds one in front of it in
			// src.
			CCF.tableRecAddEx("site_apppicture", "id,filepath,filename,alt", "1[--]" + dir.TrimStart('/') + "[--]big.png[--]大图", true);
			Web.Get("");
			Assert.Equal("<img src=\"/" + dir.TrimStart('/') + "/s_big.jpg\" alt=\"大图\" >",
				CCF.appimg(1, null, null, null, null, null, "", null, null, null, null, null, null, null, null, null, null, null, null, true));
			using (Image thumb = Image.FromFile(Path.Combine(dir, "s_big.jpg")))
			{
				Assert.Equal(150, thumb.Width);
				Assert.Equal(100, thumb.Height);
			}
			Assert.Equal("<img src=\"/" + dir.TrimStart('/') + "/big.png\" >",
				CCF.appimg(1, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, false));
			Assert.Equal("", CCF.appimg(9, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, false));
		}

		[Fact]
		public void SingleLink()
		{
			Assert.Equal("<a href=\"http://school/news\" target=\"_blank\" title=\"学校新闻标题\" style=\"color:red\" >学校新闻</a>",
				CCF.singlelink(1, "", "", "", 0, null, null, "", null, null));
			Assert.Equal("学校新闻标题", CCF.singlelink(1, null, null, null, 10, null, null, null, null, null));
			// Link 9 does not exist and gives "".
			Assert.Equal("", CCF.singlelink(9, "", "", "", 0, null, null, "", null, null));
		}

		[Fact]
		public void MessagesAndTitles()
		{
			// Double quotes become single quotes, so they cannot end the alert string.
			Assert.Equal("<script language=\"javascript\">alert(\"说'好'\");</script>", CCF.getMessageAlert("", "说\"好\""));
			Assert.Contains("操作提示", CCF.getMessageDisplay("", "出错", "", "", "", ""));
			Assert.DoesNotContain("<a href", CCF.getMessageDisplay("", "出错", "", "", "", ""));
			// With both URLs, the 确定 and 返回 links are joined by four &nbsp;.
			Assert.Contains("<a href=\"a.aspx\"><u>确定</u></a>&nbsp;&nbsp;&nbsp;&nbsp;<a href=\"b.aspx\"><u>返回</u></a>",
				CCF.getMessageDisplay("标题", "出错", "", "a.aspx", "", "b.aspx"));
			Assert.Contains("<a href=\"javascript:closeMessage();\"><u>关闭</u></a>", CCF.getMessageAlertJquery("标题", "信息"));
			Assert.Contains("width=\"100%\"", CCF.getFuncTitle("学生", "", ""));
			Assert.EndsWith("<b>学生</b></td></tr></table></td></TR></TABLE>", CCF.getFuncTitle("学生", "80%", ""));
			// A null title still yields markup, ending at the opening <b>.
			Assert.EndsWith("<b>", CCF.getFuncTitle(null, "80%", ""));
			// Headers split on ;; into th cells, only the first with height 22; empty text gives
			// "".
			Assert.Equal("<tr><th nowrap height=\"22\" class=\"listth\">姓名</th><th nowrap class=\"listth\">年龄</th></tr>", CCF.TableHeader(0, "姓名;;年龄"));
			Assert.Equal("", CCF.TableHeader(20, ""));
		}

		[Fact]
		public void SubmitButtons()
		{
			string one = CCF.getSubmit("", "", "", "", "", "", "", "");
			// With every argument empty, the defaults are a submit named Submit1 and a closing
			// </form>.
			Assert.Contains("<input class=\"btn3_mouseout\" name=\"Submit1\" type=\"submit\" value=\" 确  定 \"/></td></tr></form>", one);
			string two = CCF.getSubmit("ok", "button", "保存", "javascript:save()", "", "", "", "list.aspx");
			Assert.Contains("onclick=\"javascript:save()\" />", two);
			// A back URL adds a Submit2 button that navigates there, and this output has no
			// </form>.
			Assert.Contains("name=\"Submit2\" type=\"button\" value=\" 返 回 \" onclick=\"javascript:window.location.href='list.aspx'\" />", two);
			Assert.DoesNotContain("</form>", two);
		}

		[Fact]
		public void NoPowerPageAndRadios()
		{
			Web.Get("");
			CCF.displayNoPower();
			Assert.Contains("您无权执行此功能。", Web.Text());
			Web.Get("");
			// Values and labels split on ;; with scripts paired in order. With no value given, the
			// first is checked, labels are HTML-escaped, and a value without a label gets 其它选项.
			CCF.getRadio("sex", "1;;2;;3", "男;;<女>", "", "check(1);;check(2)");
			Assert.EndsWith("<input class=\"inputradio\" type=\"radio\" name=\"sex\" value =\"1\" checked  onclick=\"check(1)\" class=\"checkbox\">男"
				+ "<input class=\"inputradio\" type=\"radio\" name=\"sex\" value =\"2\"  onclick=\"check(2)\" class=\"checkbox\">&lt;女&gt;"
				+ "<input class=\"inputradio\" type=\"radio\" name=\"sex\" value =\"3\"  class=\"checkbox\">其它选项 ", Web.Text());
			Web.Get("");
			CCF.getRadio("yes", "1;;0", "", "0", "");
			// With empty labels, value 0 gets the label 否.
			Assert.Contains("value =\"0\" checked  class=\"checkbox\">否", Web.Text());
		}

		[Fact]
		public void SelectsAndText()
		{
			Assert.Equal("<SELECT id=s name=s size=1 ><OPTION  value='1' >一</OPTION><OPTION  value='2' selected >二</OPTION></SELECT>",
				CCF.htmlselect("s", "1;;2", "一;;二", "2", 1, ""));
			// Escapes < > and quotes, turns spaces into &nbsp; and a newline into <br>; null gives
			// "".
			Assert.Equal("&lt;b&gt;a&nbsp;&quot;b&quot;<br>", CCF.toHTMLString("<b>a \"b\"\n"));
			Assert.Equal("", CCF.toHTMLString(null));
			// Characters are written as # plus hex code plus ;, so < becomes #3C; and & becomes
			// #26;, while the space is kept; UnEscape reverses it.
			Assert.Equal("#3C;a#3E; #26;", HtmlTool.HtmlStringEscape("<a> &"));
			Assert.Equal("<a> &", HtmlTool.HtmlStringUnEscape(HtmlTool.HtmlStringEscape("<a> &")));
		}

		[Fact]
		public void TraceGoesToThePageOrTheConsole()
		{
			Web.Get("");
			CCF.Trace("a\"b");
			// On a page the message goes out as a script alert, with its quote backslash-escaped.
			Assert.EndsWith("<script>alert(\"跟踪信息:a\\\"b\");</script>", Web.Text());
			System.Web.HttpContext.Current = null;
			TextWriter old = Console.Out;
			StringWriter console = new StringWriter();
			Console.SetOut(console);
			CCF.Trace("x");
			// Console output is restored before the assert, so a failure leaves it pointing back
			// at the real console.
			Console.SetOut(old);
			// Without a context the text goes to Console.Out with no line break.
			Assert.Equal("跟踪信息:x", console.ToString());
		}
	}
}
