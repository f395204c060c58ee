using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using System.IO;
using MySql.Data.MySqlClient;
using System.Data;
using Com.Lanletia;
using System.Text.RegularExpressions;
namespace Com.Lanletia
{
	public class CCF
	{
        /// <summary>
        /// 返回字典表的名称
        /// </summary>
        /// <param name="dictid">
        /// 字典编号
        /// </param>
        /// <returns>
        /// 字典编号不存在，返回""；字典编号为空，返回""；
        /// </returns>
        public static string getDictName(int dictid)
        {
            if(dictid<=0)
            {
                return "";
            }//end of if
            return getAFieldString("system_diction","dictname","id="+dictid,"");
        }//end of func

        /// <summary>
        /// 返回字典表的名称
        /// </summary>
        /// <param name="dictid">
        /// 字典编号
        /// </param>
        /// <returns>
        /// 字典编号不存在，返回""；字典编号为"", 返回""；
        /// </returns>
        public static string getDictName(string dictid)
        {
            if(CTool.isEmpty(dictid))
            {
                return "";
            }//end of if
            return getAFieldString("system_diction","dictname","id="+quoteSqlValue(dictid),"");
        }//end of func

        /// <summary>
        /// 过滤特殊符号，把所有单引号两端增加一个单引号
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string sqlSafe(string str)
        {
            if(CTool.isEmpty(str))
            {
                return "";
            }//end of if


            //此两项可能会影响数据库查询时，返回的结果集中字符串前面的空格
            str=CTool.replaceStr(str," ","");
            str=CTool.replaceStr(str,"\t","");
            str=CTool.replaceStr(str,"\n","");

            str=CTool.replaceStr(str,"'","''");
            str=CTool.replaceStr(str,"--","");
            str=CTool.replaceStr(str,"/*","");
            str=CTool.replaceStr(str,"*/","");
            str=CTool.replaceStr(str,"//","");

            return str;
        }//end of func

        /// <summary>
        /// 检查sql注入
        /// </summary>
        /// <param name="unincludingstr"></param>
        /// <returns></returns>
        public static bool sqlInjection(string unincludingstr)
        {
            if (unincludingstr == null)
            {
                unincludingstr = "";
            }//end of if

            unincludingstr = ","+unincludingstr+",";


            string[] pn = HttpContext.Current.Request.QueryString.AllKeys;
            string runtag=null;

            if (Array.IndexOf(pn, "runtag") >= 0)
            {
                runtag = HttpContext.Current.Request["runtag"].ToString();
            }//end of if

            if (runtag == null)
            {
                runtag = "";
            }//end of if

            for (int i = 0; i < pn.Length; i++)
            {
                string value = HttpContext.Current.Request[pn[i]].ToString();

                //检查URL串中的非法字符，使用限制比较严格
                if (!isSqlSafeQuery(value))
                {
                    return true;
                }//end of if
            }//end of for
            pn=null;

            if (runtag.Equals("1") || runtag.Equals("2") || runtag.Equals("3"))
            {
                return false;
            }//end of if

            //检查FORM表单中的非法字符

            //如果是表单提交则应用超级严格的检查
            if (runtag.Equals("99"))
            {
                pn = HttpContext.Current.Request.Form.AllKeys;
                for (int i = 0; i < pn.Length; i++)
                {
                    string value = HttpContext.Current.Request.Form[pn[i]].ToString();

                    if (!isSqlSafeFormStrictly(value))
                    {
                        return true;
                    }//end of if

                }//end of for
            }
            else//使用一般检查
            {
                pn = HttpContext.Current.Request.Form.AllKeys;
                for (int i = 0; i < pn.Length; i++)
                {
                    string value = HttpContext.Current.Request.Form[pn[i]].ToString();
                    if(unincludingstr.IndexOf(","+pn[i]+",")>=0)
                    {
                        continue;
                    }//end of if

                    if (!isSqlSafe(value))
                    {
                        return true;
                    }//end of if

                }//end of for
            }//end of if

            pn=null;
            return false;
        }//end of func

        /// <summary>
        /// Gets a value indicating whether this instance is sql safe query.
        /// </summary>
        /// <param name="str">The STR.</param>
        /// <returns>
        /// 	<c>true</c> if this instance is sql safe query; otherwise, <c>false</c>.
        /// </returns>
        private static bool isSqlSafeQuery(string str)
        {
            if (CTool.isEmpty(str))
            {
                return true;
            }//end of if

            str = CTool.replaceStr(str, "\t", " ");
            if (str.IndexOf(" ") >= 0)
            {
                return false;
            }//end of if
            str = CTool.replaceStr(str, "\n", "");
            str = CTool.replaceStr(str, "\r", "");
            if (str.IndexOf("--") >= 0)
            {
                return false;
            }//end of if
            if (str.IndexOf("/*") >= 0)
            {
                return false;
            }//end of if
            if (str.IndexOf("'") >= 0)
            {
                return false;
            }//end of if

            return true;
        }//end of func

		private static bool isSqlSafeFormStrictly(string str)
		{
			if (CTool.isEmpty(str)) {
				return true;}

			str=str.ToLower();

			str=CTool.replaceStr(str,"\t"," ");
			str=CTool.replaceStr(str,"\n","");
			str=CTool.replaceStr(str,"\r","");
			if (str.IndexOf("--")>=0) {
				return false;}
			if (str.IndexOf("/*")>=0) {
				return false;}
			if (str.IndexOf("'")>=0) {
				return false;}

			if (str.IndexOf("or")>=0) {
				return false;}
			if (str.IndexOf("alter")>=0) {
				return false;}
			if (str.IndexOf("select")>=0) {
				return false;}
			if (str.IndexOf("update")>=0) {
				return false;}
			if (str.IndexOf("add")>=0) {
				return false;}
			if (str.IndexOf("drop")>=0) {
				return false;}
			if (str.IndexOf("exec")>=0) {
				return false;}
			if (str.IndexOf("and")>=0) {
				return false;}

			return true;
		}//end of func

		private static bool isSqlSafeForm(string str)
		{
			if (CTool.isEmpty(str)) {
				return true;}

			str=str.ToLower();

			str=CTool.replaceStr(str,"\t"," ");
			str=CTool.replaceStr(str,"\n","");
			str=CTool.replaceStr(str,"\r","");
			if (str.IndexOf("--")>=0) {
				return false;}
			if (str.IndexOf("/*")>=0) {
				return false;}
			return true;
		}//end of func
		public static bool isSqlSafe(string str)
		{
			if (CTool.isEmpty(str)) 
            {
				return true;
            }//end of if
			str=CTool.replaceStr(str,"\t"," ");
			str=CTool.replaceStr(str,"\n","");
			str=CTool.replaceStr(str,"\r","");
			if (str.IndexOf("//")>=0) {
				return false;}
			if (str.IndexOf("--")>=0) {
				return false;}
			Match match;
			match=Regex.Match(str,@"/\*[^\*]*\*/");
			if (match.Success) {
				return false;}
			return true;
		}//end of func

		public static bool isSqlCondictionSafe(string str)
		{
			if (CTool.isEmpty(str))
            {
				return true;
            }//end of if
			str=CTool.replaceStr(str,"\t","");
			str=CTool.replaceStr(str,"\n","");
			str=CTool.replaceStr(str,"\r","");
			str=CTool.replaceStr(str," ","");
			if (str.IndexOf("/*")>=0) {
				return false;}
			if (str.IndexOf(";alter")>=0) {
				return false;}
			if (str.IndexOf(";update")>=0) {
				return false;}
			if (str.IndexOf(";add")>=0) {
				return false;}
			if (str.IndexOf(";drop")>=0) {
				return false;}
			if (str.IndexOf("--")>=0) {
				return false;}
			return true;
		}//end of func

		/// <summary>
		/// 返回年级名称
		/// </summary>
		/// <param name="gid">
		/// 年级编号
		/// </param>
		/// <returns>
		/// 年级编号不存在，返回"";
		/// 年级编号为空，返回""；
		/// </returns>
		public static string getGradeName(int gid)
		{
			if(gid<=0) {
				return "";
			}//end of if
			return getAFieldString("mis_e_grade","gradename","id="+gid,"");
		}//end of func

		/// <summary>
		/// 返回年级名称
		/// </summary>
		/// <param name="gid">
		/// 年级编号
		/// </param>
		/// <returns>
		/// 年级编号不存在，返回""；
		/// 年级编号为"", 返回""；
		/// </returns>
		public static string getGradeName(string gid)
		{
			if(CTool.isEmpty(gid)) {
				return "";
			}//end of if
			return getAFieldString("mis_e_grade","gradename","id="+quoteSqlValue(gid),"");
		}//end of func

		/// <summary>
		/// 返回班级的名称
		/// </summary>
		/// <param name="cid">
		/// 班级编号
		/// </param>
		/// <returns>
		/// 班级编号不存在，返回""；
		/// 班级编号为空, 返回""；
		/// </returns>
		public static string getClassName(int cid)
		{
			if(cid<=0) {
				return "";
			}//end of if
			return getAFieldString("mis_e_class","name","id="+cid,"");
		}//end of func

		/// <summary>
		/// 返回班级的名称
		/// </summary>
		/// <param name="cid">
		/// 班级编号
		/// </param>
		/// <returns>
		/// 班级编号为"", 返回""；
		/// </returns>
		public static string getClassName(string cid)
		{
			if(CTool.isEmpty(cid)) {
				return "";
			}//end of if
			return getAFieldString("mis_e_class","name","id="+quoteSqlValue(cid),"");
		}//end of func

		/// <summary>
		/// 返回指定表中指定字段的值
		/// </summary>
		/// <param name="convalue">
		/// 条件字段的值
		/// </param>
		/// <returns>
		/// 条件值为"", 返回""；
		/// </returns>
		public static string getDBFieldValue(string tablename,string fieldname,string confield,string convalue)
		{
			if(CTool.isEmpty(convalue)) {
				return "";
			}//end of if

            if (CTool.isEmpty(confield))
            {
                confield = "Id";
            }//end of if

			return getAFieldString(tablename,fieldname,confield+"='"+CTool.replaceStr(CTool.replaceStr(convalue,"\\","\\\\"),"'","''")+"'","");
		}//end of func

		private static string quoteSqlValue(string value)
		{
			if(value==null) {
				value="";
			}//end of if
			return "'"+CTool.replaceStr(CTool.replaceStr(value,"\\","\\\\"),"'","''")+"'";
		}//end of func

		/// <summary>
		/// 返回课程的名称
		/// </summary>
		/// <param name="sid">
		/// 课程编号
		/// </param>
		/// <returns>
		/// 课程编号不存在，返回""；
		/// 课程编号为空, 返回""；
		/// </returns>
		public static string getSubjectName(int sid)
		{
			if(sid<=0) {
				return "";
			}//end of if
			return getAFieldString("mis_e_subject","subjectname","id="+sid,"");
		}//end of func

		/// <summary>
		/// 返回用户名
		/// </summary>
		/// <param name="pid">
		/// 用户编号
		/// </param>
		/// <returns>
		/// 用户编号不存在，返回""；
		/// </returns>
		public static string getUserName(int pid)
		{
			return getUserName(pid+"");
		}//end of func

		/// <summary>
		/// 返回用户名
		/// </summary>
		/// <param name="pid">
		/// 用户编号
		/// </param>
		/// <returns>
		/// 用户编号不存在，返回""；
		/// </returns>
		public static string getUserName(string pid)
		{
			string pidvalue=quoteSqlValue(pid);
			int usertype=getAFieldInt("system_userinfo","usertype","pid="+pidvalue,"");
			if(usertype==9502001)
            {
                return getAFieldString("mis_t_baseinfo", "name", "pid=" + pidvalue, "");
            }//end of if
			else if(usertype==9502002)
            {
                return getAFieldString("mis_s_baseinfo", "name", "pid=" + pidvalue, "");
            }//end of if
            else
            {
                return getAFieldString("system_userinfo", "name", "pid=" + pidvalue, "");
            }//end of if
		}//end of func

		/// <summary>
		/// 返回系统用户的姓名
		/// </summary>
		/// <param name="pid">
		/// 用户编号
		/// </param>
		/// <returns>
		/// 用户编号不存在，返回""；
		/// 用户编号为空, 返回""；
		/// </returns>
		public static string getUserNetName(int pid)
		{
			if(pid<=0) {
				return "";
			}//end of if
			return getAFieldString("system_userinfo","name","pid="+pid,"");
		}//end of func

		/// <summary>
		/// 得到表中的记录条数
		/// </summary>
		/// <param name="tableName">表名</param>
		/// <param name="condstr">条件</param>
		/// <returns>失败则抛出异常</returns>
		public static int getRecordCount(string tableName,string condstr)
		{
			CommonClass cc=null;
			try
			{
				cc=new CommonClass();
				int count=cc.getRecordCount(tableName,condstr);
				return count;
			}//end of try
			catch(Exception)
			{
				throw new Exception("数据库错误:"+tableName+":"+condstr);
			}//end of catch
			finally
			{
				if(cc!=null)
				{
					cc.closeDatabase();
				}//end of if
				cc=null;
			}//end of finally
		}//end of func

		/// <summary>
		/// 判断表中是否存在特定的记录
		/// </summary>
		/// <param name="tableName">表名</param>
		/// <param name="condstr">条件</param>
		/// <returns>返回true则空表，否则为false</returns>
		public static bool isEmptyTable(string tableName,string condstr)
		{
			if(getRecordCount(tableName,condstr)>0) {
				return false;
			}//end of if
			return true;
		}//end of func

		/// <summary>
		/// 判断指定用户是否具有指定角色
		/// </summary>
		/// <param name="roleid">角色编号</param>
		/// <param name="userid">用户编号</param>
		/// <returns></returns>
		public static bool isRole(int roleid,int userid)
		{
			if(getRecordCount("system_userrole","roleid="+roleid+" and userid="+userid)>0) {
				return true;}
			return false;
		}//end of func

		/// <summary>
		/// 判断指定用户是否拥有指定模块功能的操作权限
		/// </summary>
		/// <param name="funid">模块编号</param>
		/// <param name="pid">用户编号</param>
		/// <returns>true表示有权限，false表示无此权限。数据库出错时抛出异常</returns>
        public static bool getExecPower(int funid, int pid)
        {
            if (pid == 10000) { return true; }//end of if

            CommonClass cc = null;
            try
            {
                cc = new CommonClass();
                if (cc.getRecordCount("system_userfunct", "functid = " + funid + " and pid = " + pid) > 0) { return true; }
                if (cc.getRecordCount("system_function", "Id = " + funid + " and touserinfo = 0") > 0) { return true; }
                if (cc.getRecordCount("system_role a,system_userrole b,system_rolefunct c", "a.id = c.roleid and b.roleid = c.roleid and a.used = 1 and b.userid = " + pid + " and c.functid = " + funid) > 0) { return true; }
                return false;
            }//end of try
            catch (Exception e)
            {
                throw new Exception("数据库错误:" + e.Message);
            }//end of catch
            finally
            {
                if (cc != null)
                {
                    cc.closeDatabase();
                }//end of if
                cc = null;
            }//end of finally
        }//end of func

        /// <summary>
        /// 检验用户登录口令是否正确
        /// </summary>
        /// <param name="pid">用户编号</param>
        /// <param name="password">用户口令</param>
        /// <returns></returns>
        public static bool userLogin(int pid,string password)
        {
            if (getRecordCount("system_userpassword", "used=1 and id=" + pid + " and password ='"+CTool.replaceStr(CTool.replaceStr(password,"\\","\\\\"),"'","''")+"'") > 0)
            {
                return true;
            }//end of if
            return false;
        }//end of func

