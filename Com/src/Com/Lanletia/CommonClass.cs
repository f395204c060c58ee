/*
 * Keeps a fixed pool of MySQL connections in static parallel arrays that every instance shares,
 * and builds SELECT, scalar, insert, update, delete and stored-procedure helpers on top of it. The
 * first constructor to run fills the pool, from DBConfig or from its own connection string, and
 * later instances reuse that pool. Each helper gets its SQL text from CCF and takes a slot with
 * getConnection, which marks the slot used, stamps the time and records the index in this
 * instance's poolnum. Table, scalar and update helpers return the slot through closeConnection.
 * Reader-returning methods keep it until closeDatabase runs or getConnection reclaims it after 100
 * seconds.
 */
using System;
using System.Collections;
using System.Text;

using MySql.Data.MySqlClient;
 using System.Data;
using System.Data.SqlClient;

namespace Com.Lanletia
{

	public class CommonClass
	{
		/// <summary>
		/// Length of each of the four static arrays; one index names the same slot in all of them.
		/// </summary>
		public static readonly int MAXCONNECTION = 50;
        /// <summary>
        /// True only for the parameterless constructor; getConnection then fills an empty slot from
        /// DBConfig, otherwise from connStr.
        /// </summary>
        private bool DefaultDB = true;
        private bool b_debug = false;
		MySqlDataAdapter da;
		static MySqlConnection[] ConnectionPool; //对应的连接对象
		static MySqlDataReader[] ResultSetPool; //对应的数据结果集对象
		/// <summary>
		/// CTool.DateNull marks a slot as not in use; getConnection stamps Now on every hand-out
		/// and compares against it for the 100-second reclaim.
		/// </summary>
		static System.DateTime[] DBUserTime; //连接池中对应的连接的使用时间
		/// <summary>
		/// Per-instance list of slot indexes this instance has been handed; getConnection appends,
		/// closeConnection removes one occurrence, closeDatabase frees whatever is still listed. An
		/// index can appear more than once if a slot is handed out again.
		/// </summary>
		private ArrayList poolnum = new ArrayList(); //表示已打开链接池中第i大

        
        /// <summary>
        /// True while a slot is handed out; getConnection reads and sets it under PoolLock,
        /// closeConnection and closeDatabase clear it.
        /// </summary>
        static bool[] DBUsed;
        static readonly object PoolLock = new object(); //连接池的锁

        /// <summary>
        /// Set only by the four-argument constructor; stays null for the parameterless one, whose
        /// connections come from DBConfig.
        /// </summary>
        private string connStr;

		/// <summary>
		/// The static pool is created only while ConnectionPool is null, so only the first instance
		/// fills it, or the first one after a failed build reset it to null.
		/// </summary>
		public CommonClass()
		{
            DefaultDB = true;
			poolnum.Clear();
			if (ConnectionPool == null)
			{
				ConnectionPool = new MySqlConnection[MAXCONNECTION];
				ResultSetPool = new MySqlDataReader[MAXCONNECTION];
				DBUserTime = new DateTime[MAXCONNECTION];
				DBUsed = new bool[MAXCONNECTION];
				openDatabase();
			}
		}

		/// <summary>
		/// Builds a connection string from the four arguments and, if no pool exists yet, opens
		/// MAXCONNECTION connections with it up front. If any Open throws, the connections opened
		/// so far are closed, ConnectionPool is reset to null so the next constructor tries again,
		/// and a wrapped exception is thrown. When the pool already exists it is reused as it is,
		/// whatever settings built it; connStr then only serves slots this instance has to refill.
		/// </summary>
		public CommonClass(string servername, string databaseusername, string databasepassword, string databasename)
		{
            DefaultDB = false;
            connStr = String.Format("server={0};user id={1}; password={2}; database={3}", servername, databaseusername, databasepassword, databasename);
			poolnum.Clear();
			if (ConnectionPool == null)
			{
				ConnectionPool = new MySqlConnection[MAXCONNECTION];
				ResultSetPool = new MySqlDataReader[MAXCONNECTION];
				DBUserTime = new DateTime[MAXCONNECTION];
				DBUsed = new bool[MAXCONNECTION];
				try
				{
					for (int i = 0; i < MAXCONNECTION; i++)
					{
                        MySqlConnection conn = new MySqlConnection(connStr);
                        conn.Open();
						DBUserTime[i] = CTool.DateNull;
						ConnectionPool[i] = conn;
						ResultSetPool[i] = null;
						DBUsed[i] = false;
					}
				}
				catch (Exception ex)
				{
					disposeDatabase();//关闭已打开的连接，下次构造时重建连接池
					ConnectionPool = null;
					throw new Exception("数据库连接出错：" + ex.Message);
				}
			}
		}

