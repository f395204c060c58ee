/*
 * Tests the upload, path, text-file and value-conversion helpers of CCF, and the editor and upload
 * settings readers, using fresh temporary directories and requests made by Web.Upload and Web.Get.
 * The expected paths assume the configured main and net-disk roots lie under /tmp/lanletia. The
 * settings tests read the XML files under config in the test's base directory.
 */
using System;
using System.IO;
using System.Text;
using Com.Lanletia;
using CyteVex;
using Xunit;

namespace Com.Tests
{
	// 12. 上传；13. 文件；14. 数值；16. 编辑器设置；17. 上传设置
	public class FileTests
	{
		// Linux 的绝对路径以目录分隔符开头，uploadSingleFile 把它当作相对网站根目录的路径：这里用相对于临时目录的路径
		private static string NewDir()
		{
			// Relative names returned below then resolve against the temp directory, both in these
			// File calls and in the upload.
			Directory.SetCurrentDirectory(Path.GetTempPath());
			// A GUID in the name gives each test a fresh empty directory, which UploadAnswers
			// relies on when it asserts that no file was written.
			string dir = "lanletia-" + Guid.NewGuid().ToString("N");
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void UploadSavesTheFile()
		{
			string dir = NewDir();
			Web.Upload("C:\\docs\\a.txt", "abc");
			// The client path C:\docs\a.txt is saved as a.txt, and "doc|TXT" accepts .txt, so the
			// extension check ignores case.
			Assert.Equal(0, CCF.uploadSingleFile(dir, 1, "doc|TXT"));
			Assert.Equal("abc", File.ReadAllText(Path.Combine(dir, "a.txt")));
			// 没有扩展名的文件名加上上传文件的扩展名
			Assert.Equal(0, CCF.uploadSingleFile(dir + "/new/b", 0, ""));
			Assert.True(File.Exists(dir + "/new/b.txt"));
			// Backslashes in the target become directory separators, and the missing sub directory
			// is created.
			Assert.Equal(0, CCF.uploadSingleFile(dir + "\\sub\\c.dat", 0, ""));
			Assert.True(File.Exists(dir + "/sub/c.dat"));
			Assert.Equal(0, CCF.uploadSingleFile(System.Web.HttpContext.Current.Request.Files[0], dir, "d.txt"));
			Assert.True(File.Exists(dir + "/d.txt"));
		}

		[Fact]
		public void UploadAnswers()
		{
			string dir = NewDir();
			Web.Upload("a.exe", "abc");
			// Return codes: -2 for an extension not in the list, -5 for an empty directory, -9 for
			// an empty name or a null file, -3 for empty content, -1 above 1 MB (1024*1024+1
			// bytes), and -4 when the request carries no upload.
			Assert.Equal(-2, CCF.uploadSingleFile(dir, 1, "txt|doc"));
			Assert.Equal(-5, CCF.uploadSingleFile("", 1, ""));
			Assert.Equal(-9, CCF.uploadSingleFile(System.Web.HttpContext.Current.Request.Files[0], dir, ""));
			Assert.Equal(-9, CCF.uploadSingleFile(null, dir, 1, ""));
			Web.Upload("a.txt", "");
			Assert.Equal(-3, CCF.uploadSingleFile(dir, 1, ""));
			Web.Upload("a.txt", new string('x', 1024 * 1024 + 1));
			Assert.Equal(-1, CCF.uploadSingleFile(dir, 1, ""));
			Web.Get("");
			Assert.Equal(-4, CCF.uploadSingleFile(dir, 1, ""));
			Assert.Empty(Directory.GetFiles(dir));
		}

		[Fact]
		public void FilesUnderTheMainPaths()
		{
			// Root 1 maps to /tmp/lanletia/main, with backslashes in the subdirectory turned into
			// slashes. -1 joins the parts with no root, and 0 gives "".
			Assert.Equal("/tmp/lanletia/main/a/b/c.txt", CCF.getFileNameFromMainPath(1, "a\\b", "c.txt"));
			Assert.Equal("x/y.txt", CCF.getFileNameFromMainPath(-1, "x", "y.txt"));
			Assert.Equal("", CCF.getFileNameFromMainPath(0, "x", "y.txt"));
			// With the row and directory removed, the first call must create both, storing pathid
			// 2. The second call then finds them and returns the same path.
			CCF.tableRecDelete("site_per_netdisk", "pid=7");
			if (Directory.Exists("/tmp/lanletia/netdisk/7"))
			{
				Directory.Delete("/tmp/lanletia/netdisk/7");
			}
			Assert.Equal("/tmp/lanletia/netdisk/7", CCF.getNetDiskPath(7));
			Assert.True(Directory.Exists("/tmp/lanletia/netdisk/7"));
			Assert.Equal(2, CCF.getAFieldInt("site_per_netdisk", "pathid", "pid=7", ""));
			Assert.Equal("/tmp/lanletia/netdisk/7", CCF.getNetDiskPath(7));
		}

		[Fact]
		public void GbkFiles()
		{
			string file = Path.Combine(NewDir(), "gbk.txt");
			// The file is written as GBK, so getStringFromFile must decode GBK; a missing file
			// gives "".
			File.WriteAllText(file, "中文内容", Encoding.GetEncoding("GBK"));
			Assert.Equal("中文内容", CCF.getStringFromFile(file));
			Assert.Equal("", CCF.getStringFromFile(file + ".none"));
		}

		[Fact]
		public void Values()
		{
			// 14 to 20 December (6 days) is week 1, 14 to 28 December given later date first (14
			// days) is week 2, and equal dates give 0. An empty date gives -1.
			Assert.Equal(1, CCF.computeWeek("2026-12-14", "2026-12-20"));
			Assert.Equal(2, CCF.computeWeek(new DateTime(2026, 12, 28), new DateTime(2026, 12, 14)));
			Assert.Equal(0, CCF.computeWeek("2026-12-14", "2026-12-14"));
			Assert.Equal(-1, CCF.computeWeek("", "2026-12-14"));
			Assert.Equal("", CCF.dbValue(null));
			// DBNull gives "" even with default d, while null gives d.
			Assert.Equal("", CCF.dbValue(DBNull.Value, "d"));
			Assert.Equal("d", CCF.dbValue(null, "d"));
			Assert.Equal(12, CCF.dbValueInt("12"));
			Assert.Equal(int.MinValue, CCF.dbValueInt(null));
			// 1.5 is not an integer; only a negative result is required.
			Assert.True(CCF.dbValueInt("1.5") < 0);
			Assert.Equal(3, CCF.dbValueInt(null, 3));
			Assert.Equal(DateTime.MinValue, CCF.dbValueDate(null));
			// A null value falls back to the parsed default string, and an unparseable default
			// gives DateTime.MinValue.
			Assert.Equal(new DateTime(2020, 1, 2), CCF.dbValueDate(null, "2020-01-02"));
			Assert.Equal(DateTime.MinValue, CCF.dbValueDate(null, "x"));
			Assert.Equal(new DateTime(2020, 1, 2), CCF.dbValueDate("2020-01-02"));
		}

		[Fact]
		public void EditorSettings()
		{
			// 配置文件缺失时报错，不缓存空的设置
			EditWebhelper.filename = "none.xml";
			Assert.Throws<Exception>(() => new EditWebhelper().InitPara());
			// filename and filename2 are static, so they stay set for any later use in the same
			// process.
			EditWebhelper.filename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Edit_Style.xml");
			EditWebhelper.filename2 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Edit_Button.xml");
			EditBean bean = new EditWebhelper().InitPara();
			Assert.Equal("standard", bean.getSStyleName());
			Assert.Equal("uploadfile/", bean.getSStyleUploadDir());
			Assert.Equal("EDIT", bean.getSInitMode());
			// This string fixes the markup built from both XML files: buttons, the font select,
			// and the TBHandle div that opens the second toolbar row.
			Assert.Equal("<table border=0 cellpadding=0 cellspacing=0 width='100%' class='Toolbar' id='eWebEditor_Toolbar'><tr><td><div class='yToolbar'>"
				+ "<DIV CLASS=\"Btn\" TITLE=\"加粗\" onclick=\"format('bold')\"><IMG CLASS=\"Ico\" SRC=\"buttonimage/standard/bold.gif\"></DIV>"
				+ "<DIV CLASS=\"Btn\" TITLE=\"斜体\" onclick=\"format('italic')\"><IMG CLASS=\"Ico\" SRC=\"buttonimage/standard/italic.gif\"></DIV>"
				+ "<SELECT name=\"FontName\" CLASS=\"TBGen\" onchange=\"format('fontname',this[this.selectedIndex].value)\"><option value=''>字体</option><option value='宋体'>宋体</option></SELECT>"
				+ "<DIV CLASS=\"Btn\" TITLE=\"还原\" onclick=\"Minimize()\"><IMG CLASS=\"Ico\" SRC=\"buttonimage/standard/minimize.gif\"></DIV>"
				+ "</div></td></tr><tr><td><div class='yToolbar'><DIV CLASS=\"TBHandle\"></DIV>"
				+ "<DIV CLASS=\"Btn\" TITLE=\"插入图片\" onclick=\"showDialog('img.htm')\"><IMG CLASS=\"Ico\" SRC=\"buttonimage/standard/img.gif\"></DIV>"
				+ "</div></td></tr></table>", bean.getSToolBar());
			// A second instance returns the very same bean, so the parsed settings are cached
			// across instances.
			Assert.Same(bean, new EditWebhelper().InitPara());
		}

		[Fact]
		public void UploadSettings()
		{
			// Unlike EditWebhelper, the file name here is set per instance through an object
			// initializer.
			Assert.Throws<Exception>(() => new UploadWebHelper { filename = "none.xml" }.InitPara());
			UploadBean bean = new UploadWebHelper { filename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Upload_Style.xml") }.InitPara();
			// Every setting comes back as a string, sizes included.
			Assert.Equal("gif|jpg|jpeg|png|bmp", bean.getSimageext());
			Assert.Equal("1024", bean.getSfilesize());
			Assert.Equal("200", bean.getSremotesize());
		}
	}
}
