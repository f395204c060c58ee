/*
 * Checks CCF's SQL statement builders and its injection checks. The builders join a table, field
 * lists and conditions into one statement string, and throw Exception when a part fails the safety
 * checks. The Ex variants take values joined by [--]: an empty value becomes NULL, and a flag
 * chooses whether values are quoted. One test runs built statements through CommonClass on the
 * database. sqlInjection inspects the current request, so those tests build it first with Web.Get
 * or Web.Post; how strictly form fields are checked depends on runtag.
 */
using System;
using Com.Lanletia;
using Xunit;

namespace Com.Tests
{
	// 1. SQL 语句的生成；2. 请求检查
	public class SqlStringTests
	{
		[Fact]
		public void BuiltStatementsRunOnTheDatabase()
		{
			CommonClass cc = new CommonClass();
			// The same row, id 90, is inserted, updated, read back and deleted, so the added row
			// is gone again before the connection closes.
			cc.executeUpdate(CCF.getAddSqlStringEx("mis_e_subject", "id,subjectname", "90[--]数学", true));
			cc.executeUpdate(CCF.getUpdateSqlStringEx("mis_e_subject", "subjectname", "代数", "id=90", true));
			Assert.Equal("代数", cc.getAFieldString("mis_e_subject", "subjectname", "id=90", ""));
			cc.executeUpdate(CCF.getDeleteSqlString("mis_e_subject", "id=90"));
			Assert.Equal(0, cc.getRecordCount("mis_e_subject", "id=90"));
			cc.closeDatabase();
		}

		[Fact]
		public void SelectStringParts()
		{
			// Parts are joined in order: fields, table, condition, order and a trailing clause
			// given verbatim.
			Assert.Equal("select name from mis_e_class where id=1 order by id desc limit 1",
				CCF.getSelectSqlString("mis_e_class", "name", "id=1", "id desc", "limit 1"));
			// Null fields become *. An order part starting with # is written without order by, so
			// a group by can be passed there.
			Assert.Equal("select * from t group by a", CCF.getSelectSqlString("t", null, null, "#group by a", null));
			// An empty table drops the from clause, leaving a bare select of the field expression.
			Assert.Equal("select now()", CCF.getSelectSqlString("", "now()", "", "", ""));
			// When a table is given, empty fields are an error rather than *. A condition holding
			// a second statement after a semicolon also throws.
			Assert.Throws<Exception>(() => CCF.getSelectSqlString("t", "", "", "", ""));
			Assert.Throws<Exception>(() => CCF.getSelectSqlString("t", "*", "id=1; drop table t", "", ""));
		}

		[Fact]
		public void AddAndUpdateStrings()
		{
			// A null table yields an empty string, while blank fields throw.
			Assert.Equal("", CCF.getAddSqlString(null, "a", "1"));
			Assert.Throws<Exception>(() => CCF.getAddSqlString("t", " ", "1"));
			// 空的值变成NULL，不加引号时原样放入
			Assert.Equal("INSERT INTO t(a,b,c) VALUES('1',NULL,'3')", CCF.getAddSqlStringEx("t", "a,b,c", "1[--][--]3", true));
			Assert.Equal("INSERT INTO t(a,b) VALUES(1,now())", CCF.getAddSqlStringEx("t", "a,b", "1[--]now()", false));
			Assert.Equal("UPDATE t SET a='1',b=NULL WHERE id=2", CCF.getUpdateSqlStringEx("t", "a,b", "1[--]", "id=2", true));
			// If the number of values differs from the number of fields, as with two fields and
			// one value, the result is an empty string.
			Assert.Equal("", CCF.getUpdateSqlStringEx("t", "a,b", "1", "id=2", true));
			// The plain update takes a ready SET list. An empty condition leaves out WHERE; an
			// empty SET list throws, and so does a condition ending in a -- comment.
			Assert.Equal("UPDATE t SET a=1", CCF.getUpdateSqlString("t", "a=1", ""));
			Assert.Throws<Exception>(() => CCF.getUpdateSqlString("t", "", "id=1"));
			Assert.Throws<Exception>(() => CCF.getUpdateSqlString("t", "a=1", "id=1 -- x"));
		}

		[Fact]
		public void DeleteStrings()
		{
			Assert.Equal("DELETE FROM t", CCF.getDeleteSqlString("t", ""));
			// Table and condition are trimmed before use.
			Assert.Equal("DELETE FROM t WHERE id=1", CCF.getDeleteSqlString(" t ", " id=1 "));
			Assert.Throws<Exception>(() => CCF.getDeleteSqlString("", "id=1"));
			Assert.Throws<Exception>(() => CCF.getDeleteSqlString("t", "id=1/*x*/"));
		}

		[Fact]
		public void SqlInjectionInQueryString()
		{
			Web.Get("id=1&name=wang");
			// A clean query passes with null as the argument. A query that adds an or clause or a
			// quote is flagged.
			Assert.False(CCF.sqlInjection(null));
			Web.Get("id=1%20or%201=1");
			Assert.True(CCF.sqlInjection(""));
			Web.Get("name=a%27b");
			Assert.True(CCF.sqlInjection(""));
		}

		[Fact]
		public void SqlInjectionInForms()
		{
			// runtag 99：严格检查表单
			Web.Post("runtag=99", "memo=select+name");
			Assert.True(CCF.sqlInjection(""));
			Web.Post("runtag=99", "memo=hello");
			Assert.False(CCF.sqlInjection(""));
			// 无runtag：一般检查
			Web.Post("", "memo=select+name");
			// Under the general check a plain SQL word passes, but a -- sequence is flagged.
			Assert.False(CCF.sqlInjection(""));
			Web.Post("", "memo=a--b");
			Assert.True(CCF.sqlInjection(""));
			// Passing memo as the argument stops that field from being flagged.
			Assert.False(CCF.sqlInjection("memo"));
			// runtag 1、2、3 不检查表单
			Web.Post("runtag=1", "memo=a--b");
			Assert.False(CCF.sqlInjection(""));
		}

		[Fact]
		public void SafetyChecks()
		{
			Assert.Equal("a''b", CCF.sqlSafe("a' b--/**/"));
			Assert.Equal("", CCF.sqlSafe(null));
			Assert.True(CCF.isSqlSafe("select 1"));
			Assert.False(CCF.isSqlSafe("a//b"));
			Assert.False(CCF.isSqlSafe("a/*x*/b"));
			Assert.True(CCF.isSqlSafe("a/*b"));
			Assert.True(CCF.isSqlCondictionSafe("id=1 and name='a'"));
			// Quoted values joined with and are allowed, but a semicolon followed by another
			// statement is not, nor is a -- comment.
			Assert.False(CCF.isSqlCondictionSafe("id=1; update t set a=1"));
			Assert.False(CCF.isSqlCondictionSafe("id=1 --"));
		}
	}
}