		/// <summary>
		/// Fills each of the MAXCONNECTION slots from DBConfig.getConnection and marks it free. No
		/// Open call is made here; getConnection opens any slot it hands out whose State is Closed.
		/// </summary>
		private void openDatabase()
        {

            try
            {
				for (int i = 0; i < MAXCONNECTION; i++)
				{
					MySqlConnection conn = DBConfig.getConnection();
					DBUserTime[i] = CTool.DateNull;
					ConnectionPool[i] = conn;
					ResultSetPool[i] = null;
					DBUsed[i] = false;
				}
			}
			catch (Exception ex)
			{
				disposeDatabase();//关闭已打开的连接，下次构造时重建连接池
				ConnectionPool = null;
				throw new Exception("数据库连接出错：" + ex.Message);
			}
        }

		/// <summary>
		/// /*关闭空闲连接*/
		/// </summary>
		public void closeDatabase()
		{
			for (int i = 0; i < poolnum.Count; i++)
			{
				int j = (int)poolnum[i];
				DBUsed[j] = false;
				DBUserTime[j] = CTool.DateNull;
			}
		}

		/// <summary>
		/// Closes every pooled connection, nulls its slot, then closes any stored reader.
		/// Exceptions from Close are swallowed so that one bad slot does not stop the loop, and a
		/// slot whose Close threw keeps its connection object. DBUsed and DBUserTime are not
		/// touched.
		/// </summary>
		public void disposeDatabase()
		{
			for (int i = 0; i < MAXCONNECTION; i++)
			{
				MySqlConnection conn = ConnectionPool[i];
				if (conn != null)
				{
					try
					{
						conn.Close(); //对应连接池中的连接 从而可以被下次分配
                        ConnectionPool[i] = null;// 连接对象为 null
						if (ResultSetPool[i] != null)
						{
							ResultSetPool[i].Close();
						}
					}
					catch (Exception)
					{
					}
				}
				// Cleared whether the slot was empty, closed normally or failed to close.
				ResultSetPool[i] = null;
			}
		}


		/// <summary>
		/// 关闭结果集
		/// </summary>
		/// <param name="rs"></param>
		public void closeReader(MySqlDataReader rs)
		{
			if (rs == null)
			{
				return ;
			}
			if (rs.IsClosed)
			{
				return ;
			}
			rs.Close();
		}

		//返回一数据库连接对象
		public MySqlConnection getConnection()
		{
			lock (PoolLock) //多个请求同时取连接时，逐个检查和占用
			{
				for (int i = 0; i < MAXCONNECTION; i++) //检查到空的连接
				{
					if (DBUsed[i] == false)
					{
						if (ConnectionPool[i] != null)
						{
							MySqlConnection conn = ConnectionPool[i]; // 重用连接池连接
							if (conn.State == ConnectionState.Closed)
							{
								conn.Open();
							}
							DBUsed[i] = true;
							DBUserTime[i] = System.DateTime.Now;
							poolnum.Add(i);
							return conn;
						}
						if (DefaultDB)
						{
							// The DBConfig connection is stored and returned as it comes, with no
							// Open call in this branch.
							ConnectionPool[i] = DBConfig.getConnection();
							DBUsed[i] = true;
							DBUserTime[i] = System.DateTime.Now;
							poolnum.Add(i);
							return ConnectionPool[i];
						}
						else
						{
							ConnectionPool[i] = new MySqlConnection(connStr); // 用本实例的服务器参数重建空缺的连接
							// The recursive call still holds PoolLock, which a Monitor lock allows
							// on the same thread. It normally reaches this slot again, now
							// non-null, and the first branch opens the new connection because it
							// starts out Closed.
							return getConnection();
						}
					}

				}
				//如果没有的话，则判断是否有时间超过 1百秒 没有使用的话，则直接返回其连接：
				//其间 必须先关闭结果集 和 语句才可以 如果单纯是关闭结果集 是不起作用的
				//即服务器返回搜索结果集 后 db连接状态应该是打开的 所以必须将其结果集关闭，语句关闭才可以
				for (int i = 0; i < MAXCONNECTION; i++)
				{
					if (DBUsed[i] == true) //依次表示 已经被打开的数据库链接池
					{
						double TimeOutOfConnectPool = (System.DateTime.Now - DBUserTime[i]).TotalMilliseconds;
						// Example: a slot stamped 101 seconds ago gives about 101000 ms and is
						// reclaimed; one stamped 99 seconds ago is passed over.
						if (TimeOutOfConnectPool > 100000)
						{
							MySqlConnection conn = ConnectionPool[i];
							if (conn.State == ConnectionState.Closed)
							{
								conn.Open();
							}
							DBUsed[i] = true;
							DBUserTime[i] = System.DateTime.Now;
							poolnum.Add(i);
							return conn;
						}
					}

				}
			}

			// Sleeping outside the lock lets other threads release slots in the meantime; each
			// retry is a fresh recursive call.
			System.Threading.Thread.Sleep(1000);
			return getConnection();
		}

