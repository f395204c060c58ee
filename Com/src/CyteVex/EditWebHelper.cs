/*
 * Builds and caches the HTML editor's settings and toolbar markup from two XML files. filename
 * holds the style node, whose children give paths, modes and two toolbar lists, and filename2
 * lists the buttons. InitPara reads the style, calls InitButtonArray to load the static tables of
 * button codes and HTML, then turns each toolbar code into HTML through Code2HTML. The finished
 * EditBean and the button tables live in static fields, so later calls reuse them; both file names
 * must be set before the first call.
 */
using System;
using System.Text;
using System.Web;

using Com.Lanletia;

namespace CyteVex
{
	using System.Xml;
	public class EditWebhelper
	{
		/// <summary>
		/// Starts as the capacity of the button arrays and is lowered to the number of buttons
		/// read, so Code2HTML scans only filled entries. It is kept per instance, while the arrays
		/// themselves are static.
		/// </summary>
		private int size = 255;//定义工具栏按钮个数
		public static string filename; //XML文件名
		public static string filename2;

		/// <summary>
		/// 样式目录
		/// </summary>
		private string sStyleDir;


		private static String[] aButtonCode;//工具栏按钮JS命令数组
		private static String[] aButtonHTML;//工具栏按钮HTML数组

        private static EditBean bean;

		/// <summary>
		/// Returns the cached bean when there is one. Otherwise it fills a local bean and publishes
		/// it to the static field only after every step has succeeded, so a failed read leaves the
		/// cache empty and the next call retries. Any failure is wrapped, with the original kept as
		/// the inner exception.
		/// </summary>
		public EditBean InitPara()
		{
			if(EditWebhelper.bean != null)
			{
				return EditWebhelper.bean;
			}
			EditBean bean = new EditBean();//先在本地填好，成功后才放入静态缓存
			StringBuilder sbBuffer = new StringBuilder();

			//工具栏部分------
			XmlDocument xmldoc = null;
			try
			{
				xmldoc = new XmlDocument();
                // With XmlResolver null, Load does not fetch external resources such as DTDs.
                xmldoc.XmlResolver = null;
                xmldoc.Load(filename);
                XmlNodeList nodeList = xmldoc.SelectNodes("Edit_Style/style");
                // Only the first style node is used; CalnetorXmlTool.getNodeValue looks up its
                // children by name.
                nodeList = nodeList[0].ChildNodes;

                bean.setSAutoRemote(CalnetorXmlTool.getNodeValue(nodeList, "sautoremote"));
                bean.setSStyleName("standard");
                bean.setSBaseUrl(CalnetorXmlTool.getNodeValue(nodeList, "sbaseurl"));
                bean.setSDetectFromWord(CalnetorXmlTool.getNodeValue(nodeList, "sdetectfromword"));
                bean.setSInitMode(CalnetorXmlTool.getNodeValue(nodeList, "sinitmod"));
                bean.setSStyleID(CalnetorXmlTool.getNodeValue(nodeList, "sid"));


                bean.setSStyleDir(CalnetorXmlTool.getNodeValue(nodeList, "sdir"));//得到当前的目录设置 如blue或standard
                bean.setNStateFlag(CalnetorXmlTool.getNodeValue(nodeList, "sstateflag"));
                // sStyleDir must be set before InitButtonArray runs, because the image paths of
                // type-0 buttons embed it; since the arrays are static, the first style directory
                // loaded stays in them.
                sStyleDir = CalnetorXmlTool.getNodeValue(nodeList, "sdir");
				InitButtonArray();//初始化按钮数组
					
				String[] sToolbar1 = CTool.splitString(CalnetorXmlTool.getNodeValue(nodeList, "stoolbar1"), "|");
				sbBuffer.Append("<table border=0 cellpadding=0 cellspacing=0 width='100%' class='Toolbar' id='eWebEditor_Toolbar'>");
				sbBuffer.Append("<tr><td><div class='yToolbar'>");
				for(int i=0;i<sToolbar1.Length;i++)
				{
                    // A configured Maximize button is shown as Minimize; ToUpper makes the match
                    // case-insensitive.
                    if (sToolbar1[i].ToUpper().Equals("MAXIMIZE"))
                    {
                        sToolbar1[i] = "Minimize";
                    }
					// Codes missing from the button table add an empty string, so unknown names
					// drop out of the toolbar.
					sbBuffer.Append(Code2HTML(sToolbar1[i]));	//替换为按钮HTML代码
				}
				sbBuffer.Append("</div></td></tr>");

				String[] sToolbar2 = CTool.splitString(CalnetorXmlTool.getNodeValue(nodeList, "stoolbar2"), "|");
				sbBuffer.Append("<tr><td><div class='yToolbar'>");
				for(int i=0;i<sToolbar2.Length;i++)
				{
                    if (sToolbar2[i].ToUpper().Equals("MAXIMIZE"))
                    {
                        sToolbar2[i] = "Minimize";
                    }
					sbBuffer.Append(Code2HTML(sToolbar2[i]));	//替换为按钮HTML代码
				}
				sbBuffer.Append("</div></td></tr></table>");
				bean.setSToolBar(sbBuffer.ToString());

				//样式配置-------------------
				String sCurStyleDir = CalnetorXmlTool.getNodeValue(nodeList, "sdir");//得到当前的目录设置 如blue或standard
				// Replaces the fixed "standard" style name set earlier with the sdir value.
				bean.setSStyleName(sCurStyleDir);

				//上传目录
				String sUploadDir = CalnetorXmlTool.getNodeValue(nodeList, "suploaddir");
				bean.setSStyleUploadDir(sUploadDir);

                bean.setSVersion("示例修改版");
                bean.setSReleaseDate("2006-12-26");
                EditWebhelper.bean = bean;
			}catch(Exception e)
			{
				throw new Exception("读取编辑器配置出错：" + e.Message, e);
			}
			xmldoc = null;
			return bean;
		}//end function InitPara