        /// <summary>
        /// 判断指定用户是否拥有指定模块功能的操作权限,权限的范围不限制在指定用户
        /// </summary>
        /// <param name="funid">模块编号</param>
        /// <param name="pid">用户编号</param>
        /// <returns>true表示有权限，false表示无此权限。数据库出错时抛出异常</returns>
        public static bool getExecPowerNoLimited(int funid, int pid)
        {
            if (pid == 10000) { return true; }//end of if

            CommonClass cc = null;
            try
            {
                cc = new CommonClass();
                if (cc.getRecordCount("system_function", "Id = " + funid + " and touserinfo = 0") > 0) { return true; }
                if (cc.getRecordCount("system_role a,system_userrole b,system_rolefunct c", "a.id = c.roleid and a.used = 1 and b.roleid = c.roleid and b.userid = " + pid + " and c.touserinfo=1 and c.functid = " + funid) > 0) { return true; }
                return false;
            }//end of try
            catch (Exception e)
            {
                throw new Exception("数据库错误:" + e.Message);
            }//end of catch
            finally
            {
                if (cc != null)
                {
                    cc.closeDatabase();
                }//end of if
                cc = null;
            }//end of finally
        }//end of func

        /// <summary>
        /// 返回图片的URL
        /// </summary>
        /// <param name="picid"></param>
        /// <returns></returns>
        public static string getPictureUrl(int picid)
        {
            DataRow dr = getRecord("site_syspicture", "filepath,filename", "used=1 and id="+picid, "", "");
            if (dr == null)
            {
                return "";
            }//end of if
            else
            {
                string filepath = FileTool.convertFileSeparator(dbValue(dr["filepath"]));
                string filename = FileTool.convertFileSeparator(dbValue(dr["filename"]));
                return CTool.replaceStr(FileTool.concatFileName(filepath,filename),"\\","/");
            }//end of if
        }//end of func


		/// <summary>
		/// 生成一个下拉列表框
		/// </summary>
		/// <param name="tablename">
		/// 访问表名
		/// </param>
		/// <param name="fieldname">
		/// 访问字段名
		/// </param>
		/// <param name="condstr">
		/// 数据检索条件
		/// </param>
		/// <param name="orderbystr">
		/// 排序条件
		/// </param>
		/// <param name="defaultvalue">
		/// 默认值
		/// </param>
		/// <param name="dropname">
		/// 列表框模板名
		/// </param>
		/// <param name="flag">
		/// 列表框方式，flag&lt;=1则为下拉列表，否则为多行列表（如果缺少flag属性则为下拉列表）
		/// </param>
		/// <param name="style">
		/// 列表框CSS模板名
		/// </param>
		/// <returns>
		/// 列表框名为空，返回"";出错则抛出异常
		/// </returns>
		public static string getDropDown(string tablename,string fieldname,string condstr,string orderbystr,string defaultvalue,string dropname,string flag,string style)
		{
			if(CTool.isEmpty(dropname)) {
				return "";}
			if(CTool.isEmpty(defaultvalue)) {
				defaultvalue="";}
			if(CTool.isEmpty(style)) {
				style="";}
			if(CTool.isEmpty(flag)) {
				flag="1";}
			string multistr="";
			if(Convert.ToInt32(flag)>1)
            {
                multistr = " multiple ";
            }//end of if
			StringBuilder buffer=new StringBuilder("");//声明字符串的缓冲变量

			bool findtag=false;//是否找到

			try
			{
				DataTable dr=null;
				dr=getDataTable(tablename,fieldname,condstr,orderbystr,"");
				if(dr==null)
                {
                    return "";
                }//end of if
				for(int t=0;t<dr.Rows.Count;t++)
				{
					string displayvalue=dbValue(dr.Rows[t][0]);
					string selectvalue=dbValue(dr.Rows[t][1]);
					buffer.Append("<OPTION  value='");
					buffer.Append(selectvalue);
					if(defaultvalue.Equals(selectvalue) && (!CTool.isEmpty(defaultvalue)))
					{
						findtag=true;
						buffer.Append("' selected >");
					}//end of if
					else
					{
						buffer.Append("'>");
					}//end of if
					buffer.Append(displayvalue);
					buffer.Append("</OPTION>");
					displayvalue=null;
					selectvalue=null;
				}//end of for
				if(findtag==true)
				{
					buffer.Append("<OPTION  value='' >&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</OPTION>");
				}//end of if
				else
				{
					buffer.Insert(0,"<OPTION  value='' >&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</OPTION>");
				}//end of if
				buffer.Append("</SELECT>");
				buffer.Insert(0,"<SELECT id="+dropname+" name="+dropname+multistr+" size="+flag+" "+style+">");
				multistr=null;
				multistr=buffer.ToString();
				return multistr;

			}//end of try
			catch(Exception e)
			{
				throw new Exception(e.Message.ToString());
			}//end of catch
		}//end of func

		/// <summary>
		/// 生成二级下拉框
		/// </summary>
		/// <param name="dropname">
		/// 模板名
		/// </param>
		/// <param name="length">
		/// 长度
		/// </param>
		/// <param name="style">
		/// CSS模板名
		/// </param>
		/// <returns>
		/// 失败则返回""；
		/// </returns>
		public static string getSubDropDown(string tablename1,string fieldname1,string conditionname1,string orderbyname1,string defaultvalue1,
			string tablename2,string fieldname2,string conditionname2,string orderbyname2,string defaultvalue2,
			string dropname,string formname,string length,string style)
		{
			if(CTool.isEmpty(formname))
            {
                formname = "form1";
            }//end of if
			StringBuilder buffer=new StringBuilder();//声明字符串缓冲变量
            string dropname1 = formname+"." + dropname;
			try
			{
				buffer.Append("<select name=\""+dropname+"\"></select>");
				buffer.Append("<script language=javascript>");
				buffer.Append("function subselect_"+dropname+"(fatherformvalue){");
				buffer.Append("var i = 0;");
                buffer.Append("for(i=" + dropname1 + ".length-1;i>=0;i--){");
                buffer.Append(dropname1 + ".remove(i);}");
				buffer.Append("if(fatherformvalue=='') fatherformvalue='-9999';");
				buffer.Append(dropname1+".options[0]=new Option(\"--请选择--\",\"\",false);");
				buffer.Append("switch(fatherformvalue){");
				DataTable dr1;
                dr1 = getDataTable(tablename1,fieldname1,conditionname1,orderbyname1,"");
				if(dr1==null)
                {
                    return "";
                }//end of if
				for(int i=0;i<dr1.Rows.Count;i++)
				{
					buffer.Append("case ");
					buffer.Append("'");
					buffer.Append(dbValue(dr1.Rows[i][1]));
					buffer.Append("':");
                   DataTable dr2;
                   dr2 = getDataTable(tablename2,fieldname2,
                        CTool.replaceStr(conditionname2, "#fathervalue#", dbValue(dr1.Rows[i][1]))
                        ,orderbyname2,"");
					int t=1;
					for(int j=0;j<dr2.Rows.Count;j++)
                    {
                        buffer.Append(dropname1+".options["+t+"]=new Option(\"");
						buffer.Append(dbValue(dr2.Rows[j][0]));
						buffer.Append("\",\"");
						buffer.Append(dbValue(dr2.Rows[j][1]));
						buffer.Append("\",false);");
						if(!CTool.isEmpty(defaultvalue2)&&defaultvalue2.Equals(dbValue(dr2.Rows[j][1])))
						{
                            buffer.Append(dropname1+".options["+t+"].selected=true;");
						}//end of if
						t++;
					}//end of for
					dr2=null;//释放数据集
					buffer.Append("break;");
				}//end of for
				buffer.Append("}}");
				buffer.Append("subselect_"+dropname+"(\""+defaultvalue1+"\");");
				buffer.Append("</script>");
				return buffer.ToString();
			}//end of try
			catch(Exception e)
			{
				Trace("databasesubdropdowntag标签错误："+e.Message);
				return "";
            }//end of catch
        }//end of func

        /// <summary>
        /// 生成单项选择钮
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="fieldname"></param>
        /// <param name="condstr"></param>
        /// <param name="orderbystr"></param>
        /// <param name="defaultvalue"></param>
        /// <param name="radioname"></param>
        /// <param name="flag"></param>
        /// <param name="style"></param>
        /// <param name="noselect"></param>
        /// <returns></returns>
        public static string getDBRadio(string tablename, string fieldname, string condstr, string orderbystr, string defaultvalue, string radioname, string flag, string style, bool noselect)
        {
            if (CTool.isEmpty(radioname))
            {
                return "";
            }//end of if

            if (CTool.isEmpty(defaultvalue))
            {
                defaultvalue = "";
            }//end of if
            if (CTool.isEmpty(style))
            {
                style = "";
            }//end of if

            string multistr = "";
            if (CTool.toInt(flag) > 1)
            {
                multistr = " multiple ";
            }//end of if

            if (CTool.isEmpty(tablename) || CTool.isEmpty(fieldname))
            {
                return "";
            }//end of if

            StringBuilder buffer = new StringBuilder("");//声明字符串的缓冲变量

            bool findtag = false;//是否找到

            try
            {
                DataTable dr = null;
                dr = getDataTable(tablename, fieldname, condstr, orderbystr, "");
                for (int t = 0; t < dr.Rows.Count; t++)
                {
                    string displayvalue = dbValue(dr.Rows[t][0]);
                    string selectvalue = dbValue(dr.Rows[t][1]);
                    buffer.Append("<input class=\"inputradio\" type=\"radio\" name=\"");
                    buffer.Append(CTool.getBestString(radioname, ""));
                    buffer.Append("\" value=\"");
                    buffer.Append(selectvalue);
                    if (!CTool.isEmpty(defaultvalue) && CTool.getBestString(defaultvalue, "").Equals(selectvalue))
                    {
                        findtag = true;
                        buffer.Append("\" checked ");
                    }//end of if
                    else
                    {
                        buffer.Append("\" ");
                    }//end of if
                    buffer.Append(CTool.getBestString(style,""));
                    buffer.Append(">");
                    buffer.Append(displayvalue);
                    buffer.Append("&nbsp;&nbsp;");
                    displayvalue = null;
                    selectvalue = null;
                }//end of for
                if (noselect)
                {
                    if (findtag == true)
                    {
                        buffer.Append("<input class=\"inputradio\" type=\"radio\" name=\"");
                        buffer.Append(radioname);
                        buffer.Append("\" value=\"\">不选&nbsp;&nbsp;");
                    }//end of if
                    else
                    {
                        buffer.Append("<input class=\"inputradio\" type=\"radio\" name=\"");
                        buffer.Append(radioname);
                        buffer.Append("\" value=\"\" checked>不选&nbsp;&nbsp;");
                    }//end of if
                }//end of if
                multistr = buffer.ToString();
                return multistr;

            }//end of try
            catch (Exception e)
            {
                throw new Exception(e.Message.ToString());
            }//end of catch
        }//end of func
        
		/// <summary>
		/// 生成一个下拉列表框(不分页)
		/// </summary>
		/// <param name="tablename">
		/// 访问表名
		/// </param>
		/// <param name="condstr">
		/// 数据检索条件
		/// </param>
		/// <param name="orderbystr">
		/// 排序条件
		/// </param>
		/// <param name="defaultvalue">
		/// 默认值
		/// </param>
		/// <param name="dropname">
		/// 列表框名
		/// </param>
		/// <param name="flag">
		/// 列表框方式，flag&lt;=1则为下拉列表，否则为多行列表
		/// </param>
		/// <param name="style">
		/// 列表框CSS模板名
		/// </param>
		/// <returns>
		/// 成功则返回列表字符串；
		/// 失败返回""
		/// </returns>
        public static string getDropDown(string tablename, string displayfieldname, string selectfieldname, string condstr, string orderbystr, string defaultvalue, string dropname, int flag, string style)
        {
            return getDropDown(tablename, displayfieldname + "," + selectfieldname, condstr, orderbystr, defaultvalue, dropname, flag+"", style);
		}//end of func

      public static string getDropDownCC(CommonClass cc, string tablename, string displayfieldname, string selectfieldname, string condstr, string orderbystr, string defaultvalue, string dropname, int flag, string style)
      {
          return getDropDown(tablename, displayfieldname + "," + selectfieldname, condstr, orderbystr, defaultvalue, dropname, flag + "", style);
      }//end of func

      /// <summary>
      /// 返回系统公共物理路径下文件的完整文件名
      /// </summary>
      /// <param name="pathid">
      /// 系统公共路径编号，如果为0则返回""，如果为负数则直接取文件目录和文件名
      /// </param>
      /// <param name="filepath">
      /// 文件目录
      /// </param>
      /// <param name="filename">
      /// 文件名
      /// </param>
      /// <returns>
      /// 返回完整文件名
      /// </returns>
      public static string getFileNameFromMainPath(int pathid,string filepath,string filename)
      {
          if (pathid == 0) {
              return "";
          }//end of if
          string mainpath=null;
          if (pathid > 0)
          {
              mainpath = getAFieldString("system_mainpath", "path", "id=" + pathid, "");
          }//end of if
          mainpath=FileTool.convertFileSeparator(mainpath);
          filepath=FileTool.convertFileSeparator(filepath);
          filename=FileTool.convertFileSeparator(filename);

          return FileTool.concatFileName(mainpath,filepath,filename);
      }//end of func

      /// <summary>
      /// 返回一个文件的内容
      /// </summary>
      /// <param name="filename">
      /// 文件名
      /// </param>
      /// <returns>
      /// 文件不存在，返回""；返回文件内容
      /// </returns>
      public static string getStringFromFile(string filename)
      {
          return FileTool.getStringFromFile(filename, "GBK");
      }//end of func
      /// <summary>
      /// 根据开始日期和结束日期获取两个时间之间所跨的周数
      /// </summary>
      /// <param name="startDate">开始日期</param>
      /// <param name="endDate">结束日期</param>
      /// <returns>周数</returns>
      public static int computeWeek(string startDate, string endDate)
      {
          if (CTool.isEmpty(startDate) || CTool.isEmpty(endDate))
          {
              return -1;
          }//end of if
          DateTime sd = DateTime.Parse(startDate);
          DateTime ed = DateTime.Parse(endDate);
          return computeWeek(sd,ed);
      }//end of func

      public static int computeWeek(System.DateTime sd, System.DateTime ed)
      {
          int weeks = 0;  //两天之间的周数
          DateTime dt;
          if (ed.CompareTo(sd) < 0)
          {
              dt = sd;
              sd = ed;
              ed = dt;
          }//end of if
          TimeSpan ts = ed.Subtract(sd);
          int days = ts.Days;  //两天之间的天数
          weeks = days / 7;
          int remainder = days - weeks * 7;
          int f = Convert.ToInt32(sd.DayOfWeek);
          if (remainder + f >= 7)
          {
              ++weeks;
          }//end of if
          return weeks;
      }//end of func