		/// <summary>
		/// 数据库查询（select * from ××）
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public MySqlDataReader search(string sql)
		{
			MySqlConnection conn = getConnection();
			if (conn == null)
			{
				throw new Exception("数据库操作出现错误，请检查数据库是否运行！");
			}
            MySqlDataReader rs = null;
            MySqlCommand cmd = null;
            try
            {
                cmd = new MySqlCommand(sql, conn);
                rs = cmd.ExecuteReader();
                return rs;
			}
            catch (MySqlException e)
            {
				closeConnection(conn);
                throw new Exception("数据库查询出错：" + sql + e.Message);
			}
		}

		/// <summary>
		/// 从数据库重查询记录集：select * from tablename where xx=xx order by xx desc limit num;
		/// </summary>
		/// <param name="tableName">表名</param>
		/// <param name="field">字段名</param>
		/// <param name="condition">条件 不需where关键字，如果空，表示不需要查询条件</param>
		/// <param name="orderbystr">排序字符，如果空，表示无排序。排序表达为：order by xx，xx asc/desc</param>
		/// <param name="otherstr">其他的如：limit等带的信息</param>
		/// <returns>数据集</returns>
		public MySqlDataReader getResultSet(System.String tableName, System.String field, System.String condition, System.String orderbystr, System.String otherstr)
		{
			// Builds the SELECT from the five parts through CCF and passes it to search, so the
			// returned reader keeps its slot taken in the same way.
			string str = CCF.getSelectSqlString(tableName, field, condition, orderbystr, otherstr);
            MySqlDataReader rs = search(str);
			return rs;
		}



        /// <summary>
        /// 返回数据集
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        DataSet getDataSet(string sql)
        {
            MySqlConnection conn = getConnection();
            if (conn == null)
            {
                throw new Exception("数据库操作出现错误，请检查数据库是否运行！");
            }
            try
            {
                MySqlDataAdapter da = new MySqlDataAdapter(sql, conn);

                DataSet ds = new DataSet();

                // 使用DataAdapter的Fill方法得到记录
                da.Fill(ds, "config");
                return ds;
            }

            catch (MySqlException e)
            {
                // finally runs closeConnection again after this call, which repeats the same
                // release of the slot.
                closeConnection(conn);
                throw new Exception("数据库查询出错：" + sql + e.Message);
            }
            finally
            {
                closeConnection(conn);
            }
        }


        /// <summary>
        /// 返回数据集
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        DataTable getDataTable(string sql)
        {
            MySqlConnection conn = getConnection();
            if (conn == null)
            {
                throw new Exception("数据库操作出现错误，请检查数据库是否运行！");
            }
            try
            {

                MySqlDataAdapter da = new MySqlDataAdapter(sql, conn);
                DataSet ds = new DataSet();
                // 使用DataAdapter的Fill方法得到记录
                da.Fill(ds, "config");
                if (ds.Tables == null)
                {
                    return null;
                }

                if (ds.Tables.Count <= 0)
                {
                    return null;
                }
                return ds.Tables[0];
            }

            catch (MySqlException e)
            {
                closeConnection(conn);
                throw new Exception("数据库查询出错：" + sql + e.Message);
            }
            finally
            {
                closeConnection(conn);
            }
        }

