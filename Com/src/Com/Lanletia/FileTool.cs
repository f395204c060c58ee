using System;
using System.IO;
using System.Text;
namespace Com.Lanletia
{
	/// <summary>
	/// 文件名和文件处理工具
	/// </summary>
	public class FileTool
	{
		/// <summary>
		/// 把文件名中的/和\统一为本系统的目录分隔符
		/// </summary>
		/// <returns>null返回""</returns>
		public static string convertFileSeparator(string filename)
		{
			filename = CTool.replaceStr(filename, "/", Path.DirectorySeparatorChar + "");
			return CTool.replaceStr(filename, "\\", Path.DirectorySeparatorChar + "");
		}//end of func

		/// <summary>
		/// 连接目录和文件名，两者之间只保留一个目录分隔符
		/// </summary>
		public static string concatFileName(string path, string filename)
		{
			path = convertFileSeparator(path);
			filename = convertFileSeparator(filename);
			if (CTool.isEmpty(path))
			{
				return filename;
			}//end of if
			if (CTool.isEmpty(filename))
			{
				return path;
			}//end of if
			return path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar + filename.TrimStart(Path.DirectorySeparatorChar);
		}//end of func

		/// <summary>
		/// 连接主目录、目录和文件名
		/// </summary>
		public static string concatFileName(string mainpath, string path, string filename)
		{
			return concatFileName(concatFileName(mainpath, path), filename);
		}//end of func

		/// <summary>
		/// 以指定编码读出文件的内容
		/// </summary>
		/// <param name="filename">文件名</param>
		/// <param name="encoding">编码名，如GBK</param>
		/// <returns>文件不存在，返回""</returns>
		public static string getStringFromFile(string filename, string encoding)
		{
			if (!fileExist(filename))
			{
				return "";
			}//end of if
			return File.ReadAllText(filename, Encoding.GetEncoding(encoding));
		}//end of func

		/// <summary>
		/// 建立目录（包括其上级目录）
		/// </summary>
		public static void createDirectory(string path)
		{
			if (!CTool.isEmpty(path))
			{
				Directory.CreateDirectory(path);
			}//end of if
		}//end of func

		/// <summary>
		/// 返回不包括目录的文件名，目录可用/或\分隔（如浏览器上传的Windows文件名）
		/// </summary>
		public static string getFileName(string filename)
		{
			filename = CTool.nullProcess(filename, "");
			return filename.Substring(filename.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
		}//end of func

		/// <summary>
		/// 返回文件的扩展名（不包括小数点）
		/// </summary>
		/// <returns>没有扩展名，返回""</returns>
		public static string getFileExt(string filename)
		{
			string name = getFileName(filename);
			int pos = name.LastIndexOf('.');
			if (pos < 0)
			{
				return "";
			}//end of if
			return name.Substring(pos + 1);
		}//end of func

		/// <summary>
		/// 返回文件所在的目录
		/// </summary>
		public static string getFilePath(string filename)
		{
			filename = CTool.nullProcess(filename, "");
			int pos = filename.LastIndexOfAny(new char[] { '/', '\\' });
			if (pos < 0)
			{
				return "";
			}//end of if
			return filename.Substring(0, pos);
		}//end of func

		/// <summary>
		/// 返回不包括目录和扩展名的文件名
		/// </summary>
		public static string getFileBaseName(string filename)
		{
			string name = getFileName(filename);
			int pos = name.LastIndexOf('.');
			if (pos < 0)
			{
				return name;
			}//end of if
			return name.Substring(0, pos);
		}//end of func

		/// <summary>
		/// 判断是否是已存在的目录
		/// </summary>
		public static bool isDirectory(string path)
		{
			return Directory.Exists(path);
		}//end of func

		/// <summary>
		/// 判断文件是否存在
		/// </summary>
		public static bool fileExist(string filename)
		{
			return File.Exists(filename);
		}//end of func
	}//end of class
}//end of namespace