      /// <summary>
      /// 返回一个用户的网盘路径
      /// </summary>
      /// <param name="pid"></param>
      /// <returns></returns>
      public static string getNetDiskPath(int pid)
      {
          string netdiskpath=null;
          try
          {
              int pathid = CCF.getAFieldInt("site_per_netdisk", "pathid", "pid=" + pid, "");
              if (pathid <= 0)
              {
                  pathid = CCF.getAFieldInt("system_mainpath", "id", "pathtype=5024051" + " and state=1", "");
                  CCF.tableRecAddEx("site_per_netdisk", "pid,pathid", pid + "[--]" + pathid, false);
                  netdiskpath = CCF.getAFieldString("system_mainpath", "path", "id=" + pathid, "");
                  netdiskpath = FileTool.convertFileSeparator(netdiskpath + "/" + pid);
                  FileTool.createDirectory(netdiskpath);
                  return netdiskpath;
              }//end of if
              else
              {
                  netdiskpath = CCF.getAFieldString("system_mainpath", "path", "id=" + pathid, "");
                  netdiskpath = FileTool.convertFileSeparator(netdiskpath + "/" + pid);
                  return netdiskpath;
              }//end of if
          }//end of try
          catch (Exception e)
          {
              throw new Exception("提取系统目录文件名时出错:"+e.Message.ToString());
          }//end of catch
      }//end of func

        public static string getMessageAlertJquery(string title,string msg)
        {
           return getMessageDisplay(title, msg, "关闭", "javascript:closeMessage();", "", ""); 
        }//end of func

		/// <summary>
		/// 生成信息提示框
		/// </summary>
		/// <param name="title">标题</param>
		/// <param name="msg">信息</param>
		/// <returns></returns>
		public static string getMessageAlert(string title,string msg)
		{
            if (CTool.isEmpty(title)) {
                title = "操作提示";
            }//end of if
			StringBuilder buffer=new StringBuilder();
			buffer.Append("<script language=\"javascript\">alert(\"");
			buffer.Append(CTool.replaceStr(msg,"\"","'"));
			buffer.Append("\");</script>");
			
			return buffer.ToString();
		}//end of func

		/// <summary>
		/// 生成功能标题
		/// </summary>
		/// <param name="name">功能标题名称</param>
		/// <param name="length">长度</param>
		/// <param name="style">CSS模板</param>
		/// <returns></returns>
		public static string getFuncTitle(string name,string length,string style)
		{
			string funcheadbegin="<TABLE cellSpacing=0 cellPadding=0 width=\"";
			string funcheadmid="\" align=center bgColor=#ffffff border=0><TR><td><table class=\"titletable\" width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\"><tr><td class=\"titletd\" width=\"100%\" height=\"30\" valign=\"bottom\" nowrap ><b>";
			string funcheadend="</b></td></tr></table></td></TR></TABLE>";
			if(CTool.isEmpty(length))
            {
                length="100%";
            }//end of if
			string result=funcheadbegin+length+funcheadmid;
			if(!CTool.isEmpty(name))
            {
                result=result+name+funcheadend;
            }//end of if
			return result;
		}//end of func

		/// <summary>
		/// 生成按钮
		/// </summary>
		/// <param name="name1"></param>
		/// <param name="name2"></param>
		/// <param name="type1"></param>
		/// <param name="type2"></param>
		/// <param name="value1"></param>
		/// <param name="value2"></param>
		/// <param name="onclick1"></param>
		/// <param name="onclick2"></param>
		/// <returns></returns>
		public static string getSubmit(string name1,string type1,string value1,string onclick1,string name2,string type2,string value2,string onclick2)
		{
			StringBuilder buffer=new StringBuilder();
			buffer.Append("<table border=\"0\" width=\"100%\" cellspacing=\"1\" height=\"10\" id=\"table2\">");
			buffer.Append("<tr>");
            buffer.Append("<td style=\"padding-top:5px; padding-bottom:5px\" align=\"center\" nowrap>");
            if (CTool.isEmpty(name1))
            {
                name1 = "Submit1";
            }//end of if
            if (CTool.isEmpty(value1))
            {
                value1 = " 确  定 ";
            }//end of if
            if (CTool.isEmpty(type1))
            {
                type1 = "submit";
            }//end of if
            buffer.Append("<input class=\"btn3_mouseout\" name=\"" + name1 + "\" type=\"" + type1 + "\" value=\"" + value1 + "\"");
            if (CTool.isEmpty(onclick1))
            {
                buffer.Append("/>");
            }//end of if
            else if (onclick1.StartsWith("javascript:"))
            {
                buffer.Append(" onclick=\"" + onclick1 + "\" />");
            }//end of if
            else
            {
                buffer.Append(" onclick=\"javascript:window.location.href='" + onclick1 + "'\" />");
            }//end of if
            if (!CTool.isEmpty(name2) || !CTool.isEmpty(value2) || !CTool.isEmpty(onclick2))
            {
                buffer.Append("&nbsp;&nbsp;&nbsp;");
                if (CTool.isEmpty(name2))
                {
                    name2 = "Submit2";
                }//end of if
                if (CTool.isEmpty(value2))
                {
                    value2 = " 返 回 ";
                }//end of if
                if (CTool.isEmpty(type2))
                {
                    type2 = "button";
                }//end of if
                buffer.Append("<input class=\"btn3_mouseout\" name=\"" + name2 + "\" type=\"" + type2 + "\" value=\"" + value2 + "\"");
                if (CTool.isEmpty(onclick2))
                {
                    buffer.Append("/>");
                }//end of if
                else if (onclick2.StartsWith("javascript:"))
                {
                    buffer.Append(" onclick=\"" + onclick2 + "\" />");
                }//end of if
                else
                {
                    buffer.Append(" onclick=\"javascript:window.location.href='" + onclick2 + "'\" />");
                }//end of if

            }//end of if
            buffer.Append("</td></tr>");
			if(CTool.isEmpty(type1) || type1.ToLower().Equals("submit"))
            {
                buffer.Append("</form>");
            }//end of if
			buffer.Append("</table>");
			return buffer.ToString();
		}//end of func

		/// <summary>
		/// 生成焦点转移窗口,只有二个连接，大窗口，只有主体部分，没有上下两条线
		/// </summary>
		/// <param name="title">
		/// 标题
		/// </param>
		/// <param name="msg">
		/// 提示信息
		/// </param>
		/// <param name="href1">
		/// 超链接1
		/// </param>
		/// <param name="href2">
		/// 超链接2
		/// </param>
		/// <returns>
		/// HTML文本
		/// </returns>
		public static string getMessageDisplay(string title,string msg,string href1prompt,string href1,string href2prompt,string href2)
		{
			if(CTool.isEmpty(title))
            {
                title = "操作提示";
            }//end of if
			if(CTool.isEmpty(href1prompt))
            {
                href1prompt = "确定";
            }//end of if
			if(!CTool.isEmpty(href2) && CTool.isEmpty(href2prompt))//如果第二个链接存在，则第二个链接的提示信息默认是返回
            {
                href2prompt = "返回";
            }//end of if
			if(CTool.isEmpty(href1))
			{
				href1prompt="";
			}//end of if
            StringBuilder buffer=new StringBuilder();
			buffer.Append("<table border=\"0\" width=\"320\" cellspacing=\"0\" cellpadding=\"0\" height=\"100%\" id=\"table1\" align=\"center\" valign=\"center\"><tr><td valign=\"middle\"><table bgcolor=\"#707070\" border=\"1\" width=\"100%\" cellspacing=\"1\" height=\"200\" id=\"table2\"><tr><td height=\"33\" nowrap style=\"font-family: 宋体; font-size: 13pt; color: #FFFF00; font-weight: bold\" bgcolor=\"#0000FF\" align=\"center\">");
			buffer.Append(title);
			buffer.Append("</td></tr><tr><td bgcolor=\"#FFFFFF\" style=\"font-family: 宋体; font-size: 11pt; color:#FF0000\" align=\"center\">"+CTool.replaceStr(msg,"\"","'")+"</td></tr>");
			if(!CTool.isEmpty(href1))
			{
				buffer.Append("<tr>");
				buffer.Append("<td bgcolor=\"#FFFFFF\" height=\"33\" align=\"center\" style=\"font-family: 宋体; font-size: 11pt; color:#000000\"><a href=\""+href1+"\"><u>"+href1prompt+"</u></a>");
				if(!CTool.isEmpty(href2))
				{
					buffer.Append("&nbsp;&nbsp;&nbsp;&nbsp;<a href=\""+href2+"\"><u>"+href2prompt+"</u></a>");
				}//end of if
				buffer.Append("</td></tr>");
			}//end of if

			buffer.Append("\t</table></td></tr></table>");
			return buffer.ToString();
		}//end of func

        /// <summary>
        /// 读取一个数据集中的第一行数据记录
        /// </summary>
        /// <param name="tableName">
        /// 表名，多个表名用逗号分隔
        /// </param>
        /// <param name="field">
        /// 字段名，多个表名用逗号分隔
        /// </param>
        /// <param name="condition">
        /// 条件
        /// </param>
        /// <param name="orderbystr">
        /// 排序条件
        /// </param>
        /// <param name="otherstr">
        /// SQL中的其他附加字符串
        /// </param>
        /// <returns>
        /// 成功则返回数据集；否则则返回NULL
        /// </returns>
        public static DataRow getRecord(string tableName, string field, string condition,string orderbystr,string otherstr)
        {
            DataTable dt = getDataTable(tableName, field, condition, orderbystr, otherstr);
            if (dt != null&&dt.Rows.Count>0)
            {
                return dt.Rows[0];
            }//end of if
            else
            {
                return null;
            }//end of else
        }//end of func

		/// <summary>
		/// 读入一个查询结果集
		/// </summary>
		/// <param name="tableName">
		/// 表名，多个表名用逗号分隔
		/// </param>
		/// <param name="field">
		/// 字段名，多个表名用逗号分隔
		/// </param>
		/// <param name="condition">
		/// 条件
		/// </param>
		/// <param name="orderbystr">
		/// 排序条件
		/// </param>
		/// <param name="otherstr">
		/// SQL中的其他附加字符串
		/// </param>
		/// <returns>
		/// 成功则返回数据集；否则则返回NULL
		/// </returns>
		public static DataSet getDataSet(string tableName, string field, string condition,string orderbystr,string otherstr)
		{
			CommonClass cc=null;//数据库操作对象
			try
			{
				cc=new CommonClass();//声明数据库操作对象
				DataSet tempValue=cc.getDataSet(tableName, field, condition,orderbystr,otherstr);//获取数据集
				return tempValue;//返回数据集
			}//end of try
			catch(Exception e)
			{
                e = null;
				return null;
			}//end of catch
			finally
			{
				if(cc!=null)
				{
					cc.closeDatabase();
				}//end of if
				cc=null;//释放数据库操作对象
			}//end of finally
		}//end of func

		/// <summary>
		/// 读入一个查询结果集数据表
		/// </summary>
		/// <param name="tableName">
		/// 表名，多个表名用逗号分隔
		/// </param>
		/// <param name="field">
		/// 字段名，多个表名用逗号分隔
		/// </param>
		/// <param name="condition">
		/// 条件
		/// </param>
		/// <param name="orderbystr">
		/// 排序条件
		/// </param>
		/// <param name="otherstr">
		/// SQL中的其他附加字符串
		/// </param>
		/// <returns>
		/// 成功则返回数据集中的数据表；否则则返回NULL
		/// </returns>
		public static DataTable getDataTable(string tableName, string field, string condition,string orderbystr,string otherstr)
		{
			CommonClass cc=null;//数据库操作对象
			try
			{
				cc=new CommonClass();//声明数据库操作对象
				DataSet tempValue=cc.getDataSet(tableName, field, condition,orderbystr,otherstr);//获取数据集
                if (tempValue != null && tempValue.Tables.Count > 0)
				{
					return tempValue.Tables[0];		//返回数据集中的一个数据表
				}//end of if
				return null;//读取数据集失败则返回NULL
			}//end of try
			catch(Exception e)
			{
                e = null;
				return null;
			}//end of catch
			finally
			{
				if(cc!=null)
				{
					cc.closeDatabase();
				}//end of if
				cc=null;//释放数据库操作对象
			}//end of finally
		}//end of func

		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="tablename">
		/// 表名
		/// </param>
		/// <param name="condstr">
		/// 记录标志
		/// </param>
		/// <returns>
		/// 失败则返回-1；
		/// 成功则返回受影响的记录数
		/// </returns>
		public static int tableRecDelete(string tablename,string condstr)
        {
            CommonClass cc=null;
            try
            {
                cc=new CommonClass();
                int tempint=cc.tableRecDelete(tablename,condstr);
                return tempint;
            }//end of try
            catch(Exception e)
            {
                e=null;
                return -1;
            }//end of catch
            finally
            {
                if(cc!=null)
                {
                    cc.closeDatabase();
                }//end of if
                cc=null;
            }//end of finally
		}//end of func

		/// <summary>
		/// 检查是否一个合法用户，用户是否可登录
		/// </summary>
		/// <param name="loginname">登录名</param>
		/// <param name="password">口令</param>
		/// <returns>
		/// 如果口令过期等都被认为是不合法用户
		/// </returns>
		public static bool checkUserPassword(string loginname,string password)
		{
			if(CTool.isEmpty(loginname) || CTool.isEmpty(password))
            {
                return false;
            }//end of if

            CommonClass cc = null;
            try
            {
                if (!(loginname.Equals(sqlSafe(loginname)) && password.Equals(sqlSafe(password))))
                {
                    return false;
                }//end of if

                cc = new CommonClass();
                if (cc.getRecordCount("system_userpassword", "loginname=" + CTool.strToDBType(loginname)
                    + " and password=" + CTool.strToDBType(password) + " and used=1") <= 0)
                {
                    return false;
                }//end of if
                else
                {
                    //此时表明登录名和口令正确，则保存到Session变量中
                    int pid = cc.getAFieldInt("system_userpassword", "Id", "loginname=" + CTool.strToDBType(loginname), "");
                    HttpContext.Current.Session["UserPid"] = pid;
                    HttpContext.Current.Session["UserLoginName"] = loginname;
                    int t = cc.getAFieldInt("system_userinfo", "usertype", "pid=" + pid, "");
                    if (t < 0)
                    {
                        if (loginname.Equals("admin"))
                        {
                            t = 9502001;
                        }//end of if
                        else
                        {
                            t = 9502999;
                        }//end of if
                    }//end of if
                    HttpContext.Current.Session["UserTypeId"] = t;
                    string roleids = cc.getAFieldValueAll("system_role a,system_userrole b", "a.id", "a.used=1 and a.id=b.roleid and b.userid=" + pid, "a.id", ",");
                    HttpContext.Current.Session["UserRoleArr"] = roleids;
                    HttpContext.Current.Session["RegTag"] = 50;
                    return true;
                }//end of if
            }//end of try
            catch (Exception e)
            {
                e = null;
                return false;
            }//end of catch
            finally
            {
                if (cc != null)
                {
                    cc.closeDatabase();
                }//end of if
                cc = null;
            }//end of finally
		}//end of func

        /// <summary>
        /// 判断会话是否合法
        /// </summary>
        /// <returns>
        /// true--表示合法，false--表示不合法；如果是admin用户，也属于合法
        /// </returns>
        public static bool checkUserLogon()
        {
            string tempstr = CTool.nullProcess((string)HttpContext.Current.Session["UserLoginName"], "");
            if (CTool.isEmpty(tempstr))
            {
                return false;
            }//end of if
            return true;
        }//end of func