        /// <summary>
        /// 返回一行数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="field"></param>
        /// <param name="condition"></param>
        /// <param name="orderbystr"></param>
        /// <returns></returns>
        public DataRow getDataRow(System.String tableName, System.String field, System.String condition, System.String orderbystr)
        {
            string datasql;
            datasql = CCF.getSelectSqlString(tableName, field, condition, orderbystr, "limit 1");
            DataTable tb = getDataTable(datasql);

            for (int i = 0; i < tb.Rows.Count; i++)
            {
                return tb.Rows[i];
            }
            return null;

        }


        /// <summary>
        /// 返回数据集
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="field">字段名</param>
        /// <param name="condition">条件 不需where关键字，如果空，表示不需要查询条件</param>
        /// <param name="orderbystr">排序字符，如果空，表示无排序。排序表达为：order by xx asc/desc</param>
        /// <param name="otherstr">其他的如：limit等带的信息,只有Querylimit==False时有效</param>
        /// <returns></returns>
        public DataSet getDataSet(System.String tableName, System.String field, System.String condition, System.String orderbystr, System.String otherstr)
        {
            System.String SQLstr = CCF.getSelectSqlString(tableName, field, condition, orderbystr, otherstr);
            return getDataSet(SQLstr);
        }

		/// <summary>
		/// 得到对应记录条数
		/// </summary>
		/// <param name="tableName">表名</param>
		/// <param name="condstr">条件串</param>
		/// <returns>记录条数</returns>
		public int getRecordCount(System.String tableName, System.String condstr)
		{

			System.String sql = CCF.getSelectSqlString(tableName, "count(*)", condstr, "", "");

			MySqlConnection conn = getConnection();
			if (conn == null)
			{
				throw new Exception("数据库操作出现错误，请检查数据库是否运行！");
			}
			MySqlCommand cmd = null;
			try
			{
				cmd = new MySqlCommand(sql, conn);

                object obj = cmd.ExecuteScalar();
                if (obj != null)
                {
                    return Convert.ToInt32(obj);
                }
                return 0;
			}
			catch (MySqlException e)
			{
				closeConnection(conn);
				throw new Exception("数据库查询出错：" + sql + e.Message);
			}
			finally
			{
				if (conn != null)
				{
					closeConnection(conn);
				}
			}
		}


		/// <summary>
		/// 用于执行update或insert语句，不返回结果集
		/// </summary>
		/// <param name="sql">更新语句</param>
		/// <returns>受影响（符合条件）的记录数</returns>
		public int executeUpdate(System.String sql)
		{
            MySqlCommand cmd;
            MySqlConnection conn = null;
			try
			{
				conn = getConnection();
				if (conn == null)
				{
					throw new Exception("数据库操作出现错误，请检查数据库是否运行！");
				}
                    cmd = new MySqlCommand(sql, conn);
				
				//执行语句
				return cmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				throw new Exception("错误sql：" + sql, e);
			}
			finally
			{
				if (conn != null)
				{
					closeConnection(conn);
				}
			}

		}


		/// <summary>
		/// 关闭数据库连接
		/// </summary>
		/// <param name="conn">数据库连接</param>
		void closeConnection(MySqlConnection conn)
		{
			for (int i = 0; i < MAXCONNECTION; i++)
			{
				if (conn == ConnectionPool[i]) //查找对应此结果集的 索引
				{
					poolnum.Remove(i);
					DBUsed[i] = false;
				}
			}
		}




		/// <summary>
		/// 返回带行限制数量的查询结果集，通常不用于关系型数据库的查询，而用作文件字数据库文件查询
		/// </summary>
		/// <param name="tableName">表名</param>
		/// <param name="field">字段名</param>
		/// <param name="condition">条件 不需where关键字，如果空，表示不需要查询条件</param>
		/// <param name="orderbystr">排序字符，如果空，表示无排序。排序表达为：order by xx desc</param>
		/// <param name="startrow">起始行,{从0开始}</param>
		/// <param name="recrows">记录条数</param>
		/// <param name="itenditykey">由于文件型数据库的无记录索引造成的缺陷，需其他条件来确定</param>
		/// <returns></returns>
		public MySqlDataReader getResultSetWithRowLimited(System.String tableName, System.String field, System.String condition, System.String orderbystr, int startrow, int recrows, System.String itenditykey)
		{
			if (tableName == null)
			{
				tableName = "";
			}
			if (field == null)
			{
				field = "*";
			}
			if (condition == null)
			{
				condition = "";
			}
			if (orderbystr == null)
			{
				orderbystr = "";
			}
			if (startrow < 0)
			{
				startrow = 0;
			}
			if (recrows < 1)
			{
				//return select * from tablename where xx=xx order by xx desc 
				return getResultSet(tableName, field, condition, orderbystr, "");
			}
            //return		select * from tablename where xx=xx order by xx desc limit @startrow,@recrows;
			string sqlstr = CCF.getSelectSqlString(tableName, field, condition, orderbystr, "limit " + startrow + "," + recrows);
            MySqlDataReader rs = search(sqlstr);
			return rs;
		}

