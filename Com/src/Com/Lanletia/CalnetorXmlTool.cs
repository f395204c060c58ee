using System.Xml;
namespace Com.Lanletia
{
	/// <summary>
	/// XML配置文件读取工具
	/// </summary>
	public class CalnetorXmlTool
	{
		/// <summary>
		/// 返回节点列表中指定名称节点的文本
		/// </summary>
		/// <returns>没有此节点，返回null</returns>
		public static string getNodeValue(XmlNodeList nodeList, string name)
		{
			foreach (XmlNode node in nodeList)
			{
				if (node.Name.Equals(name))
				{
					return node.InnerText;
				}//end of if
			}//end of foreach
			return null;
		}//end of func
	}//end of class
}//end of namespace