		/// <summary>
		/// 判断当前用户是否有指定功能编号的执行权限
		/// </summary>
		/// <param name="funcid">功能编号</param>
		/// <returns>
		/// 未登录或无权访问返回-1；
		/// 可以访问返回0（仅限本人数据时也可能返回1）；
		/// 系统出错，返回-2；
		/// </returns>
		public static int checkPower(int funcid)
		{
            try
            {
                if (HttpContext.Current.Session["UserPid"] == null)
                {
                    return -1;
                }//end of if
                int pid = CTool.toInt(HttpContext.Current.Session["UserPid"].ToString());
                int pidint = 0;
                pidint = pid;
                if (pidint <= 0)
                {
                    return -1;
                }//end of if
                if (pidint == 10000)//admin用户直接可以访问
                {
                    HttpContext.Current.Session["FuncPowerTag"] = false;//不受本人和其他人限制
                    return 0;
                }//end of if

                //开始检测
                HttpContext.Current.Session.Remove("FuncPowerTag");
                //这三项检测，此后的进入者是普通用户
                if (getRecordCount("system_function", "Id=" + funcid + " and touserinfo=0 and used=1") > 0)//功能项是公共的
                {
                    HttpContext.Current.Session["FuncPowerTag"] = false;//不受本人和其他人限制
                    return 0;
                }//end of if

                //增将角色的权限功能处理，最大范围的包括其它人的数据信息
                int tempint = getRecordCount("system_userrole a,system_rolefunct b,system_role c", "b.touserinfo=1 and c.used=1 and a.roleid=c.id and a.roleid=b.roleid and a.userid=" + pidint + " and b.functid=" + funcid);
                if (tempint > 0)
                {
                    HttpContext.Current.Session["FuncPowerTag"] = false;//不受本人和其他人限制
                    return 0;
                }//end of if

                tempint = getRecordCount("system_userrole a,system_rolefunct b,system_role c", "b.touserinfo=2 and c.used=1 and a.roleid=c.id and a.roleid=b.roleid and a.userid=" + pidint + " and b.functid=" + funcid);
                if (tempint > 0)
                {
                    HttpContext.Current.Session["FuncPowerTag"] = true;//受本人的限制
                    return 0;
                }//end of if

                tempint = getRecordCount("system_userfunct", "ToUserInfo=0 and Pid=" + pidint + " and functid=" + funcid);
                if (tempint > 0)
                {
                    HttpContext.Current.Session["FuncPowerTag"] = false;//不受本人和其他人限制
                    return 0;
                }//end of if

                tempint = getRecordCount("system_userfunct", "ToUserInfo=1 and Pid=" + pidint + " and functid=" + funcid);
                if (tempint > 0)
                {
                    HttpContext.Current.Session["FuncPowerTag"] = true;//受本人的限制
                    return 1;
                }//end of if

                return -1;
            }//end of try
            catch (Exception e)
            {
                Trace(e.Message.ToString());
                return -2;
            }//end of catch
         }//end of func

        /// <summary>
        /// 生成“无权执行此功能”的提示页
        /// </summary>
        public static void displayNoPower()
        {
            StringBuilder buffer = new StringBuilder();//声明字符串变量
            buffer.Append("<table border=\"0\" width=\"320\" cellspacing=\"0\" cellpadding=\"0\" height=\"100%\" id=\"table1\" align=\"center\" valign=\"center\">");
            buffer.Append("<tr>");
            buffer.Append("\t<td valign=\"middle\">");
            buffer.Append("\t<table border=\"1\" width=\"100%\" cellspacing=\"1\" height=\"200\" id=\"table2\">");
            buffer.Append("\t\t<tr>");
            buffer.Append("\t\t\t<td height=\"33\" nowrap style=\"font-family: 宋体; font-size: 13pt; color: #FFFF00; font-weight: bold\" bgcolor=\"#0000FF\" align=\"center\">");
            buffer.Append("操作提示</td>");
            buffer.Append("\t\t</tr>");
            buffer.Append("\t\t<tr>");
            buffer.Append("\t\t\t<td style=\"font-family: 宋体; font-size: 11pt; color:#FF0000\" align=\"center\">您无权执行此功能。</td>");
            buffer.Append("\t\t</tr></table></td></tr></table>");

            HttpContext.Current.Response.Write(buffer.ToString());
        }//end of func


        /// <summary>
		/// 返回访问统计数值
		/// </summary>
		/// <param name="cid">
		/// 计数器编号
		/// </param>
		/// <returns>
		/// 失败则返回-1
		/// 成功返回访问计数值
		/// </returns>
		public static int getVisitCounter(int cid)
		{
			CommonClass sc=null;//声明数据库操作实例

			if(cid<=0) {
				cid=1;}
			string logintag="LoginTag"+cid;	//声明计数器对应的缓冲变量的名称
			try
			{
				sc=new CommonClass();
				string tempstring=CTool.getBestString((string)HttpContext.Current.Session[logintag],"");

				int counter=sc.getAFieldInt("site_visitcounter","counter","id="+cid,"");
				if(CTool.isEmpty(tempstring))	//如果客户尚未登录
				{
					if(counter<0)
					{
						sc.tableRecAdd("site_visitcounter","id",cid+"");
						counter=1;
					}//end of if
					else
					{
						counter++;
					}//end of if
					sc.tableRecUpdate("site_visitcounter","counter=counter+1","id="+cid);	//更新网页访问的总次数
					HttpContext.Current.Session[logintag]=""+counter;	//更新用户对应的会话变量
				}//end of if
				return counter;//返回访问数值
			}//end of try
			catch (Exception e)
			{
				e=null;
				return -1;
			}//end of catch
			finally
			{
				if(sc!=null)
				{
					sc.closeDatabase();
				}//end of if
			}//end of finally
		}//end of func

		/// <summary>
		/// 返回单个字段的字符串查询结果
		/// </summary>
		/// <param name="tablenamestr">
		/// 表名
		/// </param>
		/// <param name="fieldnamestr">
		/// 字段名
		/// </param>
		/// <param name="condstr">
		/// 查询条件
		/// </param>
		/// <param name="orderbystr">
		/// 排序条件
		/// </param>
		/// <returns>
		/// 条件字符串为空，则返回""；失败返回""；
		/// </returns>
		public static string getAFieldString(string tablenamestr,string fieldnamestr,string condstr,string orderbystr)
		{
			CommonClass formtocc=null;

			try
			{
				formtocc=new CommonClass();

				string rt=formtocc.getAFieldString(tablenamestr,fieldnamestr,condstr,orderbystr);
				return rt;
			}//end of try
			catch(Exception e)
			{
				throw new Exception(e.Message.ToString());
			}//end of catch
			finally
			{
				if(formtocc!=null)
                {
                    formtocc.closeDatabase();
                }//end of if
			}//end of finally
		}//end of func

		/// <summary>
		/// 返回单个字段的Date结果
		/// </summary>
		/// <param name="tablenamestr">
		/// 表名
		/// </param>
		/// <param name="fieldnamestr">
		/// 字段名
		/// </param>
		/// <param name="condstr">
		/// 查询条件
		/// </param>
		/// <param name="orderbystr">
		/// 排序条件
		/// </param>
		/// <returns>
		/// 条件字符串为空，则返回CTool.DateNull；失败返回CTool.DateNull；
		/// </returns>
		public static DateTime getAFieldDate(string tablenamestr,string fieldnamestr,string condstr,string orderbystr)
		{
			CommonClass formtocc=null;
			try
			{
				formtocc=new CommonClass();
				return formtocc.getAFieldDate(tablenamestr,fieldnamestr,condstr,orderbystr);
			}//end of try
			catch(Exception e)
			{
				throw new Exception(e.Message.ToString());
			}//end of catch
			finally
			{
				if(formtocc!=null)
				{
					formtocc.closeDatabase();
				}//end of if
			}//end of finally
		}//end of func

		/// <summary>
		/// 返回单个字段的整型查询结果
		/// </summary>
		/// <param name="tablenamestr">
		/// 表名
		/// </param>
		/// <param name="fieldnamestr">
		/// 字段名
		/// </param>
		/// <param name="condstr">
		/// 查询条件
		/// </param>
		/// <param name="orderbystr">
		/// 排序条件
		/// </param>
		/// <returns>
		/// 条件字符串为空，则返回int.MinValue；失败返回int.MinValue；
		/// </returns>
		public static int getAFieldInt(string tablenamestr,string fieldnamestr,string condstr,string orderbystr)
		{
			CommonClass formtocc=null;

			try
			{
				formtocc=new CommonClass();

				return formtocc.getAFieldInt(tablenamestr,fieldnamestr,condstr,orderbystr);
			}//end of try
			catch(Exception e)
			{
				throw new Exception(e.Message.ToString());
			}//end of catch
			finally
			{
				if(formtocc!=null)
                {
                    formtocc.closeDatabase();
                }//end of if
			}//end of finally
		}//end of func

		/// <summary>
		/// 查询某列的属性值
		/// </summary>
		/// <param name="tablename">
		/// 表名
		/// </param>
		/// <param name="fieldstr">
		/// 字段名
		/// </param>
		/// <param name="condstr">
		/// 限制条件
		/// </param>
		/// <param name="orderbystr">
		/// 排序条件
		/// </param>
		/// <param name="splitstring">
		/// 返回值中各个记录之间的分隔符
		/// </param>
		/// <returns>
		/// splitstring为空，则返回；
		/// splitstring==null，则返回"";
		/// 查询失败，返回"";
		/// </returns>
		public static string getAFieldValueAll(string tablename,string fieldstr,string condstr,string orderbystr,string splitstring)
		{
			CommonClass aicc=null;
			try
			{
				aicc=new CommonClass();//声明通用数据库操作对象

				return aicc.getAFieldValueAll(tablename,fieldstr,condstr,orderbystr,splitstring);
			}//end of try
			catch(Exception e)
			{
				throw new Exception(e.Message.ToString());
            }//end of catch
            finally
            {
                if (aicc != null)
                {
                    aicc.closeDatabase();
                }//end of if
            }//end of finally
		}//end of func

		/// <summary>
		/// 在页面输出跟踪信息
		/// </summary>
		/// <param name="s">
		/// 跟踪信息
		/// </param>
		public static void Trace(string s)
		{
			if(HttpContext.Current!=null)
			{
                string tempstr = "<script>alert(\"跟踪信息:"+CTool.replaceStr(CTool.replaceStr(s, "\\", "\\\\"), "\"", "\\\"")+"\");</script>";
                HttpContext.Current.Response.Write(tempstr);
            }
            else
            {
                string tempstr = "跟踪信息:" + s;
                Console.Write(tempstr);
            }//end of else
        }//end of func

		/// <summary>
		/// 增加一条记录
		/// </summary>
		/// <param name="tablename">
		/// 表名
		/// </param>
		/// <param name="fieldstring">
		/// 任意个字段名用英文的逗号分隔
		/// </param>
		/// <param name="valuestring">
		/// 与fieldname对应的值,各值之间使用[--]分隔。
		/// </param>
		/// <returns>
		/// 失败返回-1 
		/// 成功则返回已添加记录的编号
		/// </returns>
		public static int tableRecAddEx(string tablename,string fieldstring,string valuestring,bool addquote)
		{
			CommonClass ctc=null;//声明数据库操作对象
			try
			{
				ctc=new CommonClass();//实例化数据库操作对象
				return ctc.tableRecAddEx(tablename,fieldstring,valuestring,addquote);//插入新纪录
			}//end of try
			catch(Exception e)
			{
				throw new Exception(e.Message.ToString());
			}//end of catch
			finally
            {
                if (ctc != null)
                {
                    ctc.closeDatabase();
                }//end of if
            }//end of finally
		}//end of func

		/// <summary>
		/// 修改数据表中的记录
		/// </summary>
		/// <param name="tablename">
		/// 表名
		/// </param>
		/// <param name="fieldvaluestring">
		/// 逗号分隔的字段名
		/// </param>
		/// <param name="valuestring">
		/// 第一个值[--]第二个值[--]......
		/// </param>
		/// <param name="condstr">
		/// 修改条件2：查询条件
		/// </param>
		/// <returns>
		/// 失败返回-1；
		/// 成功则返回受影响记录数；
		/// </returns>
		public static int tableRecUpdateEx(string tablename,string fieldvaluestring,string valuestring,string condstr,bool addquote)
		{
			CommonClass ctc=null;//声明数据库操作对象
			try
			{
				ctc=new CommonClass();//实例化数据库操作对象
				return ctc.tableRecUpdateEx(tablename,fieldvaluestring,valuestring,condstr,addquote);//修改记录
			}//end of try
			catch(Exception e)
			{
				throw new Exception(e.Message.ToString());
			}//end of catch
			finally
			{
				if(ctc!=null)
                {
                    ctc.closeDatabase();
                }//end of if
			}//end of finally
		}//end of func

		/// <summary>
		/// 增加一条记录
		/// </summary>
		/// <param name="tablename">
		/// 表名
		/// </param>
		/// <param name="fieldstring">
		/// 任意个字段名用英文的逗号分隔
		/// </param>
		/// <param name="valuestring">
		/// 与fieldname对应的值
		/// </param>
		/// <returns>
		/// 失败返回-1 
		/// 成功则返回已添加记录的编号
		/// </returns>
		public static int tableRecAdd(string tablename,string fieldstring,string valuestring)
		{
			CommonClass ctc=null;//声明数据库操作对象
			try
			{
				ctc=new CommonClass();//实例化数据库操作对象
				return ctc.tableRecAdd(tablename,fieldstring,valuestring);//插入新纪录
			}//end of try
			catch(Exception e)
			{
				throw new Exception(e.Message.ToString());
			}//end of catch
			finally
			{
				if(ctc!=null)
                {
                    ctc.closeDatabase();
                }//end of if
			}//end of finally
		}//end of func

		/// <summary>
		/// 修改数据表中的记录
		/// </summary>
		/// <param name="tablename">
		/// 表名
		/// </param>
		/// <param name="fieldvaluestring">
		/// 修改条件1：字段1='值'[,字段2='值'[,...]]
		/// </param>
		/// <param name="condstr">
		/// 修改条件2：查询条件
		/// </param>
		/// <returns>
		/// 失败返回-1；
		/// 成功则返回受影响记录数；
		/// </returns>
		public static int tableRecUpdate(string tablename,string fieldvaluestring,string condstr)
		{
			CommonClass ctc=null;//声明数据库操作对象
			try
			{
				ctc=new CommonClass();//实例化数据库操作对象
				return ctc.tableRecUpdate(tablename,fieldvaluestring,condstr);//修改记录
			}//end of try
			catch(Exception e)
			{
				throw new Exception(e.Message.ToString());
			}//end of catch
			finally
			{
				if(ctc!=null)
                {
                    ctc.closeDatabase();
                }//end of if
			}//end of finally
		}//end of func

		/// <summary>
		/// 生成查询语句字符串
		/// </summary>
		/// <param name="tableName">
		/// 表名，多个表名用逗号分隔
		/// </param>
		/// <param name="field">
		/// 字段名，多个表名用逗号分隔
		/// </param>
		/// <param name="condition">
		/// 条件
		/// </param>
		/// <param name="orderbystr">
		/// 排序条件，如果以#开头，则去掉#后直接附加
		/// </param>
		/// <param name="otherstr">
		/// SQL中的其他附加字符串
		/// </param>
		/// <returns>
		/// 查询语句
		/// </returns>
		public static string getSelectSqlString(string tableName, string field, string condition,string orderbystr,string otherstr)
		{
			StringBuilder buffer=new StringBuilder();

			if(tableName==null)
            {
                tableName="";
            }//end of if
			if(field==null)
            {
                field="*";
            }//end of if
			if(condition==null)
            {
                condition="";
            }//end of if
			if(orderbystr==null) {
				orderbystr="";
			}//end of if
			if(otherstr==null) {
				otherstr="";}

			if(CTool.isEmpty(field))
			{
				throw new Exception("查询结果集的参数不能为空！");
			}//end of if
			if(!isSqlCondictionSafe(condition)) {
				throw new Exception("条件中存在不合法的信息！");}

			if(!CTool.isEmpty(tableName))
			{
				buffer.Append("select ").Append(field).Append(" from ").Append(tableName);
			}//end of if
			else
			{
				buffer.Append("select ").Append(field);
			}//end of else
			if(!CTool.isEmpty(condition))
			{
				buffer.Append(" where ").Append(condition);
			}//end of if
			if(!CTool.isEmpty(orderbystr))
			{
				if(orderbystr.StartsWith("#")) {
					buffer.Append(" ").Append(orderbystr.Substring(1));
				}//end of if
				else
				{
					buffer.Append(" order by ").Append(orderbystr);
				}//end of if
			}//end of if
			if(!CTool.isEmpty(otherstr))
            {
                buffer.Append(" ").Append(otherstr);
            }//end of if
			return buffer.ToString();
		}//end of func