		/// <summary>
		/// 返回数据集带返回记录的数量，适用于关系型数据库工作
		/// </summary>
		/// <param name="tableName">表名</param>
		/// <param name="field">字段名</param>
		/// <param name="condition">条件 不需where关键字，如果空，表示不需要查询条件</param>
		/// <param name="orderbystr">排序字符，如果空，表示无排序。排序表达为：order by xx,xx desc</param>
		/// <param name="startrow">起始行数</param>
		/// <param name="recrows">记录条数</param>
		/// <returns>数据集</returns>
		public DataSet getDataSetWithRowLimited(System.String tableName, System.String field, System.String condition, System.String orderbystr, int startrow, int recrows)
		{
			if (tableName == null)
			{
				tableName = "";
			}
			if (field == null)
			{
				field = "*";
			}
			if (condition == null)
			{
				condition = "";
			}
			if (orderbystr == null)
			{
				orderbystr = "";
			}
			if (recrows < 1)
			{
				return getDataSet(tableName, field, condition, orderbystr, "");
			}
			if (startrow < 0)
			{
				return getDataSet(tableName, field, condition, orderbystr, "");
			}
            string sqlstr = CCF.getSelectSqlString(tableName, field, condition, orderbystr, "limit " + startrow + "," + recrows);
			return getDataSet(sqlstr);

		}

		/// <summary>
		/// Applies the same null defaults. A recrows value below 1 drops the limit; otherwise
		/// "limit start,count" is added and the first table, or null, comes back through
		/// getDataTable.
		/// </summary>
		public DataTable getDataTableWithRowLimited(System.String tableName, System.String field, System.String condition, System.String orderbystr, int startrow, int recrows)
		{
			if (tableName == null)
			{
				tableName = "";
			}
			if (field == null)
			{
				field = "*";
			}
			if (condition == null)
			{
				condition = "";
			}
			if (orderbystr == null)
			{
				orderbystr = "";
			}
			if (recrows < 1)
			{
				return getDataTable( CCF.getSelectSqlString(tableName, field, condition, orderbystr, ""));
			}

            string sqlstr = CCF.getSelectSqlString(tableName, field, condition, orderbystr, "limit " + startrow + "," + recrows);
            return getDataTable(sqlstr);

        }

