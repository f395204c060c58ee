using System;
using System.Configuration;
using MySql.Data.MySqlClient;
namespace Com.Lanletia
{
	/// <summary>
	/// 数据库连接配置：连接串取自宿主程序配置文件（web.config或app.config）中名为DBConfig的connectionStrings项
	/// </summary>
	public class DBConfig
	{
		/// <summary>
		/// 返回一个已打开的数据库连接
		/// </summary>
		public static MySqlConnection getConnection()
		{
			ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["DBConfig"];
			if (setting == null)
			{
				throw new Exception("配置文件中没有DBConfig数据库连接串！");
			}//end of if
			MySqlConnection conn = new MySqlConnection(setting.ConnectionString);
			conn.Open();
			return conn;
		}//end of func
	}//end of class
}//end of namespace