		/// <summary>
		/// 生成插入数据语句
		/// </summary>
		/// <param name="tablename">
		/// 表名
		/// </param>
		/// <param name="fieldstring">
		/// 任意个字段名用英文的逗号分隔
		/// </param>
		/// <param name="valuestring">
		/// 与fieldname对应的值
		/// </param>
		/// <returns>
		/// 参数为null则返回""
		/// </returns>
		public static string getAddSqlString(string tablename,string fieldstring,string valuestring)
		{
			if(tablename==null || fieldstring==null || valuestring==null){
				return "";}
			tablename=tablename.Trim();
			fieldstring=fieldstring.Trim();
			valuestring=valuestring.Trim();
			if(tablename.Length==0 || fieldstring.Length==0 || valuestring.Length==0){
				throw new Exception("插入记录时，表名、数据项名和值参数不能为空！");}
			return "INSERT INTO "+tablename+"("+fieldstring+") VALUES("+valuestring+")";
		}//end of func

		/// <summary>
		/// 生成插入语句
		/// </summary>
		/// <param name="tablename">
		/// 表名
		/// </param>
		/// <param name="fieldstring">
		/// 任意个字段名用英文的逗号分隔
		/// </param>
		/// <param name="valuestring">
		/// 与fieldname对应的值，各值之间使用[--]分隔
		/// </param>
		/// <returns>
		/// 失败则返回""
		/// </returns>
		public static string getAddSqlStringEx(string tablename,string fieldstring,string valuestring,bool addquote)
		{
			ArrayList secondlevel=new ArrayList();//声明分割用变量
			StringBuilder buffer=new StringBuilder();
			CTool.splitString(valuestring,"[--]",secondlevel);//把值按照"[--]"分割
			for(int j=0;j<secondlevel.Count;j++)
			{
				if(addquote)
				{
					if(!CTool.isEmpty(secondlevel[j].ToString()))
					{
						buffer.Append("'").Append(secondlevel[j]).Append("'");
					}//end of if
					else
					{
						buffer.Append("NULL");
					}//end of else
				}//end of if
				else
				{
					buffer.Append(secondlevel[j]);
				}//end of else
				if(j!=secondlevel.Count-1)
				{
					buffer.Append(",");
				}//end of if
			}//end of for
			valuestring=buffer.ToString();
			return getAddSqlString(tablename,fieldstring,valuestring);//返回一个合法的插入语句
		}//end of func

		/// <summary>
		/// 生成删除语句
		/// </summary>
		/// <param name="tablename">
		/// 表名
		/// </param>
		/// <param name="condstr">
		/// 记录标志
		/// </param>
		/// <returns>
		/// 删除语句
		/// </returns>
		public static string getDeleteSqlString(string tablename,string condstr)
		{
			tablename=tablename.Trim();
			condstr=condstr.Trim();
			//检查变量是否正确
			if(CTool.isEmpty(tablename)) {
				throw new Exception("参数不能为空！");}
			if(!isSqlCondictionSafe(condstr)) {
				throw new Exception("条件中存在不合法的信息！");}

			//形成删除语句
			string sqlstring="";
			if(CTool.isEmpty(condstr))
			{
				sqlstring="DELETE FROM "+tablename;
			}//end of if
			else
			{
				sqlstring="DELETE FROM "+tablename+" WHERE "+condstr;
			}//end of if
			return sqlstring;
		}//end of func

		/// <summary>
		/// 生成一个更新语句
		/// </summary>
		/// <param name="tablename">
		/// 表名
		/// </param>
		/// <param name="fieldvaluestring">
		/// 要更新的记录
		/// </param>
		/// <param name="condstr">
		/// 修改条件：查询条件
		/// </param>
		/// <returns>
		/// 更新语句
		/// </returns>
		public static string getUpdateSqlString(string tablename,string fieldvaluestring,string condstr)
		{
			StringBuilder buffer=new StringBuilder();
			tablename=tablename.Trim();
			fieldvaluestring=fieldvaluestring.Trim();
			condstr=condstr.Trim();
			if(CTool.isEmpty(tablename) || CTool.isEmpty(fieldvaluestring)) {
				throw new Exception("表名或值不存在！");}
			if(!isSqlCondictionSafe(condstr)) {
				throw new Exception("条件中存在不合法的信息！");}

			buffer.Append("UPDATE ").Append(tablename).Append(" SET ").Append(fieldvaluestring);
			if(!CTool.isEmpty(condstr))
			{
				buffer.Append(" WHERE ").Append(condstr);
			}//end of if
			return buffer.ToString();
		}//end of func

		/// <summary>
		/// 生成修改数据语句
		/// </summary>
		/// <param name="tablename">
		/// 表名
		/// </param>
		/// <param name="fieldvaluestring">
		/// 逗号分隔的字段名
		/// </param>
		/// <param name="valuestring">
		/// 要修改的内容由[--]分割
		/// </param>
		/// <param name="condstr">
		/// 修改条件2：查询条件
		/// </param>
		/// <returns>
		/// 字段数与值数不一致则返回""
		/// </returns>
		public static string getUpdateSqlStringEx(string tablename,string fieldvaluestring,string valuestring,string condstr,bool addquote)
		{
			ArrayList firstlevel=new ArrayList();//声明分割用变量
			ArrayList secondlevel=new ArrayList();//声明分割用变量
			CTool.splitString(fieldvaluestring,",",firstlevel);//把字段名按照","分割
			CTool.splitString(valuestring,"[--]",secondlevel);//把值按照"[--]"分割
			if(firstlevel.Count!=secondlevel.Count)
			{
				firstlevel.Clear();
				secondlevel.Clear();
				return "";
			}//end of if
			StringBuilder buffer=new StringBuilder();
			for(int j=0;j<secondlevel.Count;j++)
			{
				buffer.Append(firstlevel[j]).Append("=");
				if(addquote)
				{
					if(!CTool.isEmpty(secondlevel[j].ToString()))
					{
						buffer.Append("'").Append(secondlevel[j]).Append("'");
					}//end of if
					else
					{
						buffer.Append("NULL");
					}//end of else
				}//end of if
				else
				{
					buffer.Append(secondlevel[j]);
				}//end of else
				if(j!=secondlevel.Count-1)
				{
					buffer.Append(",");
				}//end of if
			}//end of for
			valuestring=buffer.ToString();
			return getUpdateSqlString(tablename,valuestring,condstr);
		}//end of func

		/// <summary>
		/// 批量处理数据表
		/// </summary>
		/// <param name="sqllist">
		/// SQL数组
		/// </param>
		/// <param name="asceruntag">
		/// true表示事务执行，则如果出错则回滚
		/// </param>
		/// <param name="rollbacktag">
		/// 静止事务模式下，是否重置数据表到执行前的状态，true表示重置
		/// </param>
		/// <returns>
		/// 不成功则为-1
		/// </returns>
		public static int tableProcessBat(ArrayList sqllist,bool asceruntag,bool rollbacktag)
		{
			CommonClass cc=null;//声明数据库操作对象
			MySqlTransaction trans=null;
			try
			{
				cc=new CommonClass();
				MySqlConnection conn=cc.getConnection();
				if(asceruntag)
				{
					trans=conn.BeginTransaction();
				}//end of if
				for(int i=0;i<sqllist.Count;i++)
				{
					new MySqlCommand(sqllist[i].ToString(),conn,trans).ExecuteNonQuery();
				}//end of for
				if(trans!=null)
				{
					trans.Commit();
				}//end of if
				return 0;
			}//end of try
			catch(Exception)
			{
				if(trans!=null)
				{
					trans.Rollback();
				}//end of if
				return -1;
			}//end of catch
			finally
			{
				if(cc!=null)
				{
					cc.closeDatabase();
				}//end of if
			}//end of finally
        }//end of func

        /// <summary>
        /// 将String转换为HTML格式的字符串，使用&amp;lt;替换,使用&amp;gt;替换，回车替换为"&lt;br&gt;"，使用"&amp;nbsp;"替换；
        /// </summary>
        /// <param name="Str">
        /// </param>
        /// <returns>
        /// 如果为空，则将返回""
        /// </returns>
        public static string toHTMLString(string Str)
        {
            string tempstr = Str;
            tempstr = CTool.replaceStr(tempstr,">", "&gt;");
            tempstr = CTool.replaceStr(tempstr,"<", "&lt;");
            tempstr = CTool.replaceStr(tempstr,"\n", "<br>");
            tempstr = CTool.replaceStr(tempstr," ", "&nbsp;");
            tempstr = CTool.replaceStr(tempstr,"\"", "&quot;");
            return tempstr;
        }//end of func

        /// <summary>
        /// 上传单个文件
        /// </summary>
        /// <param name="PostedFile">
        /// 上传文件
        /// </param>
        /// <param name="savefilename">
        /// 单文件上传时服务器端物理全路径文件名或路径名,如果是单文件上传，则此参数是长度大于5的非空串；
        /// </param>
        /// <param name="maxsize">
        /// 文件大小，单位为M
        /// </param>
        /// <param name="limitfiletype">
        /// 文件类型的数组，如“mp3|jpg|jpeg|video”等字符串用|分割的格式
        /// </param>
        /// <returns>
        /// 0:表示成功，-1：表示文件超过了限制大小，-2：表示文件类型超过规定。-3：表示文件是空文件
        /// -4:指示上传文件为0
        /// -5:指示单文件名未定义
        /// -9：表示其他错误
        /// </returns>
        public static int uploadSingleFile(HttpPostedFile PostedFile, string savefilename, int maxsize, string limitfiletype)
        {
            if (CTool.isEmpty(savefilename))
            {
                return -5;
            }//end of if

            if (maxsize > 0)
            {
                maxsize = maxsize * 1024 * 1024;
            }//end of if

            if (PostedFile == null)
            {
                return -9;
            }//end of if

            try 
            {
                string fileName = PostedFile.FileName;		//完整的客户端的上传文件
                string shortFileName = FileTool.getFileName(fileName);    //从上传文件的名字中分离出不包括目录的文件名部分
                string fileExt = FileTool.getFileExt(fileName).ToLower();  //上传文件的扩展名（不包括小数点）

                if(PostedFile.ContentLength==0)
                {
                    return -3;
                }//end of if

                if (maxsize > 0 && PostedFile.ContentLength > maxsize)
                {
                    return -1;
                }//end of if

                if(!CTool.isEmpty(limitfiletype))
                {
                    string[] ss=CTool.splitString(limitfiletype,"|");
                    bool tempflag=false;
                    for(int i=0;i<ss.Length;i++)
                    {
                        if(ss[i].ToLower()==fileExt)
                        {
                            tempflag=true;
                            break;
                        }//end of if
                    }//end of for
                    if(!tempflag)
                    {
                        return -2;
                    }//end of if
                }//end of if


                //确定完全文件名
                if (CTool.isEmpty(savefilename))		//如果用户未指定服务器端不物理文件名，则直接使用客户端的文件名
                {
                    savefilename = shortFileName;
                }//end of if
                else
                {
                    savefilename=FileTool.convertFileSeparator(savefilename);
                    string basename=FileTool.getFileExt(savefilename);
                    //判断是否是绝对全文件名
                    if(savefilename.StartsWith(Path.DirectorySeparatorChar+""))
                    {
                        //应用相对于根的方式
                        string rootpath = HttpContext.Current.Server.MapPath("~/");
                        savefilename = FileTool.concatFileName(rootpath, savefilename);
                    }//end of if

                    if (FileTool.isDirectory(savefilename))		//如果指定的名字是路径，就应该将客户端的文件名作为文件部分添加到目录中去
                    {
                        savefilename = FileTool.concatFileName(savefilename, shortFileName);
                    }//end of if
                    else if (CTool.isEmpty(basename))	//如果服务器端指定的文件名中没有文件扩展名（相对于文件名为空），则人为加上一个
                    {
                        string filepath=FileTool.getFilePath(savefilename);
                        FileTool.createDirectory(filepath);
                        if(!CTool.isEmpty(fileExt))
                        {
                            savefilename=savefilename+"."+fileExt;
                        }//end of if
                    }//end of else
                    else
                    {
                        string filepath=FileTool.getFilePath(savefilename);
                        FileTool.createDirectory(filepath);
                    }//end of if
                }//end of if

                try
                {
                    PostedFile.SaveAs(savefilename);
                    return 0;
                }//end of try
                catch(Exception)
                {
                    return -9;
                }//end of catch
            }//end of try
            catch(Exception)
            {
                return -9;
            }//end of catch
        }//end of func

        /// <summary>
        /// 单文件上传函数
        /// </summary>
        /// <param name="file">
        /// 上传文件
        /// </param>
        /// <param name="path">
        /// 保存文件的路径
        /// </param>
        /// <param name="newname">
        /// 保存文件的文件名
        /// </param>
        /// <returns></returns>
        public static int uploadSingleFile(HttpPostedFile file, string path, string newname)
        {
            if (CTool.isEmpty(newname))
            {
                return -9;
            }//end of if
            return uploadSingleFile(file, FileTool.concatFileName(path, newname), 0, "");
        }//end of func

        /// <summary>
        /// 上传单个文件
        /// </summary>
        /// <param name="savefilename">
        /// 单文件上传时服务器端物理全路径文件名或路径名,如果是单文件上传，则此参数是长度大于5的非空串；
        /// </param>
        /// <param name="maxsize">
        /// 文件大小，单位为M
        /// </param>
        /// <param name="limitfiletype">
        /// 文件类型的数组，如“mp3|jpg|jpeg|video”等字符串用|分割的格式
        /// </param>
        /// <returns>
        /// 0:表示成功
        /// -1：表示文件超过了限制大小
        /// -2：表示文件类型超过规定
        /// -3：表示文件是空文件
        /// -4:指示上传文件为0
        /// -9：表示其他错误
        /// </returns>
        public static int uploadSingleFile(string savefilename, int maxsize, string limitfiletype)
        {
            if (HttpContext.Current.Request.Files.Count > 0)
            {
                HttpPostedFile file = HttpContext.Current.Request.Files[0];

                return uploadSingleFile(file, savefilename, maxsize, limitfiletype);
            }//end of if
            else
            {
                return -4;
            }//end of if
        }//end of func

