/*
 * Reads the allowed extensions and size limits for files, Flash, images, media and remote content
 * from the first style node of the XML file named by filename, and stores them in an UploadBean.
 * After a complete read the bean is cached in a static field, so later calls from any instance
 * return it without reading the file again.
 */
using System;
using System.Web;


using Com.Lanletia;
namespace CyteVex
{
	using System.Xml;
	public class UploadWebHelper
	{
		public String filename;

		private static UploadBean bean = null;

		/// <summary>
		/// filename must be set before the first call. A load or lookup failure is wrapped, with
		/// the original as the inner exception, and leaves the cache empty, so the next call
		/// retries.
		/// </summary>
		public UploadBean InitPara()
		{
			if (UploadWebHelper.bean != null)
			{
				return UploadWebHelper.bean;
			}

            XmlDocument xmldoc = null;
            try
            {
                xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(filename);
                XmlNodeList nodeList = xmldoc.SelectNodes("Edit_Style/style");
                nodeList = nodeList[0].ChildNodes;
                UploadBean bean = new UploadBean();//先在本地填好，成功后才放入静态缓存
                bean.setSfileext(CalnetorXmlTool.getNodeValue(nodeList, "sfileext"));
                bean.setSfilesize(CalnetorXmlTool.getNodeValue(nodeList, "sfilesize"));
                bean.setSflashext(CalnetorXmlTool.getNodeValue(nodeList, "sflashext"));
                bean.setSflashsize(CalnetorXmlTool.getNodeValue(nodeList, "sflashsize"));
                bean.setSimageext(CalnetorXmlTool.getNodeValue(nodeList, "simageext"));
                bean.setSimagesize(CalnetorXmlTool.getNodeValue(nodeList, "simagesize"));
                bean.setSmediaext(CalnetorXmlTool.getNodeValue(nodeList, "smediaext"));
                bean.setSmediasize(CalnetorXmlTool.getNodeValue(nodeList, "smediasize"));
                bean.setSremoteext(CalnetorXmlTool.getNodeValue(nodeList, "sremoteext"));
                bean.setSremotesize(CalnetorXmlTool.getNodeValue(nodeList, "sremotesize"));
                UploadWebHelper.bean = bean;
            }
            catch (Exception ex)
            {
                throw new Exception("读取上传配置出错：" + ex.Message, ex);
            }
			// The local bean exists only inside the try block, so this returns the static field,
			// which a successful read has just set.
			return bean;
		}
	}
}
