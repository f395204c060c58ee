/*
 * Checks CommonClass and the static CCF helpers against a MySQL database that already holds known
 * rows, such as five system_diction entries and two grades. The assembly attribute turns off
 * parallel runs because the tests share these tables and a static connection pool. Tests that add
 * subject rows delete them again. Many asserts pin the sentinels that helpers give on misses and
 * errors: null, empty string, int.MinValue, DateTime.MinValue, -1 and -2.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading;
using Com.Lanletia;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Com.Tests
{
	// 3. 连接池和查询；4. 记录读写；5. 批处理；6. 名称；15. 访问计数
	public class DatabaseTests
	{
		[Fact]
		public void PoolQueries()
		{
			CommonClass cc = new CommonClass();
			MySqlDataReader rs = cc.getResultSet("system_diction", "dictname", "id<=2", "id", "");
			Assert.True(rs.Read());
			Assert.Equal("男", rs.GetString(0));
			cc.closeReader(rs);
			// Start 2 with count 2 yields id 3 as its first row, so the start is a zero-based
			// offset that skips ids 1 and 2.
			rs = cc.getResultSetWithRowLimited("system_diction", "id", "", "id", 2, 2, "");
			rs.Read();
			Assert.Equal(3, rs.GetInt32(0));
			cc.closeReader(rs);
			Assert.Equal(5, cc.getDataSet("system_diction", "*", "", "", "").Tables[0].Rows.Count);
			Assert.Equal("女", cc.getDataRow("system_diction", "dictname", "id>1", "id")["dictname"]);
			Assert.Null(cc.getDataRow("system_diction", "dictname", "id>100", "id"));
			// With ids 1 to 5: offset 3 and count 2 give ids 4 and 5, offset 4 leaves only id 5,
			// and 0,0 returns all five rows.
			Assert.Equal(2, cc.getDataSetWithRowLimited("system_diction", "id", "", "id", 3, 2).Tables[0].Rows.Count);
			Assert.Equal(2, cc.getDataSetWithRowLimited("system_diction", "id", "", "id", 1, 2).Tables[0].Rows.Count);
			Assert.Equal(1, cc.getDataTableWithRowLimited("system_diction", "id", "", "id", 4, 2).Rows.Count);
			Assert.Equal(5, cc.getDataTableWithRowLimited("system_diction", "id", "", "id", 0, 0).Rows.Count);
			Assert.Equal(2, cc.getRecordCount("mis_e_grade", ""));
			// An empty separator joins the values with ;; whereas RecordReadsAndWrites passes ","
			// explicitly.
			Assert.Equal("男;;女", cc.getAFieldValueAll("system_diction", "dictname", "id<3", "id", ""));
			// The expected 2 equals the number of grade rows, although the update leaves each
			// value as it was, so the count covers matched rows.
			Assert.Equal(2, cc.executeUpdate("UPDATE mis_e_grade SET gradename=gradename"));
			Assert.Equal("女", cc.getAFieldString("system_diction", "dictname", "id<3", "id desc"));
			// The connection must be handed back; PoolConnectionsAreReused shows that the next
			// getConnection returns it again.
			cc.closeDatabase();
		}

		[Fact]
		public void PoolErrors()
		{
			CommonClass cc = new CommonClass();
			// Failures come as plain Exception. search's message starts with the prefix and the
			// SQL, while executeUpdate's message is exactly the prefix plus the SQL.
			Exception e = Assert.Throws<Exception>(() => cc.search("select * from nosuchtable"));
			Assert.StartsWith("数据库查询出错：select * from nosuchtable", e.Message);
			Assert.Equal("错误sql：bad sql", Assert.Throws<Exception>(() => cc.executeUpdate("bad sql")).Message);
			// Empty field and value lists, and two fields with only one value, throw instead of
			// returning an error code.
			Assert.Throws<Exception>(() => cc.tableRecAdd("t", "", ""));
			Assert.Throws<Exception>(() => cc.tableRecUpdateEx("t", "a,b", "1", "", true));
			cc.closeDatabase();
		}

		[Fact]
		public void StoredProcedureQuery()
		{
			CommonClass cc = new CommonClass();
			// IF NOT EXISTS keeps a rerun from failing on the procedure left by an earlier run.
			cc.executeUpdate("CREATE PROCEDURE IF NOT EXISTS classname(IN cid INT) SELECT name FROM mis_e_class WHERE id=cid");
			// The parameter name cid matches the procedure's IN parameter, and class 2 is seeded
			// as 二(1)班.
			MySqlDataReader rs = cc.runProcWithQuery("classname", new MySqlParameter[] { new MySqlParameter("cid", 2) });
			Assert.True(rs.Read());
			Assert.Equal("二(1)班", rs.GetString(0));
			cc.closeReader(rs);
			// An empty procedure name gives null instead of a reader.
			Assert.Null(cc.runProcWithQuery("", null));
			cc.closeDatabase();
		}

		[Fact]
		public void PoolConnectionsAreReused()
		{
			CommonClass cc = new CommonClass();
			MySqlConnection first = cc.getConnection();
			// Without a close in between, two calls give distinct connections. After
			// closeDatabase, the first connection taken is the one handed out again.
			Assert.NotSame(first, cc.getConnection());
			cc.closeDatabase();
			Assert.Same(first, cc.getConnection());
			cc.closeDatabase();
		}

		[Fact]
		public void ServerConstructorFillsItsOwnPool()
		{
			// 连接池是静态的：在新的应用程序域中用带服务器参数的构造函数建池；取不到连接时限时失败
			AppDomain domain = AppDomain.CreateDomain("pool", null, AppDomain.CurrentDomain.SetupInformation);
			Exception error = null;
			// DoCallBack runs on a background thread, so a pool that never yields a connection
			// cannot hang the run. Join waits at most 60 seconds, and any exception from the other
			// domain is kept for the assert.
			Thread thread = new Thread(() => { try { domain.DoCallBack(CountWithServerPool); } catch (Exception e) { error = e; } });
			thread.IsBackground = true;
			thread.Start();
			Assert.True(thread.Join(60000));
			Assert.Null(error);
			// Results cross the domain boundary through SetData and GetData, and both refused
			// constructions must report a connection error.
			Assert.StartsWith("数据库连接出错：", (string)domain.GetData("refused1"));
			Assert.StartsWith("数据库连接出错：", (string)domain.GetData("refused2"));
			Assert.Equal(2, domain.GetData("count"));
			Assert.Equal(2, domain.GetData("count after dispose"));
			Assert.Equal(2, domain.GetData("default count"));
			// Unloading discards that domain's statics, pool included, so later tests start from
			// their own pool.
			AppDomain.Unload(domain);
		}

		private static void CountWithServerPool()
		{
			// 第6个连接被拒绝：再次构造时重建连接池，同样被拒绝
			for (int i = 1; i <= 2; i++)
			{
				try
				{
					// The constructor is expected to throw here; its message goes into slot
					// refused1 or refused2.
					new CommonClass("127.0.0.1", "few", "few", "lanletia");
				}
				catch (Exception e)
				{
					AppDomain.CurrentDomain.SetData("refused" + i, e.Message);
				}
			}
			// With the com account the pool fills. getRecordCount still works after
			// disposeDatabase, so dispose leaves the instance usable.
			CommonClass cc = new CommonClass("127.0.0.1", "com", "com", "lanletia");
			AppDomain.CurrentDomain.SetData("count", cc.getRecordCount("mis_e_grade", ""));
			cc.disposeDatabase();
			AppDomain.CurrentDomain.SetData("count after dispose", cc.getRecordCount("mis_e_grade", ""));
			// 再建带服务器参数的实例，不改变默认实例取连接的方式
			CommonClass dc = new CommonClass();
			new CommonClass("127.0.0.1", "com", "com", "lanletia");
			dc.disposeDatabase();
			AppDomain.CurrentDomain.SetData("default count", dc.getRecordCount("mis_e_grade", ""));
			dc.disposeDatabase();
		}

		[Fact]
		public void RecordReadsAndWrites()
		{
			// Writes return 0 on success. tableRecAdd takes a SQL value list with its own quotes,
			// while tableRecAddEx takes bare values joined by [--].
			Assert.Equal(0, CCF.tableRecAdd("mis_e_subject", "id,subjectname", "60,'物理'"));
			Assert.Equal(0, CCF.tableRecAddEx("mis_e_subject", "id,subjectname", "61[--]化学", true));
			Assert.Equal(0, CCF.tableRecUpdate("mis_e_subject", "subjectname='力学'", "id=60"));
			Assert.Equal(0, CCF.tableRecUpdateEx("mis_e_subject", "subjectname", "有机化学", "id=61", true));
			Assert.Equal("力学", CCF.getRecord("mis_e_subject", "*", "id=60", "", "")["subjectname"]);
			Assert.Equal(2, CCF.getDataTable("mis_e_subject", "*", "id>=60", "", "").Rows.Count);
			Assert.Equal(2, CCF.getDataSet("mis_e_subject", "*", "id>=60", "", "").Tables[0].Rows.Count);
			Assert.Equal(2, CCF.getRecordCount("mis_e_subject", "id>=60"));
			Assert.Equal("力学,有机化学", CCF.getAFieldValueAll("mis_e_subject", "subjectname", "id>=60", "id", ","));
			Assert.Equal(61, CCF.getAFieldInt("mis_e_subject", "id", "subjectname='有机化学'", ""));
			Assert.Equal("有机化学", CCF.getAFieldString("mis_e_subject", "subjectname", "id=61", ""));
			// An empty table name lets a bare expression be read; the cast yields 2020-01-02.
			Assert.Equal(new DateTime(2020, 1, 2), CCF.getAFieldDate("", "cast('2020-01-02' as datetime)", "", ""));
			// Updating no row (id 999) gives -2, distinct from the -1 that a failing delete gets
			// in RecordReadErrorsAndMisses.
			Assert.Equal(-2, CCF.tableRecUpdate("mis_e_subject", "subjectname='力学'", "id=999"));
			Assert.Equal(0, CCF.tableRecDelete("mis_e_subject", "id>=60"));
			// True once ids 60 and 61 are gone, and false with no condition, since the seeded
			// subjects remain.
			Assert.True(CCF.isEmptyTable("mis_e_subject", "id>=60"));
			Assert.False(CCF.isEmptyTable("mis_e_subject", ""));
		}

		[Fact]
		public void RecordReadErrorsAndMisses()
		{
			// Misses give null for a record, data set or table, "" for strings, and int.MinValue
			// or DateTime.MinValue for numbers and dates. A SQL NULL is treated the same way.
			Assert.Null(CCF.getRecord("mis_e_subject", "*", "id=999", "", ""));
			Assert.Null(CCF.getDataSet("nosuchtable", "*", "", "", ""));
			Assert.Null(CCF.getDataTable("nosuchtable", "*", "", "", ""));
			Assert.Equal(-1, CCF.tableRecDelete("nosuchtable", ""));
			Assert.Equal("", CCF.getAFieldString("mis_e_subject", "subjectname", "id=999", ""));
			Assert.Equal(int.MinValue, CCF.getAFieldInt("mis_e_subject", "id", "id=999", ""));
			Assert.Equal(DateTime.MinValue, CCF.getAFieldDate("mis_e_subject", "id", "id=999", ""));
			Assert.Equal(DateTime.MinValue, CCF.getAFieldDate("", "cast(null as datetime)", "", ""));
			Assert.Equal(int.MinValue, CCF.getAFieldInt("", "null", "", ""));
			Assert.Equal("", CCF.getAFieldValueAll("mis_e_subject", "id", "id=999", "", ""));
			// Unlike getDataSet and getDataTable, which gave null for a missing table, these two
			// calls throw.
			Assert.Throws<Exception>(() => CCF.getRecordCount("nosuchtable", ""));
			Assert.Throws<Exception>(() => CCF.getAFieldString("nosuchtable", "a", "", ""));
			Assert.Throws<Exception>(() => CCF.tableRecAddEx("mis_e_subject", "id", "1", false));
		}

		[Fact]
		public void BatchInOneTransaction()
		{
			ArrayList ok = new ArrayList();
			ok.Add("INSERT INTO mis_e_subject VALUES (70,'历史')");
			ok.Add("INSERT INTO mis_e_subject VALUES (71,'地理')");
			// Both inserts succeed, so the batch returns 0; the second argument asks for a
			// transaction.
			Assert.Equal(0, CCF.tableProcessBat(ok, true, false));
			Assert.Equal(2, CCF.getRecordCount("mis_e_subject", "id in (70,71)"));

			ArrayList bad = new ArrayList();
			bad.Add("DELETE FROM mis_e_subject WHERE id=70");
			bad.Add("INSERT INTO mis_e_subject VALUES (71,'重复')");
			// The insert of 71 fails after the delete of 70 has run. The rollback restores 70, so
			// both rows are still counted.
			Assert.Equal(-1, CCF.tableProcessBat(bad, true, false));
			Assert.Equal(2, CCF.getRecordCount("mis_e_subject", "id in (70,71)"));

			// 非事务执行：出错前的语句已生效
			Assert.Equal(-1, CCF.tableProcessBat(bad, false, false));
			// Without the transaction the delete of 70 stays, so the count drops from 2 to 1.
			Assert.Equal(1, CCF.getRecordCount("mis_e_subject", "id in (70,71)"));
			CCF.tableRecDelete("mis_e_subject", "id in (70,71)");
		}

		[Fact]
		public void Names()
		{
			Assert.Equal("男", CCF.getDictName(1));
			Assert.Equal("女", CCF.getDictName("2"));
			Assert.Equal("二年级", CCF.getGradeName(2));
			Assert.Equal("一年级", CCF.getGradeName("1"));
			Assert.Equal("一(1)班", CCF.getClassName(1));
			Assert.Equal("二(1)班", CCF.getClassName("2"));
			Assert.Equal("语文", CCF.getSubjectName(1));
			Assert.Equal("wang帐号", CCF.getUserNetName(2));
			// An empty key field looks up by id, so "2" gives class 2. A name holding a quote and
			// a backslash yields "".
			Assert.Equal("二(1)班", CCF.getDBFieldValue("mis_e_class", "name", "", "2"));
			Assert.Equal("", CCF.getDBFieldValue("mis_e_class", "name", "name", "a'b\\"));
		}

		[Fact]
		public void UserNameByUserType()
		{
			// Int and string ids are both accepted. An id containing a quote yields "".
			Assert.Equal("王老师", CCF.getUserName(2));
			Assert.Equal("李同学", CCF.getUserName("3"));
			Assert.Equal("家长", CCF.getUserName(4));
			Assert.Equal("", CCF.getUserName("9'9"));
		}

		[Fact]
		public void EmptyIdsGiveEmptyNames()
		{
			// Zero, negative, empty and null ids, and an id with no row (99), each give "" from
			// the helpers called here.
			Assert.Equal("", CCF.getDictName(0));
			Assert.Equal("", CCF.getDictName(""));
			Assert.Equal("", CCF.getGradeName(0));
			Assert.Equal("", CCF.getGradeName(null));
			Assert.Equal("", CCF.getClassName(-1));
			Assert.Equal("", CCF.getClassName(""));
			Assert.Equal("", CCF.getSubjectName(0));
			Assert.Equal("", CCF.getUserNetName(0));
			Assert.Equal("", CCF.getDBFieldValue("mis_e_class", "name", "", ""));
			Assert.Equal("", CCF.getDictName(99));
		}

		[Fact]
		public void VisitCounterCountsEachSessionOnce()
		{
			Web.Get("");
			// The count for id 5 goes up once per Web.Get in between, not once per call. The
			// stored counter in site_visitcounter row 5 must match it.
			Assert.Equal(1, CCF.getVisitCounter(5));
			Assert.Equal(1, CCF.getVisitCounter(5));
			Web.Get("");
			Assert.Equal(2, CCF.getVisitCounter(5));
			Assert.Equal(2, CCF.getAFieldInt("site_visitcounter", "counter", "id=5", ""));
			Web.Get("");
			// Within one session, id 0 gives the same count as id 1 read just before.
			Assert.Equal(CCF.getVisitCounter(1), CCF.getVisitCounter(0));
		}
	}
}