        /// <summary>
        /// 生成单项选择钮
        /// </summary>
        /// <param name="buttonname">名称</param>
        /// <param name="value">值</param>
        /// <param name="description"></param>
        /// <param name="onclick"></param>
        public static void getRadio(string buttonname, string value, string description, string defaultvalue, string onclick)
        {
            if (CTool.isEmpty(value))
            {
                return;
            }//end of if

            if (CTool.isEmpty(description))
            {
                description = "是;;否";
            }//end of if
            StringBuilder buffer = new StringBuilder();
            try
            {
                string[] values = CTool.splitString(value, ";;");
                string[] descriptions = CTool.splitString(description, ";;");
                string[] onclicks = CTool.splitString(onclick, ";;");
                for (int i = 0; i < values.Length; i++)
                {
                    buffer.Append("<input class=\"inputradio\" type=\"radio\" name=\"");
                    buffer.Append(CTool.getBestString(buttonname, ""));
                    buffer.Append("\" value =\"");
                    buffer.Append(values[i]);
                    buffer.Append("\" ");
                    string tempstr = values[i];
                    if (i == 0 && CTool.isEmpty(defaultvalue))
                    {
                        buffer.Append("checked ");
                    }//end of if
                    else if (!CTool.isEmpty(defaultvalue) && defaultvalue.Equals(tempstr))
                    {
                        buffer.Append("checked ");
                    }//end of if
                    if (!CTool.isEmpty(onclick) && onclicks.Length > i)
                    {
                        buffer.Append(" onclick=\"");
                        buffer.Append(onclicks[i]);
                        buffer.Append("\"");
                    }//end of if
                    buffer.Append(" class=\"checkbox\">");
                    if (descriptions.Length > i)
                    {
                        buffer.Append(CCF.toHTMLString(descriptions[i]));
                    }//end of if
                    else
                    {
                        buffer.Append("其它选项 ");
                    }//end of else

                }//end of for

                HttpContext.Current.Response.Write(buffer.ToString());
            }//end of try
            catch (Exception)
            {
            }//end of catch
        }//end of func

		/// <summary>
		/// 通过数据库构造单项选择钮
		/// </summary>
		/// <param name="tablename">
		/// 表名
		/// </param>
		/// <param name="fieldname">
		/// 字段名
		/// </param>
		/// <param name="conditionname">
		/// 条件
		/// </param>
		/// <param name="orderbyname">
		/// 排序条件
		/// </param>
		/// <param name="defaultvalue">
		/// 默认值
		/// </param>
        public void getDBRadio(string buttonname, string tablename, string fieldname, string conditionname, string orderbyname, string defaultvalue, bool noselect, string style)
        {
            if (CTool.isEmpty(tablename) || CTool.isEmpty(fieldname))
            {
                return;
            }//end of if

            CommonClass cc = null;
            StringBuilder buffer = new StringBuilder("");//声明字符串的缓冲变量

            bool findtag = false;//是否找到

            MySqlDataReader mytmpset = null;
            try
            {
                cc = new CommonClass();
                mytmpset = cc.getResultSet(tablename, fieldname, conditionname, orderbyname, "");
                while (mytmpset.Read())
                {
                    string displayvalue = mytmpset.GetValue(0).ToString();
                    string selectvalue = mytmpset.GetValue(1).ToString();
                    buffer.Append("<input class=\"inputradio\" type=\"radio\" name=\"");
                    buffer.Append(CTool.getBestString(buttonname, ""));
                    buffer.Append("\" value=\"");
                    buffer.Append(selectvalue);
                    if (!CTool.isEmpty(defaultvalue) && CTool.getBestString(defaultvalue, "").Equals(selectvalue))
                    {
                        findtag = true;
                        buffer.Append("\" checked ");
                    }//end of if
                    else
                    {
                        buffer.Append("\" ");
                    }//end of if
                    buffer.Append(CTool.getBestString(style, ""));
                    buffer.Append(">");
                    buffer.Append(displayvalue);
                    buffer.Append("&nbsp;&nbsp;");
                }//end of while
                if (noselect)
                {
                    if (findtag == true)
                    {
                        buffer.Append("<input class=\"inputradio\" type=\"radio\" name=\"");
                        buffer.Append(buttonname);
                        buffer.Append("\" value=\"\">不选&nbsp;&nbsp;");
                    }//end of if
                    else
                    {
                        buffer.Append("<input class=\"inputradio\" type=\"radio\" name=\"");
                        buffer.Append(buttonname);
                        buffer.Append("\" value=\"\" checked>不选&nbsp;&nbsp;");
                    }//end of if
                }//end of if
                HttpContext.Current.Response.Write(buffer.ToString());
            }//end of try
            catch (Exception)
            {
                return;
            }//end of catch
            finally
            {
                if (cc != null)
                {
                    cc.closeReader(mytmpset);
                    cc.closeDatabase();
                }//end of if
            }//end of finally
        }//end of func

		/// <summary>
		/// 声明返回页面参数
		/// </summary>
		/// <param name="name">
		/// 变量名
		/// </param>
		/// <returns>
		/// 参数为空，则返回""；否则则返回相应变量的值
		/// </returns>
		public static string PageParam(string name)
		{
			if(HttpContext.Current.Session["PageParam"]==null)
            {
                return "";
            }//end of if
			SortedList sl=(SortedList)HttpContext.Current.Session["PageParam"];
			if(sl==null)
            {
                return "";
            }//end of if
			if(sl[name]==null)
            {
                return "";
            }//end of if
			return sl[name].ToString();
		}//end of func

		/// <summary>
		/// 声明返回页面参数
		/// </summary>
		/// <param name="name">
		/// 变量名
		/// </param>
		/// <returns>
		/// 参数为空，则返回""；否则则返回相应变量的值
		/// </returns>
		public static string PageParam1(string name)
		{
			if(HttpContext.Current.Session["PageParam1"]==null)
            {
                return "";
            }//end of if
			SortedList sl=(SortedList)HttpContext.Current.Session["PageParam1"];
			if(sl==null)
            {
                return "";
            }//end of if
			if(sl[name]==null)
            {
                return "";
            }//end of if
			return sl[name].ToString();
		}//end of func

		/// <summary>
		/// 声明返回页面参数
		/// </summary>
		/// <param name="name">
		/// 变量名
		/// </param>
		/// <returns>
		/// 参数为空，则返回""；否则则返回相应变量的值
		/// </returns>
		public static string PageParam2(string name)
		{
			if(HttpContext.Current.Session["PageParam2"]==null)
            {
                return "";
            }//end of if
			SortedList sl=(SortedList)HttpContext.Current.Session["PageParam2"];
			if(sl==null)
            {
                return "";
            }//end of if
			if(sl[name]==null)
            {
                return "";
            }//end of if
			return sl[name].ToString();
		}//end of func

		/// <summary>
		/// 声明返回页面参数
		/// </summary>
		/// <param name="name">
		/// 变量名
		/// </param>
		/// <returns>
		/// 参数为空，则返回""；否则则返回相应变量的值
		/// </returns>
		public static string PageParam3(string name)
		{
			if(HttpContext.Current.Session["PageParam3"]==null)
            {
                return "";
            }//end of if
			SortedList sl=(SortedList)HttpContext.Current.Session["PageParam3"];
			if(sl==null)
            {
                return "";
            }//end of if
			if(sl[name]==null)
            {
                return "";
            }//end of if
			return sl[name].ToString();
		}//end of func

		/// <summary>
		/// 把动态页面的参数传递到外部
		/// </summary>
		/// <param name="tag">
		/// 区分不同的表示符，用户在一个页面中可以翻多个不同的列表
		/// </param>
		public static void pagenavigatorparam(string tag)
		{
			string ctag = null;
			if(CTool.isEmpty(tag)) {
				tag="";}

			ctag="PageParam"+tag;
			SortedList sl=(SortedList)HttpContext.Current.Session[ctag];
			if(sl==null)
			{
				sl=new SortedList();
				HttpContext.Current.Session[ctag]=sl;
			}//end of if

			int firstopen=CTool.toInt(CTool.nullProcess(HttpContext.Current.Request["FirstOpen"],"0"));
			if(firstopen==1)
			{
				sl.Clear();
				sl["CurrentPage"]=1;
				sl["RowsOfPerPage"]=15;
				sl["MaxPage"]=-1;
				string[] pn=HttpContext.Current.Request.QueryString.AllKeys;
				for(int i=0;i<pn.Length;i++)
				{
					if(!pn[i].Equals("temppara") && !pn[i].Equals("FirstOpen") && !pn[i].Equals("CurrentPage") && !pn[i].Equals("Submit"))
					{
						string value=HttpContext.Current.Request[pn[i]];
						if(!CTool.isEmpty(value))
						{
							sl[pn[i]]=value;
						}//end of if
						else
						{
							sl.Remove(pn[i]);
						}//end of else
						value=null;
					}//end of if
				}//end of for

				pn=HttpContext.Current.Request.Form.AllKeys;
				for(int i=0;i<pn.Length;i++)
				{
					if(!pn[i].Equals("temppara") && !pn[i].Equals("FirstOpen") && !pn[i].Equals("CurrentPage") && !pn[i].Equals("Submit"))
					{
						string value=HttpContext.Current.Request.Form[pn[i]];
						if(!CTool.isEmpty(value))
						{
							sl[pn[i]]=value;
						}//end of if
						else
						{
							sl.Remove(pn[i]);
						}//end of else
						value=null;
					}//end of if
				}//end of for
			}//end of if

			int tag1=CTool.toInt(HttpContext.Current.Request["runtag"]);
			if(tag1==99)
			{
				sl["CurrentPage"]=1;
				sl["RowsOfPerPage"]=15;
				sl["MaxPage"]=-1;
				string[] pn=HttpContext.Current.Request.Form.AllKeys;
				for(int i=0;i<pn.Length;i++)
				{
					if(!pn[i].Equals("temppara") && !pn[i].Equals("FirstOpen") && !pn[i].Equals("CurrentPage") && !pn[i].Equals("Submit"))
					{
						string value=HttpContext.Current.Request.Form[pn[i]];
						if(!CTool.isEmpty(value))
						{
							sl[pn[i]]=value;
						}//end of if
						else
						{
							sl.Remove(pn[i]);
						}//end of else
						value=null;
					}//end of if
				}//end of for
			}//end of if

			//注意，如果存在CurrentPage参数，则表明是上一页或下一页的动作
			string currentpagestr=HttpContext.Current.Request["CurrentPage"];
			if(!CTool.isEmpty(currentpagestr))
			{
				int compage=CTool.toInt(currentpagestr);
				if(compage<=0) {
					compage=1;}
				sl["CurrentPage"]=compage;
			}//end of if
		}//end of func

		/// <summary>
		/// 界面翻页用的函数
		/// </summary>
		/// <param name="tablename">
		/// 表名
		/// </param>
		/// <param name="fieldname">
		/// 字段名
		/// </param>
		/// <param name="conditionname">
		/// 条件
		/// </param>
		/// <param name="orderbyname">
		/// 排序条件
		/// </param>
		/// <param name="startrow">
		/// 起始行数
		/// </param>
		/// <param name="rows">
		/// 每页行数
		/// </param>
		/// <param name="tag">
		/// 区分不同的表示符，用户在一个页面中可以翻多个不同的列表
		/// </param>
		/// <returns>
		/// 失败则返回NULL
		/// </returns>
		public static DataTable dbquery(string tablename,string fieldname,string conditionname,string orderbyname,int startrow,int rows,string tag)
		{
			CommonClass dbc=null;//声明数据库处理实例
			DataSet myreader=null;//声明临时数据读取器
			StringBuilder buffer=new StringBuilder();
			if(tablename==null)
            {
                tablename="";
            }//end of if
			if(fieldname==null)
            {
                fieldname="";
            }//end of if
			if(conditionname==null)
            {
                conditionname="";
            }//end of if
			if(orderbyname==null)
            {
                orderbyname="";
            }//end of if
			if(tag==null)
            {
                tag="";
            }//end of if
			if(CTool.isEmpty(fieldname)) {
				return null;
			}//end of if

			string ctag="PageParam"+tag;	//PageParams是一个集合，不同的内容会用关键字作为各界参数的前缀;
			try
			{
				dbc=new CommonClass();//实例化数据库处理实例
				if(rows<=0)
				{
					myreader=dbc.getDataSet(tablename,fieldname,conditionname, orderbyname,"");
					dbc.closeDatabase();
					dbc=null;
					if(myreader !=null && myreader.Tables.Count>0)
					{
						return myreader.Tables[0];
					}//end of if
					else
					{
						return null;
					}//end of else
				}//end of if
				if(startrow>0)
				{
					myreader=dbc.getDataSetWithRowLimited(tablename,fieldname,conditionname, orderbyname, startrow, rows);
					dbc.closeDatabase();
					dbc=null;
					if(myreader !=null && myreader.Tables.Count>0)
					{
						return myreader.Tables[0];
					}//end of if
					else
					{
						return null;
					}//end of else
				}//end of if

                SortedList parasl = (SortedList)HttpContext.Current.Session[ctag];	//参数列表

				if(parasl==null ||parasl.Count==0)
				{
					if(parasl==null)
                    {
                        parasl = new SortedList();
                    }//end of if
					parasl.Clear();
					parasl["CurrentPage"] = 1;
					parasl["RowsOfPerPage"] = rows;
					parasl["MaxPage"] = -1;
				}//end of if
                else if (HttpContext.Current.Request["CurrentPage"] != null)
				{
                    parasl["CurrentPage"] = Convert.ToInt32(HttpContext.Current.Request["CurrentPage"]);
				}//end of if

				int CurrentPage = Convert.ToInt32(parasl["CurrentPage"]);
				int TempMaxPage = Convert.ToInt32(parasl["MaxPage"]);

				if(CurrentPage<1)
				{
					CurrentPage=1;
				}//end of if
				if(CurrentPage>TempMaxPage)
				{
					CurrentPage=1;
				}//end of if

				startrow=(CurrentPage-1)*rows;

				if(TempMaxPage<0)
				{
					myreader=dbc.getDataSetWithRowLimited(tablename,fieldname,conditionname, orderbyname, startrow,rows);
					int sumrows=dbc.getRecordCount(tablename,conditionname);
					dbc.closeDatabase();
					dbc=null;
					TempMaxPage=(int)Math.Ceiling(sumrows/(double)rows);
					parasl["MaxPage"]=TempMaxPage;
					if(myreader !=null && myreader.Tables.Count>0)
					{
						return myreader.Tables[0];
					}//end of if
					else
					{
						return null;
					}//end of else
				}//end of if
				else
				{
					myreader=dbc.getDataSetWithRowLimited(tablename,fieldname,conditionname, orderbyname, startrow,rows);
					int sumrows=dbc.getRecordCount(tablename,conditionname);
					dbc.closeDatabase();
					if(myreader !=null && myreader.Tables.Count>0)
					{
						return myreader.Tables[0];
					}//end of if
					else
					{
						return null;
					}//end of else
				}//end of if
			}//end of try
			catch(Exception e)
			{
				Trace("dbquery出错信息"+e.Message);
				return null;
			}//end of catch
			finally
			{
				if(dbc!=null)
                {
                    dbc.closeDatabase();
                }//end of if
				dbc=null;
			}//end of finally
		}//end of func