		/// <summary>
		/// 初始化按钮数组
		/// </summary>
		public void InitButtonArray()
		{
            // Does nothing when both static arrays are already loaded. For each bcode node it
            // stores the name attribute as the code and builds HTML according to btype: 0 gives an
            // image-button DIV under buttonimage and sStyleDir, 1 a SELECT around the bhtml
            // options, 2 a DIV around bhtml. Any other type leaves that HTML entry null.
            if (aButtonHTML != null && aButtonCode != null)
            {
                return;
            }
            if (aButtonCode == null)
            {
                aButtonCode = new string[size];
            }
            if (aButtonHTML == null)
            {
                aButtonHTML = new string[size];   //定义为全局变量
            }

			XmlDocument xmldoc = null;
			try
			{
				xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(filename2);
                XmlNodeList nodeList = xmldoc.SelectNodes("Edit_Button/bcode");
				int nType = 0;
				for(int i=0;i<nodeList.Count;i++)
				{
					XmlNodeList pNode = nodeList[i].ChildNodes;
					aButtonCode[i] = nodeList[i].Attributes["name"].Value;//获得按钮代码


					nType = CTool.toInt(CalnetorXmlTool.getNodeValue(pNode, "btype"));
					
					switch (nType)
					{
						case 0:
                            aButtonHTML[i] = "<DIV CLASS=\"" + CalnetorXmlTool.getNodeValue(pNode, "bclass") + "\" TITLE=\"" + CalnetorXmlTool.getNodeValue(pNode, "btitle") + "\" onclick=\"" + CalnetorXmlTool.getNodeValue(pNode, "bevent") + "\"><IMG CLASS=\"Ico\" SRC=\"buttonimage/" + sStyleDir + "/" + CalnetorXmlTool.getNodeValue(pNode, "bimage") + "\"></DIV>";
							break;
						case 1:
                            aButtonHTML[i] = "<SELECT name=\"" + CalnetorXmlTool.getNodeValue(pNode, "bname") + "\" CLASS=\"" + CalnetorXmlTool.getNodeValue(pNode, "bclass") + "\" onchange=\"" + CalnetorXmlTool.getNodeValue(pNode, "bevent") + "\">" + CalnetorXmlTool.getNodeValue(pNode, "bhtml") + "</SELECT>";
							break;
						case 2:
                            aButtonHTML[i] = "<DIV CLASS=\"" + CalnetorXmlTool.getNodeValue(pNode, "bclass") + "\">" + notNull(CalnetorXmlTool.getNodeValue(pNode, "bhtml")) + "</DIV>";
							break;
					}
					// size ends as the count of nodes read; for example, 40 bcode nodes leave size
					// at 40. A file with more than 255 nodes overruns the arrays and ends in the
					// catch below.
					size = i+1;
				}
			}catch(Exception e)
			{
				aButtonCode = null;//下次重新读取按钮配置
				aButtonHTML = null;
				throw;
			}
		}//end function InitButtonArray

		/// <summary>
		/// JS命令转换到对应的按钮HTML代码
		/// </summary>
		/// <param name="s_Code"></param>
		/// <returns></returns>
		public string Code2HTML(string s_Code)
		{
			// Linear search over the first size codes using exact, case-sensitive Equals; the
			// first match wins and no match gives "".
			string sReturn = "";
			for(int i=0;i<size;i++)
			{
				if(aButtonCode[i].Equals(s_Code))
				{
					sReturn = aButtonHTML[i];
					return sReturn;
				}
			}
			return sReturn;
		}//end funtcion Code2HTML

		/// <summary>
		/// Returns the string unchanged, or "" for null.
		/// </summary>
		public static string notNull(string str)
		{
			if (str== null)
			{
				return "";
			}
			return str;
		}
	}
}
