/*
 * Checks CCF's login and permission helpers against the test database. Each test first builds a
 * fake request with Web.Get, so HttpContext.Current and its session exist. checkUserPassword fills
 * that session with the user's id, login name, type, role list and RegTag. checkUserLogon reports
 * false before a successful check and true after one. checkPower reads the logged-in user from the
 * session to answer for a function id and leaves FuncPowerTag behind. getExecPower,
 * getExecPowerNoLimited, isRole and userLogin are called without building a request first.
 */
using System.Web;
using Com.Lanletia;
using Xunit;

namespace Com.Tests
{
	// 7. 登录和权限
	public class LoginTests
	{
		[Fact]
		public void PasswordCheckFillsTheSession()
		{
			HttpContext ctx = Web.Get("");
			// The new session is still empty, so nobody is logged on yet.
			Assert.False(CCF.checkUserLogon());
			Assert.True(CCF.checkUserPassword("wang", "123"));
			// Session values keep the types the method stores: the id compares as an int, the role
			// list as a string.
			Assert.Equal(2, ctx.Session["UserPid"]);
			Assert.Equal("wang", ctx.Session["UserLoginName"]);
			Assert.Equal(9502001, ctx.Session["UserTypeId"]);
			Assert.Equal("1", ctx.Session["UserRoleArr"]);
			Assert.Equal(50, ctx.Session["RegTag"]);
			Assert.True(CCF.checkUserLogon());
		}

		[Fact]
		public void PasswordCheckRefusals()
		{
			HttpContext ctx = Web.Get("");
			Assert.False(CCF.checkUserPassword("wang", "124"));
			Assert.False(CCF.checkUserPassword("old", "789"));
			Assert.False(CCF.checkUserPassword("wang", ""));
			// A password carrying a quote and an always-true clause is refused just like a wrong
			// one.
			Assert.False(CCF.checkUserPassword("wang", "1' or '1'='1"));
			// None of the refused attempts leaves a user id in the session.
			Assert.Null(ctx.Session["UserPid"]);
		}

		[Fact]
		public void UserTypeWithoutUserInfo()
		{
			HttpContext ctx = Web.Get("");
			// Both admin and guest log in, and the type id differs by account; guest's role list
			// is stored as an empty string.
			Assert.True(CCF.checkUserPassword("admin", "admin"));
			Assert.Equal(9502001, ctx.Session["UserTypeId"]);
			Assert.True(CCF.checkUserPassword("guest", "000"));
			Assert.Equal(9502999, ctx.Session["UserTypeId"]);
			Assert.Equal("", ctx.Session["UserRoleArr"]);
		}

		[Fact]
		public void CheckPowerOfTheLoggedInUser()
		{
			HttpContext ctx = Web.Get("");
			// Without a logged-in user, checkPower returns -1.
			Assert.Equal(-1, CCF.checkPower(100));
			CCF.checkUserPassword("wang", "123");
			// For wang, functions 100 to 102 all return 0, but the tag left in the session
			// differs: false after 100, true after 102, and removed after the refused 103.
			Assert.Equal(0, CCF.checkPower(100));
			Assert.Equal(false, ctx.Session["FuncPowerTag"]);
			Assert.Equal(0, CCF.checkPower(101));
			Assert.Equal(0, CCF.checkPower(102));
			Assert.Equal(true, ctx.Session["FuncPowerTag"]);
			Assert.Equal(-1, CCF.checkPower(103));
			Assert.Null(ctx.Session["FuncPowerTag"]);
		}

		[Fact]
		public void CheckPowerByUserFunctionsAndAdmin()
		{
			HttpContext ctx = Web.Get("");
			CCF.checkUserPassword("li", "456");
			// For li the return value itself differs by function: -1 for 101, 0 for 103 and 1 for
			// 104.
			Assert.Equal(-1, CCF.checkPower(101));
			Assert.Equal(0, CCF.checkPower(103));
			Assert.Equal(false, ctx.Session["FuncPowerTag"]);
			Assert.Equal(1, CCF.checkPower(104));
			Assert.Equal(true, ctx.Session["FuncPowerTag"]);
			CCF.checkUserPassword("admin", "admin");
			// After admin logs in, even function 999 returns 0.
			Assert.Equal(0, CCF.checkPower(999));
			// A user id of the wrong type in the session makes checkPower return -1, the same as
			// having no login.
			ctx.Session["UserPid"] = "x";
			Assert.Equal(-1, CCF.checkPower(100));
		}

		[Fact]
		public void ExecPowerAndRoles()
		{
			// The two checks disagree on some pairs: for (102,2) and (104,3) getExecPower answers
			// true but getExecPowerNoLimited answers false, while (100,4) passes both.
			Assert.True(CCF.getExecPower(999, 10000));
			Assert.True(CCF.getExecPower(100, 4));
			Assert.True(CCF.getExecPower(102, 2));
			Assert.True(CCF.getExecPower(104, 3));
			Assert.False(CCF.getExecPower(101, 3));
			Assert.True(CCF.getExecPowerNoLimited(101, 2));
			Assert.False(CCF.getExecPowerNoLimited(102, 2));
			Assert.False(CCF.getExecPowerNoLimited(104, 3));
			Assert.True(CCF.getExecPowerNoLimited(100, 4));
			Assert.True(CCF.isRole(1, 2));
			Assert.False(CCF.isRole(1, 3));
		}

		[Fact]
		public void UserLogin()
		{
			// userLogin takes a numeric user id rather than a login name; id 2 with 123 matches
			// the UserPid and password used for wang above.
			Assert.True(CCF.userLogin(2, "123"));
			Assert.False(CCF.userLogin(2, "456"));
			Assert.False(CCF.userLogin(5, "789"));
			// The quoted always-true clause is refused here as well.
			Assert.False(CCF.userLogin(2, "1' or '1'='1"));
		}
	}
}