		/// <summary>
		/// 翻页函数
		/// </summary>
		/// <param name="tag">
		/// 标签
		/// </param>
		/// <param name="param">
		/// 添加的附加参数
		/// </param>
		/// <param name="type">
		/// 类型，1是以FORM插入一个列表框和提交按钮的方式实现；2是以URL的连接方式实现。
		/// </param>
		/// <returns>
		/// 失败返回""；
		/// </returns>
		public static string pagenavigator(string tag,string param,int type)
		{
			string ctag = null;
			if(CTool.isEmpty(tag)) {
				tag="";}

			ctag="PageParam"+tag;//声明静态显示集合的关键字
			SortedList parasl=(SortedList)HttpContext.Current.Session[ctag];	//参数列表
			//如果查询参数不存在的话，则返回一个空串
			if(parasl==null)
            {
                return "";
            }//end of if
			int CurrentPage=Convert.ToInt32(parasl["CurrentPage"]);		//当前页
			int TempMaxPage=Convert.ToInt32(parasl["MaxPage"]);	//最大翻页数

			if(TempMaxPage<=1)//如果记录只有一页或没有，则不生成翻页信息
			{
				return "";
			}//end of if
			if(CurrentPage<1)
			{
				CurrentPage=1;
			}//end of if
			if(CurrentPage>TempMaxPage)
			{
				CurrentPage=TempMaxPage;
			}//end of if
			StringBuilder markvalue=new StringBuilder();//声明一个字符串对象

			switch(Convert.ToInt32(type))
			{
				case 1://利用FORM表单实现
				{
					if(CTool.isEmpty(param))
                    {
						markvalue.Append("<form action=\"?\" id=\"pagenavigatorform\" name=\"pagenavigatorform\" method=\"post\">");
					}//end of if
					else
					{
						markvalue.Append("<form action=\"?"+param+"\" id=\"pagenavigatorform\" name=\"pagenavigatorform\" method=\"post\">");
					}//end of if
					markvalue.Append("<input type=\"hidden\" name=\"runtag\" value=\"100\">");
					markvalue.Append("<table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">");
					markvalue.Append("<tr><td height=\"5\"> </td></tr><tr><td height=\"10\" align=\"center\" valign=\"middle\">");
					markvalue.Append("<input type=\"hidden\" name=\"CurrentPage\" value=\""+CurrentPage+"\">");	//把CurrentPage参数放入FORM
                    markvalue.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" width=\"286\" align=\"center\">");
					markvalue.Append("<tr>");
					markvalue.Append("<td nowrap valign=\"bottom\" style=\"font-size: 11pt\">页号:"+CurrentPage+"/"+TempMaxPage+"&nbsp;</td>");
					if(CurrentPage!=1)
					{
                        markvalue.Append("<td><input class=\"inputsubmit\" type=\"button\" name=\"b1\" value=\"首页\" onclick=\"return returnpage(1)\"></td>");
                        markvalue.Append("<td><input class=\"inputsubmit\" type=\"button\" name=\"b1\" value=\"上一页\" onclick=\"return returnpage(" + (CurrentPage - 1) + ")\"></td>");
					}//end of if
					else
					{
                        markvalue.Append("<td><input class=\"inputsubmit\" type=\"button\" name=\"b1\" value=\"首页\" disabled=\"true\"></td>");
                        markvalue.Append("<td><input class=\"inputsubmit\" type=\"button\" name=\"b1\" value=\"上一页\" disabled=\"true\"></td>");
					}//end of if
					if(CurrentPage!=TempMaxPage)
					{
                        markvalue.Append("<td><input class=\"inputsubmit\" type=\"button\" name=\"b1\" value=\"下一页\" onclick=\"return returnpage(" + (CurrentPage + 1) + ")\"></td>");
                        markvalue.Append("<td><input class=\"inputsubmit\" type=\"button\" name=\"b1\" value=\"末页\" onclick=\"return returnpage(" + TempMaxPage + ")\"></td>");
					}//end of if
					else
					{
                        markvalue.Append("<td><input class=\"inputsubmit\" type=\"button\" name=\"b1\" value=\"下一页\" disabled=\"true\"></td>");
                        markvalue.Append("<td><input class=\"inputsubmit\" type=\"button\" name=\"b1\" value=\"末页\" disabled=\"true\"></td>");
					}//end of if
					if(TempMaxPage>1)//如果只有一页，则不提供替换本页的提交按钮
					{
						markvalue.Append("<td nowrap class=\"displayhead\">");
						markvalue.Append("<input style=\"font-size: 12pt\" type=\"text\" name=\"CurrentPage1\" size=\"3\">");
						markvalue.Append("<input class=\"inputsubmit\" type=\"button\" name=\"gotopage_go\" value=\"跳转\" onclick=\"return returnpage(pagenavigatorform.CurrentPage1.value)\"></td>");
					}//end of if
					markvalue.Append("</tr></table></td></tr></table></form>");
					break;
				}//end of case
				case 2://利用URL字符串实现
				{
					string tempurl=null;
					markvalue.Append("<span style=\"PADDING-LEFT: 18px; FONT-SIZE:10pt; WORD-SPACING: 4px\">");
					if(CTool.isEmpty(param))
					{
						tempurl="?runtag=100";
					}//end of if
					else
					{
						tempurl="?runtag=100&"+param;
					}//end of if
					if(CurrentPage!=1)
					{
						markvalue.Append("<a href=\""+tempurl+"&CurrentPage=1\">[首页]</a>&nbsp;");
						markvalue.Append("<a href=\""+tempurl+"&CurrentPage="+(CurrentPage-1)+"\">[上一页]</a>&nbsp;");
					}//end of if
					else
					{
						markvalue.Append("[首页]&nbsp;");
						markvalue.Append("[上一页]&nbsp;");
					}//end of if
					if(CurrentPage!=TempMaxPage)
					{
						markvalue.Append("<a href=\""+tempurl+"&CurrentPage="+(CurrentPage+1)+"\">[下一页]</a>&nbsp;");
						markvalue.Append("<a href=\""+tempurl+"&CurrentPage="+(TempMaxPage)+"\">[末页]</a>");
					}//end of if
					else
					{
						markvalue.Append("[下一页]&nbsp;");
						markvalue.Append("[末页]");
					}//end of if
					markvalue.Append("</span>");
					break;
				}//end of case
				default:
				{
					break;
				}//end of default
			}//end of switch

			return markvalue.ToString();
		}//end of func

        /// <summary>
        /// 生成一个由固定选项构成的列表框
        /// </summary>
        /// <param name="formname">列表框名</param>
        /// <param name="value">选项值，用;;分隔</param>
        /// <param name="displayvalue">选项显示文本，用;;分隔</param>
        /// <param name="defaultvalue">默认值</param>
        /// <param name="multiselect">列表框的size属性</param>
        /// <param name="other">附加属性串</param>
        /// <returns></returns>
        public static string htmlselect(string formname, string value, string displayvalue, string defaultvalue, int multiselect, string other)
        {
            StringBuilder buffer = new StringBuilder();
            StringBuilder options = new StringBuilder();
            string[] values = CTool.splitString(value, ";;");
            string[] displayvalues = CTool.splitString(displayvalue, ";;");
            buffer.Append("<SELECT ");
            if (!CTool.isEmpty(formname))
            {
                buffer.Append("id=").Append(formname).Append(" name=").Append(formname);
            }//end of if
            buffer.Append(" size=");
            buffer.Append(multiselect);
            buffer.Append(" ");
            if (!CTool.isEmpty(other))
            {
                buffer.Append(other);
            }//end of if
            buffer.Append(">");
            if (CTool.isEmpty(defaultvalue))
            {
                defaultvalue = "";
            }//end of if
            for (int i = 0; i < values.Length; i++)
            {
                if (defaultvalue.Equals(values[i]))
                {
                    options.Append("<OPTION  value='" + values[i] + "' selected >" + displayvalues[i] + "</OPTION>");
                }//end of if
                else
                {
                    options.Append("<OPTION  value='" + values[i] + "' >" + displayvalues[i] + "</OPTION>");
                }//end of else
            }//end of for
            buffer.Append(options.Append("</SELECT>").ToString());
            return buffer.ToString();
        }//end of func

		/// <summary>
		/// 系统标签之间的交流函数
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
        public static string Request(string str)
        {
            if (HttpContext.Current.Request[str] == null && HttpContext.Current.Request.Form[str] == null)
            { return ""; }
            if (HttpContext.Current.Request.Form[str] != null)
            {
                string tempstring = HttpContext.Current.Request.Form[str].ToString();
                return tempstring;
            }//end of if
            else
            {
                string tempstring = HttpContext.Current.Request[str].ToString();
                return tempstring;
            }//end of else
        }//end of func

		/// <summary>
		/// 系统标签之间的交流函数
		/// </summary>
		/// <param name="str">
		/// 变量名
		/// </param>
		/// <param name="defaultvalue">
		/// 变量名为空时返回的变量默认值
		/// </param>
		/// <returns>
		/// 如果变量名为空，则返回adefaultvalue
		/// </returns>
        public static string Request(string str,string defaultvalue)
        {
			if(HttpContext.Current.Request[str]==null && HttpContext.Current.Request.Form[str]==null)
            { return defaultvalue; }
            if (HttpContext.Current.Request.Form[str] != null)
            {
                string tempstring = HttpContext.Current.Request.Form[str].ToString();
                return tempstring;
            }//end of if
            else
            {
                string tempstring = HttpContext.Current.Request[str].ToString();
                return tempstring;
            }//end of else
		}//end of func

		/// <summary>
		/// 系统标签之间的交流函数
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
        public static int RequestInt(string str)
        {
            if (HttpContext.Current.Request[str] == null && HttpContext.Current.Request.Form[str]==null)
            { return -100000000; }
            if (HttpContext.Current.Request.Form[str] != null)
            {
                string tempstring = HttpContext.Current.Request.Form[str].ToString();
                return Convert.ToInt32(tempstring);
            }//end of if
            else
            {
                string tempstring = HttpContext.Current.Request[str].ToString();
                return Convert.ToInt32(tempstring);
            }//end of else
        }//end of func

		/// <summary>
		/// 系统标签之间的交流函数
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
        public static int RequestInt(string str, int defaultvalue)
        {
            if (HttpContext.Current.Request[str] == null && HttpContext.Current.Request.Form[str] == null)
            { return defaultvalue; }
            if (HttpContext.Current.Request.Form[str] != null)
            {
                string tempstring = HttpContext.Current.Request.Form[str].ToString();
                return Convert.ToInt32(tempstring);
            }//end of if
            else
            {
                string tempstring = HttpContext.Current.Request[str].ToString();
                return Convert.ToInt32(tempstring);
            }//end of else
        }//end of func

		/// <summary>
		/// 系统标签之间的交流函数
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
        public static string Session(string str)
        {
            if (HttpContext.Current.Session[str] == null)
            { return ""; }
            string tempstring = HttpContext.Current.Session[str].ToString();
            return tempstring;
        }//end of func

		/// <summary>
		/// 系统标签之间的交流函数
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
        public static string Session(string str, string defaultvalue)
        {
            if (HttpContext.Current.Session[str] == null)
            { return defaultvalue; }
            string tempstring = HttpContext.Current.Session[str].ToString();
            return tempstring;
        }//end of func

		/// <summary>
		/// 系统标签之间的交流函数
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
        public static int SessionInt(string str, int defaultvalue)
        {
            if (HttpContext.Current.Session[str] == null)
            { return defaultvalue; }
            string tempstring = HttpContext.Current.Session[str].ToString();
            return Convert.ToInt32(tempstring);
        }//end of func

        /// <summary>
		/// 显示账面中的图片
        /// </summary>
        /// <param name="pictureid">
		/// 图片编号
        /// </param>
        /// <param name="width">
		/// 图片宽度
        /// </param>
        /// <param name="height">
		/// 图片高度
        /// </param>
        /// <param name="onclick">
		/// onclick的行动串（类似于JavaScript中的动作，如“window.open('www.google.com');"“）
        /// </param>
        /// <param name="href">
		/// 链接串，如果为"",则忽略此项<br>
		/// 只要此参数不为空，则表示使用链接
        /// </param>
        /// <param name="target">
		/// 链接字符串的target项
        /// </param>
        /// <param name="alt">
		/// 说明字符串，如果为空则忽略此参数，若为非空字符串，则使用之
        /// </param>
        /// <param name="id">
		/// 同名变量
        /// </param>
        /// <param name="border">
		/// 同名变量
        /// </param>
        /// <param name="classname">
		/// 同名变量
        /// </param>
        /// <param name="style">
		/// 同名变量
        /// </param>
        /// <param name="title">
		/// 同名变量
        /// </param>
        /// <param name="usemap">
		/// 同名变量
        /// </param>
        /// <param name="align">
		/// 同名变量
        /// </param>
        /// <param name="hspace">
		/// 同名变量
        /// </param>
        /// <param name="vspace">
		/// 同名变量
        /// </param>
        /// <param name="onmouseover">
		/// 同名变量
        /// </param>
        /// <param name="onmouseout">
		/// 同名变量
        /// </param>
        /// <param name="otherinfo">
		/// 附加字符串，剩余的内容将附加在最后
        /// </param>
        /// <returns>
		/// 成功则返回字符串，否则则返回""
        /// </returns>
        public static string sysimg(int pictureid, string width, string height, string onclick, string href, string target, string alt, string id, string border, string classname, string style, string title, string usemap, string align, string hspace, string vspace, string onmouseover, string onmouseout, string otherinfo)
        {
            bool admintag = false; ;//对于普通用户不用显示编号参数
            string loginname = (string)HttpContext.Current.Session["UserLoginName"];
            if (loginname != null && loginname.Equals("admin"))
            {
                admintag = true;
            }//end of if

            StringBuilder buffer = new StringBuilder();
            try
            {
                //取图片的属性值
                DataRow dr = CCF.getRecord("site_syspicture", "*", "used=1 and id=" + pictureid, "", "");
                if (dr == null)
                {
                    return "";
                }//end of if
                string imageurl=(HttpContext.Current.Request.ApplicationPath.Equals("/") ? "" : HttpContext.Current.Request.ApplicationPath) + "/" + dbValue(dr["filepath"]) + "/" + dbValue(dr["filename"]);

				if(!imageurl.StartsWith("/")) {
					imageurl="/"+imageurl;
				}

                string comhref = null;//声明并初始化图片的链接
                string comtarget = null;//声明并初始化图片的链接
                bool havelink = false;//声明并初始化图片是否有链接
                if (href != null)
                {
                    if (href.Length == 0)
                    {
                        if (!CTool.isEmpty(dbValue(dr["href"])))
                        {
                            havelink = true;
                            comhref = dbValue(dr["href"]);
                        }//end of if
                    }//end of if
                    else
                    {
                        havelink = true;
                        comhref = href;
                    }//end of if
                }//end of if
                if (havelink)
                {
                    if (target != null)
                    {
                        if (target.Length == 0)
                        {
                            if (!CTool.isEmpty(dbValue(dr["target"])))
                            {
                                comtarget = dbValue(dr["target"]);
                            }//end of if
                        }//end of if
                        else
                        {
                            comtarget = target;
                        }//end of if
                    }//end of if
                    buffer.Append("<a href=\"").Append(comhref).Append("\" ");
                    if (!CTool.isEmpty(comtarget))
                    {
                        buffer.Append("target=\"").Append(comtarget).Append("\"");
                    }//end of if
                    buffer.Append(">");
                }//end of if
                buffer.Append("<img src=\"").Append(imageurl);//写入图片文件名
                buffer.Append("\" ");
                //图片的替换文本
                if (alt == null)
                {
                    if (admintag)
                    {
                        buffer.Append("alt=\"").Append(":").Append(pictureid).Append("\" ");
                    }//end of if
                }//end of if
                else if (CTool.isEmpty(alt.Trim()))
                {
                    if (!CTool.isEmpty(dbValue(dr["alt"])))
                    {
                        buffer.Append("alt=\"").Append(dbValue(dr["alt"]));
                        if (admintag)
                        {
                            buffer.Append(":").Append(pictureid);
                        }//end of if
                        buffer.Append("\" ");
                    }//end of if
                }//end of if
                else
                {
                    buffer.Append("alt=\"").Append(alt);
                    if (admintag)
                    {
                        buffer.Append(":").Append(pictureid);
                    }//end of if
                    buffer.Append("\" ");
                }//end of if
                if (!CTool.isEmpty(id))
                {
                    buffer.Append("id=\"").Append(id).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(border))
                {
                    buffer.Append("border=\"").Append(border).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(classname))
                {
                    buffer.Append("class=\"").Append(classname).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(height))
                {
                    buffer.Append("height=\"").Append(height).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(width))
                {
                    buffer.Append("width=\"").Append(width).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(style))
                {
                    buffer.Append("style=\"").Append(style).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(title))
                {
                    buffer.Append("title=\"").Append(title).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(usemap))
                {
                    buffer.Append("usemap=\"").Append(usemap).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(hspace))
                {
                    buffer.Append("hspace=\"").Append(hspace).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(vspace))
                {
                    buffer.Append("vspace=\"").Append(vspace).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(onclick))
                {
                    buffer.Append("onclick=\"").Append(onclick).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(onmouseover))
                {
                    buffer.Append("onmouseover=\"").Append(onmouseover).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(onmouseout))
                {
                    buffer.Append("onmouseout=\"").Append(onmouseout).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(otherinfo))
                {
                    buffer.Append(otherinfo);
                }//end of if
                buffer.Append(">");
                if (havelink)
                {
                    buffer.Append("</a>");
                }//end of if
                return buffer.ToString();
            }//end of try
            catch (Exception e)
            {
                Trace(e.Message.ToString());
            }//end of catch
            return "";
        }//end of func