		/// <summary>
		/// 判断是否空表，即里面没有指定的记录-
		/// </summary>
		/// <param name="tableName"></param>
		/// <param name="condstr"></param>
		/// <returns></returns>
		public bool isEmptyTable(System.String tableName, System.String condstr)
		{
			if (getRecordCount(tableName, condstr) <= 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns 0 when at least one row was inserted. An empty SQL string from CCF and zero
		/// affected rows both throw instead of returning a code.
		/// </summary>
		public int tableRecAdd(System.String tablename, System.String fieldstring, System.String valuestring)
		{
			System.String sqlstr = CCF.getAddSqlString(tablename, fieldstring, valuestring);

			if (CTool.isEmpty(sqlstr))
			{
				throw new Exception("插入记录时，表名、数据项名和值参数不能为空！");
			}
			int res = executeUpdate(sqlstr);
			if (res > 0)
			{
				sqlstr = null;
				return 0;
			}

			throw new Exception("插入记录错误:" + sqlstr);
		}


		/// <summary>
		/// 增加记录
		/// </summary>
		/// <param name="tablename">表名称</param>
		/// <param name="fieldstring">字段名称</param>
		/// <param name="valuestring">值</param>
		/// <param name="addquote">值是否需要添加引号</param>
		/// <returns>返回是否成功</returns>
		public int tableRecAddEx(System.String tablename, System.String fieldstring, System.String valuestring, bool addquote)
		{
			System.String sqlstr = CCF.getAddSqlStringEx(tablename, fieldstring, valuestring, addquote);

			if (CTool.isEmpty(sqlstr))
			{
				throw new Exception("插入记录时，表名、数据项名和值参数不能为空！");
			}
			int res = executeUpdate(sqlstr);
			if (res > 0)
			{
				sqlstr = null;
				return 0;
			}

			throw new Exception("插入记录错误:" + sqlstr);
		}

		/// <summary>
		/// 修改记录
		/// </summary>
		/// <param name="tablename">表名称</param>
		/// <param name="fieldvaluestring">数据组，格式为：xx=xx,xx=xx</param>
		/// <param name="condstr">条件字符串，最不需where关键字，如果条件为空，表示修改全部记录</param>
		/// <returns>0：表示成功更新记录，-2：没有正确更新记录</returns>
		public int tableRecUpdate(System.String tablename, System.String fieldvaluestring, System.String condstr)
		{
			System.String sqlstr = CCF.getUpdateSqlString(tablename, fieldvaluestring, condstr);

			if (CTool.isEmpty(sqlstr))
			{
				throw new Exception("参数不能为空！");
			}

			int res = executeUpdate(sqlstr);

			sqlstr = null;
			if (res > 0)
			{
				return 0;
			}
			return -2;
		}

		/// <summary>
		/// 修改记录
		/// </summary>
		/// <param name="tablename">表名称</param>
		/// <param name="fieldvaluestring">数据项名称串</param>
		/// <param name="valuestring">数据项值串</param>
		/// <param name="condstr">条件字符串，最不需where关键字，如果条件为空，表示修改全部记录</param>
		/// <param name="addquote">值是否需要添加引号</param>
		/// <returns></returns>
		public int tableRecUpdateEx(System.String tablename, System.String fieldvaluestring, System.String valuestring, System.String condstr, bool addquote)
		{
			System.String sqlstr = CCF.getUpdateSqlStringEx(tablename, fieldvaluestring, valuestring, condstr, addquote);

			if (CTool.isEmpty(sqlstr))
			{
				throw new Exception("参数不能为空！");
			}

			int res = executeUpdate(sqlstr);

			sqlstr = null;
			if (res > 0)
			{
				return 0;
			}
			return -2;
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="tablename">表名称</param>
		/// <param name="condstr">条件字符串，最不需where关键字</param>
		/// <returns>0：成功删除，-2：未成功删除</returns>
		public int tableRecDelete(System.String tablename, System.String condstr)
		{


			System.String sqlstr = CCF.getDeleteSqlString(tablename, condstr);

			int res = executeUpdate(sqlstr);

			sqlstr = null;
			if (res >= 0)
			{
				return 0;
			}
			return -2;
		}

		/// <summary>
		/// 取一个字符串字段的值
		/// </summary>
		/// <param name="tablenamestr">表名</param>
		/// <param name="fieldnamestr">字段名</param>
		/// <param name="condstr">条件</param>
		/// <param name="orderbystr">排序</param>
		/// <returns></returns>
		public System.String getAFieldString(System.String tablenamestr, System.String fieldnamestr, System.String condstr, System.String orderbystr)
		{
			System.String sql = CCF.getSelectSqlString(tablenamestr, fieldnamestr, condstr, orderbystr, "");

			MySqlConnection conn = getConnection();
			if (conn == null)
			{
				throw new Exception("数据库操作出现错误，请检查数据库是否运行！");
			}
			MySqlCommand cmd = null;
			try
            {
                cmd = new MySqlCommand(sql, conn);
                object obj = cmd.ExecuteScalar();
                if (obj != null)
                {
                    return obj.ToString();
                }
				return "";
			}
            catch (MySqlException e)
            {
				closeConnection(conn);
                throw new Exception("数据库查询出错：" + sql + e.Message);
			}
			finally
            {
				if (conn != null)
				{
					closeConnection(conn);
				}
			}
		}

		/// <summary>
		/// 取一个日期值字段
		/// </summary>
		/// <param name="tablenamestr"></param>
		/// <param name="fieldnamestr"></param>
		/// <param name="condstr"></param>
		/// <param name="orderbystr"></param>
		/// <returns></returns>
		public System.DateTime getAFieldDate(System.String tablenamestr, System.String fieldnamestr, System.String condstr, System.String orderbystr)
		{
			System.String sql = CCF.getSelectSqlString(tablenamestr, fieldnamestr, condstr, orderbystr, "");

			MySqlConnection conn = getConnection();
			if (conn == null)
			{
				throw new Exception("数据库操作出现错误，请检查数据库是否运行！");
			}
            MySqlCommand cmd = null;
			try
			{
                cmd = new MySqlCommand(sql, conn);
                object obj = cmd.ExecuteScalar();
                if (obj != null && obj != DBNull.Value)
                {
                    return (DateTime)obj;
                }
				return System.DateTime.MinValue;
			}
            catch (MySqlException e)
            {
				closeConnection(conn);
                throw new Exception("数据库查询出错：" + sql + e.Message);
			}
			finally
			{
				if (conn != null)
				{
					closeConnection(conn);
				}
			}
		}

		/// <summary>
		/// 取一个整型值字段
		/// </summary>
		/// <param name="tablenamestr"></param>
		/// <param name="fieldnamestr"></param>
		/// <param name="condstr"></param>
		/// <param name="orderbystr"></param>
		/// <returns></returns>
		public int getAFieldInt(System.String tablenamestr, System.String fieldnamestr, System.String condstr, System.String orderbystr)
		{
			System.String sql = CCF.getSelectSqlString(tablenamestr, fieldnamestr, condstr, orderbystr, "");

			MySqlConnection conn = getConnection();
			if (conn == null)
			{
				throw new Exception("数据库操作出现错误，请检查数据库是否运行！");
			}
            MySqlCommand cmd = null;
			try
            {
                cmd = new MySqlCommand(sql, conn);
          object obj = cmd.ExecuteScalar();
          if (obj != null && obj != DBNull.Value)
          {
              return Convert.ToInt32(obj);
          }

                return int.MinValue;
			}
			catch (MySqlException e)
			{
				closeConnection(conn);
				throw new Exception("数据库查询出错：" + sql + e.Message);
			}
			finally
			{
				if (conn != null)
				{
					closeConnection(conn);
				}
			}
		}

		/// <summary>
		/// 取指定数据库对应字段的所有值，并以分割符分割返回
		/// </summary>
		/// <param name="tablename"></param>
		/// <param name="fieldstr"></param>
		/// <param name="condstr"></param>
		/// <param name="orderbystr"></param>
		/// <param name="splitstring"></param>
		/// <returns></returns>
		public System.String getAFieldValueAll(System.String tablename, System.String fieldstr, System.String condstr, System.String orderbystr, System.String splitstring)
		{
			if (CTool.isEmpty(splitstring))
			{
				splitstring = ";;";
			}

			DataSet recList=null;
			try
			{
				int firstflag = 0;
				recList = getDataSet(tablename, fieldstr, condstr, orderbystr, "");
				StringBuilder sb = new StringBuilder();
				if (recList == null)
				{
					return "";
				}
				if (recList.Tables.Count <= 0)
				{
					return "";
				}
				if (recList.Tables[0].Rows.Count <= 0)
				{
					return "";
				}

				for (int i=0; i<recList.Tables[0].Rows.Count; i++ )
				{
					string fieldvalue = "";

					if (recList.Tables[0].Rows[i][0] != null)
					{
						fieldvalue = recList.Tables[0].Rows[i][0].ToString();
					}
					// firstflag keeps the separator off the front: only rows after the first get
					// splitstring before their value.
					if (firstflag == 0)
					{
						sb.Append(CTool.getBestString(fieldvalue, ""));
					}
					else
					{
						sb.Append(splitstring);
						sb.Append(CTool.getBestString(fieldvalue, ""));
					}
					firstflag = 1;
				}
				return sb.ToString();
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message.ToString());
			}
		}


		/// <summary>
		/// 调用已经定义的存储过程，该方法返回过程的结果集
		/// </summary>
		/// <param name="procname"></param>
		/// <param name="procparams"></param>
		/// <returns></returns>
		public MySqlDataReader runProcWithQuery(string procname, MySqlParameter[] procparams)
		{
			MySqlConnection conn = getConnection();

			if (CTool.isEmpty(procname))
			{
				return null;
			}
			MySqlCommand cmd = new MySqlCommand(procname, conn);
			cmd.CommandType = CommandType.StoredProcedure;

			if (procparams != null)
			{
				for (int i = 0; i < procparams.Length; i++)
				{
					cmd.Parameters.Add(procparams[i].ParameterName, procparams[i].Value);
				}
			}

			return cmd.ExecuteReader();
		}
	}
}
