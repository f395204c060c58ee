using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
namespace Com.Lanletia
{
	/// <summary>
	/// 通用字符串、数值、日期和图片处理工具
	/// </summary>
	public class CTool
	{
		/// <summary>
		/// 空日期，连接池中空闲连接的使用时间和无日期值时使用
		/// </summary>
		public static readonly DateTime DateNull = DateTime.MinValue;

		/// <summary>
		/// 判断字符串是否为空
		/// </summary>
		/// <returns>null或""返回true</returns>
		public static bool isEmpty(string str)
		{
			return str == null || str.Length == 0;
		}//end of func

		/// <summary>
		/// 替换字符串中所有的指定子串
		/// </summary>
		/// <returns>源串为null，返回""</returns>
		public static string replaceStr(string str, string oldstr, string newstr)
		{
			if (str == null)
			{
				return "";
			}//end of if
			return str.Replace(oldstr, newstr);
		}//end of func

		/// <summary>
		/// 按分隔串分割字符串，保留空的部分
		/// </summary>
		/// <returns>源串为null，返回空数组</returns>
		public static string[] splitString(string str, string splitstr)
		{
			if (str == null)
			{
				return new string[0];
			}//end of if
			return str.Split(new string[] { splitstr }, StringSplitOptions.None);
		}//end of func

		/// <summary>
		/// 按分隔串分割字符串，把各部分依次加入list
		/// </summary>
		public static void splitString(string str, string splitstr, ArrayList list)
		{
			list.AddRange(splitString(str, splitstr));
		}//end of func

		/// <summary>
		/// 字符串转换为整数
		/// </summary>
		/// <returns>不是整数则返回-1</returns>
		public static int toInt(string str)
		{
			int value;
			if (!int.TryParse(str, out value))
			{
				return -1;
			}//end of if
			return value;
		}//end of func

		/// <summary>
		/// 返回非空字符串
		/// </summary>
		/// <returns>str为空则返回defaultvalue</returns>
		public static string getBestString(string str, string defaultvalue)
		{
			if (isEmpty(str))
			{
				return defaultvalue;
			}//end of if
			return str;
		}//end of func

		/// <summary>
		/// 处理null值
		/// </summary>
		/// <returns>str为null则返回defaultvalue</returns>
		public static string nullProcess(string str, string defaultvalue)
		{
			if (str == null)
			{
				return defaultvalue;
			}//end of if
			return str;
		}//end of func

		/// <summary>
		/// 把字符串转换为SQL语句中带引号的字符串值
		/// </summary>
		public static string strToDBType(string str)
		{
			return "'" + replaceStr(replaceStr(str, "\\", "\\\\"), "'", "''") + "'";
		}//end of func

		/// <summary>
		/// 截取字符串，被截断时附加endstr
		/// </summary>
		/// <param name="str">源串</param>
		/// <param name="start">起始位置</param>
		/// <param name="length">长度</param>
		/// <param name="endstr">被截断时附加的字符串</param>
		public static string getSubString(string str, int start, int length, string endstr)
		{
			str = nullProcess(str, "");
			if (start + length >= str.Length)
			{
				return str.Substring(Math.Min(start, str.Length));
			}//end of if
			return str.Substring(start, length) + endstr;
		}//end of func

		/// <summary>
		/// 字符串转换为日期
		/// </summary>
		/// <returns>不是日期则返回DateNull</returns>
		public static DateTime stringToDate(string str)
		{
			DateTime value;
			if (!DateTime.TryParse(str, out value))
			{
				return DateNull;
			}//end of if
			return value;
		}//end of func

		/// <summary>
		/// 把图片按比例缩小到指定大小之内，保存为JPG文件
		/// </summary>
		/// <param name="srcfile">源图片文件</param>
		/// <param name="destfile">目标JPG文件</param>
		/// <param name="width">最大宽度</param>
		/// <param name="height">最大高度</param>
		public static void saveImageAsJpg(string srcfile, string destfile, int width, int height)
		{
			using (Image src = Image.FromFile(srcfile))
			{
				double scale = Math.Min(1.0, Math.Min((double)width / src.Width, (double)height / src.Height));
				using (Bitmap dest = new Bitmap(src, Math.Max(1, (int)(src.Width * scale)), Math.Max(1, (int)(src.Height * scale))))
				{
					dest.Save(destfile, ImageFormat.Jpeg);
				}//end of using
			}//end of using
		}//end of func
	}//end of class
}//end of namespace