        /// <summary>
        /// 返回应用图片的字符串
        /// </summary>
        /// <param name="pictureid">
        /// 图片编号
        /// </param>
        /// <param name="width">
        /// 图片宽度
        /// </param>
        /// <param name="height">
        /// 图片高度
        /// </param>
        /// <param name="onclick">
        /// onclick的行动串（类似于JavaScript中的动作，如“window.open('www.google.com');"“）
        /// </param>
        /// <param name="href">
        /// 链接串，如果为"",则忽略此项<br>
        /// 只要此参数不为空，则表示使用链接
        /// </param>
        /// <param name="target">
        /// 链接字符串的target项
        /// </param>
        /// <param name="alt">
        /// 说明字符串，如果为空则忽略此参数，若为非空字符串，则使用之
        /// </param>
        /// <param name="id">
        /// 同名变量
        /// </param>
        /// <param name="border">
        /// 同名变量
        /// </param>
        /// <param name="classname">
        /// 同名变量
        /// </param>
        /// <param name="style">
        /// 同名变量
        /// </param>
        /// <param name="title">
        /// 同名变量
        /// </param>
        /// <param name="usemap">
        /// 同名变量
        /// </param>
        /// <param name="align">
        /// 同名变量
        /// </param>
        /// <param name="hspace">
        /// 同名变量
        /// </param>
        /// <param name="vspace">
        /// 同名变量
        /// </param>
        /// <param name="onmouseover">
        /// 同名变量
        /// </param>
        /// <param name="onmouseout">
        /// 同名变量
        /// </param>
        /// <param name="otherinfo">
        /// 附加字符串，剩余的内容将附加在最后
        /// </param>
        /// <returns>
        /// 成功则返回字符串，否则则返回""
        /// </returns>
        public static string appimg(int pictureid, string width, string height, string onclick, string href, string target, string alt, string id, string border, string classname, string style, string title, string usemap, string align, string hspace, string vspace, string onmouseover, string onmouseout, string otherinfo,bool view)
        {
            bool admintag = false; ;//对于普通用户不用显示编号参数
            string loginname = (string)HttpContext.Current.Session["UserLoginName"];
            if (loginname != null && loginname.Equals("admin"))
            {
                admintag = true;
            }//end of if

            StringBuilder buffer = new StringBuilder();
            try
            {
                string imageurl=null;
                //取图片的属性值
                DataRow dr = CCF.getRecord("site_apppicture", "*", "used=1 and id=" + pictureid, "", "");
                if (dr == null)
                {
                    return "";
                }//end of if

                if (view)
                {
                    string oriimagepath = (HttpContext.Current.Request.ApplicationPath.Equals("/") ? "" : HttpContext.Current.Request.ApplicationPath) + "/" + dbValue(dr["filepath"]) + "/" + dbValue(dr["filename"]);
                    string tempfilepath=FileTool.getFilePath(oriimagepath);
                    string shortfilename=FileTool.getFileBaseName(oriimagepath);
                    string ssoriimage=tempfilepath+ "/s_" +shortfilename+".jpg";
                    if(!FileTool.fileExist(ssoriimage))
                    {
                        CTool.saveImageAsJpg(oriimagepath, ssoriimage, 150, 150);
                    }//end of if

                    imageurl = (HttpContext.Current.Request.ApplicationPath.Equals("/") ? "" : HttpContext.Current.Request.ApplicationPath) + "/" + dbValue(dr["filepath"]) + "/s_" + shortfilename + ".jpg";
                }//end of if
                else
                {
                    imageurl = (HttpContext.Current.Request.ApplicationPath.Equals("/") ? "" : HttpContext.Current.Request.ApplicationPath) + "/" + dbValue(dr["filepath"]) + "/" + dbValue(dr["filename"]);
                }//end of else

				if(!imageurl.StartsWith("/")) {
					imageurl="/"+imageurl;
				}//end of if


                string comhref = null;//声明并初始化图片的链接
                string comtarget = null;//声明并初始化图片的链接
                bool havelink = false;//声明并初始化图片是否有链接
                if (href != null)
                {
                    if (href.Length == 0)
                    {
                        if (!CTool.isEmpty(dbValue(dr["href"])))
                        {
                            havelink = true;
                            comhref = dbValue(dr["href"]);
                        }//end of if
                    }//end of if
                    else
                    {
                        havelink = true;
                        comhref = href;
                    }//end of if
                }//end of if
                if (havelink)
                {
                    if (target != null)
                    {
                        if (target.Length == 0)
                        {
                            if (!CTool.isEmpty(dbValue(dr["target"])))
                            {
                                comtarget = dbValue(dr["target"]);
                            }//end of if
                        }//end of if
                        else
                        {
                            comtarget = target;
                        }//end of if
                    }//end of if
                    buffer.Append("<a href=\"").Append(comhref).Append("\" ");
                    if (!CTool.isEmpty(comtarget))
                    {
                        buffer.Append("target=\"").Append(comtarget).Append("\"");
                    }//end of if
                    buffer.Append(">");
                }//end of if
                buffer.Append("<img src=\"").Append(imageurl);//写入图片文件名
                buffer.Append("\" ");
                //图片的替换文本
                if (alt == null)
                {
                    if (admintag)
                    {
                        buffer.Append("alt=\"").Append("(a):").Append(pictureid).Append("\" ");
                    }//end of if
                }//end of if
                else if (CTool.isEmpty(alt.Trim()))
                {
                    if (!CTool.isEmpty(dbValue(dr["alt"])))
                    {
                        buffer.Append("alt=\"").Append(dbValue(dr["alt"]));
                        if (admintag)
                        {
                            buffer.Append(":").Append(pictureid);
                        }//end of if
                        buffer.Append("\" ");
                    }//end of if
                }//end of if
                else
                {
                    buffer.Append("alt=\"").Append(alt);
                    if (admintag)
                    {
                        buffer.Append(":").Append(pictureid);
                    }//end of if
                    buffer.Append("\" ");
                }//end of if
                if (!CTool.isEmpty(id))
                {
                    buffer.Append("id=\"").Append(id).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(border))
                {
                    buffer.Append("border=\"").Append(border).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(classname))
                {
                    buffer.Append("class=\"").Append(classname).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(height))
                {
                    buffer.Append("height=\"").Append(height).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(width))
                {
                    buffer.Append("width=\"").Append(width).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(style))
                {
                    buffer.Append("style=\"").Append(style).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(title))
                {
                    buffer.Append("title=\"").Append(title).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(usemap))
                {
                    buffer.Append("usemap=\"").Append(usemap).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(hspace))
                {
                    buffer.Append("hspace=\"").Append(hspace).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(vspace))
                {
                    buffer.Append("vspace=\"").Append(vspace).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(onclick))
                {
                    buffer.Append("onclick=\"").Append(onclick).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(onmouseover))
                {
                    buffer.Append("onmouseover=\"").Append(onmouseover).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(onmouseout))
                {
                    buffer.Append("onmouseout=\"").Append(onmouseout).Append("\" ");
                }//end of if
                if (!CTool.isEmpty(otherinfo))
                {
                    buffer.Append(otherinfo);
                }//end of if
                buffer.Append(">");
                if (havelink)
                {
                    buffer.Append("</a>");
                }//end of if
                return buffer.ToString();
            }//end of try
            catch (Exception)
            {
            }//end of catch
            return "";
        }//end of func

        public static string singlelink(int linkid, string href, string target, string title,int displaylength, string id, string classname, string style, string onclick, string onmouseover)
        {
            bool admintag = false; ;//对于普通用户不用显示编号参数
            try
            {
                DataRow dr = CCF.getRecord("site_singlelink", "*", "id=" + linkid, "", "");
                if (dr == null)
                {
                    return "";
                }//end of if
                if (displaylength <= 0)
                {
                    displaylength = CTool.toInt(dbValue(dr["displaylength"]));
                }//end of if

                StringBuilder buffer = new StringBuilder();
                string comhref = null;//声明并初始化图片的链接
                string comtarget = null;//声明并初始化图片的链接
                bool havelink = false;//声明并初始化图片是否有链接
                if (href != null)
                {
                    if (href.Length == 0)
                    {
                        if (!CTool.isEmpty(dbValue(dr["href"])))
                        {
                            havelink = true;
                            comhref = dbValue(dr["href"]);
                        }//end of if
                    }//end of if
                    else
                    {
                        havelink = true;
                        comhref = href;
                    }//end of if
                }//end of if
                if (havelink)
                {
                    if (target != null)
                    {
                        if (target.Length == 0)
                        {
                            if (!CTool.isEmpty(dbValue(dr["target"])))
                            {
                                havelink = true;
                                comtarget = dbValue(dr["target"]);
                            }//end of if
                        }//end of if
                        else
                        {
                            havelink = true;
                            comtarget = target;
                        }//end of if
                    }//end of if
                    buffer.Append("<a href=\""); buffer.Append(comhref); buffer.Append("\" ");
                    if (!CTool.isEmpty(comtarget))
                    {
                        buffer.Append("target=\""); buffer.Append(comtarget); buffer.Append("\" ");
                    }//end of if
                    //图片的替换文本
                    if (title == null)
                    {
                        if (admintag)
                        {
                            buffer.Append("title=\"");
                            buffer.Append(":");
                            buffer.Append(linkid);
                            buffer.Append("\" ");
                        }//end of if
                    }//end of if
                    else if (CTool.isEmpty(title.Trim()))
                    {
                        if (!CTool.isEmpty(dbValue(dr["title"])))
                        {
                            buffer.Append("title=\"");
                            buffer.Append(dbValue(dr["title"]));
                            if (admintag)
                            {
                                buffer.Append(":");
                                buffer.Append(linkid);
                            }//end of if
                            buffer.Append("\" ");
                        }//end of if
                    }//end of if
                    else
                    {
                        buffer.Append("title=\"");
                        buffer.Append(title);
                        if (admintag)
                        {
                            buffer.Append(":");
                            buffer.Append(linkid);
                        }//end of if
                        buffer.Append("\" ");
                    }//end of if
                    if (!CTool.isEmpty(id))
                    {
                        buffer.Append("id=\"");
                        buffer.Append(id);
                        buffer.Append("\" ");
                    }//end of if
                    if (!CTool.isEmpty(classname))
                    {
                        buffer.Append("class=\"");
                        buffer.Append(classname);
                        buffer.Append("\" ");
                    }//end of if
                    if (!CTool.isEmpty(style))
                    {
                        buffer.Append("style=\"");
                        buffer.Append(style);
                        buffer.Append("\" ");
                    }//end of if
                    else if (style != null && style.Length == 0)
                    {
                        buffer.Append("style=\"");
                        string temp= dbValue(dr["style"]);
                        if(temp==null)
                        {
                            temp = "";
                        }//end of if
                        buffer.Append(temp);
                        buffer.Append("\" ");
                    }//end of if
                    if (!CTool.isEmpty(onclick))
                    {
                        buffer.Append("onclick=\"");
                        buffer.Append(onclick);
                        buffer.Append("\" ");
                    }//end of if
                    if (!CTool.isEmpty(onmouseover))
                    {
                        buffer.Append("onmouseover=\"");
                        buffer.Append(onmouseover);
                        buffer.Append("\" ");
                    }//end of if
                    buffer.Append(">");
                    string temptext=dbValue(dr["title"]);
                    if(displaylength>0)
                    {
                        temptext=CTool.getSubString(temptext,0,displaylength,"");
                    }//end of if
                    buffer.Append(temptext);
                    buffer.Append("</a>");
                }//end of if
                else
                {
                    string temptext=dbValue(dr["title"]);
                    if(displaylength>0)
                    {
                        temptext=CTool.getSubString(temptext,0,displaylength,"");
                    }//end of if
                    buffer.Append(temptext);
                }//end of if
                return buffer.ToString();
            }//end of try
            catch (Exception)
            {
            }//end of catch
            return "";
        }//end of func

        public static string dbValue(object o)
        {
            if (o == null)
            {
                return "";
            }//end of if
            else
            {
                return o.ToString();
            }//end of else
        }//end of func

        public static string dbValue(object o, string defaultvalue)
        {
            if (o == null)
            {
                return defaultvalue;
            }//end of if
            else
            {
                return o.ToString();
            }//end of else
        }//end of func

        public static int dbValueInt(object o)
        {
            if (o == null)
            {
                return int.MinValue;
            }//end of if
            else
            {
                return CTool.toInt(o.ToString());
            }//end of else
        }//end of func

        public static int dbValueInt(object o, int defaultvalue)
        {
            if (o == null)
            {
                return defaultvalue;
            }//end of if
            else
            {
                return CTool.toInt(o.ToString());
            }//end of else
        }//end of func

        public static DateTime dbValueDate(object o)
        {
            if (o == null)
            {
                return CTool.DateNull;
            }//end of if
            else
            {
                return Convert.ToDateTime(o);
            }//end of else
        }//end of func

        public static DateTime dbValueDate(object o,string defaultvalue)
        {
            if (o == null)
            {
                return CTool.stringToDate(defaultvalue);
            }//end of if
            else
            {
                return Convert.ToDateTime(o);
            }//end of else
        }//end of func

        public static string getUrlQueryString()
        {
            NameValueCollection nvc = HttpContext.Current.Request.QueryString;
            StringBuilder buffer = new StringBuilder();
            for (int i = 0; i < nvc.Count; i++)
            {
                if (i != 0)
                {
                    buffer.Append("&");
                }//end of if
                buffer.Append(nvc.Keys[i]).Append("=").Append(nvc[i]);
            }//end of for
            return buffer.ToString();
        }//end of func

        public static string TableHeader(int height,string str)
        {
            if (height <= 0)
            {
                height = 22;
            }//end of if
            if (CTool.isEmpty(str))
            {
                return "";
            }//end of if
            string[] paravalues = CTool.splitString(str, ";;");
            StringBuilder buffer = new StringBuilder();
            buffer.Append("<tr>");
            for (int i = 0; i < paravalues.Length; i++)
            {
                if (i == 0)
                {
                    buffer.Append("<th nowrap height=\"" + height + "\" class=\"listth\">").Append(paravalues[i]).Append("</th>");
                }//end of if
                else
                {
                    buffer.Append("<th nowrap class=\"listth\">").Append(paravalues[i]).Append("</th>");
                }//end of if
            }//end of for
            buffer.Append("</tr>");
            return buffer.ToString();
        }//end of func
	}//end of class
}//end of namespace
