-- Com 所读写的表和字段（MySQL / MariaDB，InnoDB 以支持 tableProcessBat 的事务）

-- 字典
CREATE TABLE system_diction (id INT PRIMARY KEY, dictname VARCHAR(100));
-- 年级、班级、课程
CREATE TABLE mis_e_grade (id INT PRIMARY KEY, gradename VARCHAR(100));
CREATE TABLE mis_e_class (id INT PRIMARY KEY, name VARCHAR(100));
CREATE TABLE mis_e_subject (id INT PRIMARY KEY, subjectname VARCHAR(100));
-- 用户：usertype 9502001 教师，9502002 学生
CREATE TABLE system_userinfo (pid INT PRIMARY KEY, usertype INT, name VARCHAR(100));
CREATE TABLE mis_t_baseinfo (pid INT PRIMARY KEY, name VARCHAR(100));
CREATE TABLE mis_s_baseinfo (pid INT PRIMARY KEY, name VARCHAR(100));
CREATE TABLE system_userpassword (id INT PRIMARY KEY, loginname VARCHAR(50), password VARCHAR(50), used INT NOT NULL DEFAULT 1);
-- 角色和功能权限：touserinfo 0 公共，1 不限本人，2 仅限本人
CREATE TABLE system_role (id INT PRIMARY KEY, used INT NOT NULL DEFAULT 1);
CREATE TABLE system_userrole (roleid INT, userid INT);
CREATE TABLE system_function (id INT PRIMARY KEY, touserinfo INT NOT NULL DEFAULT 0, used INT NOT NULL DEFAULT 1);
CREATE TABLE system_rolefunct (roleid INT, functid INT, touserinfo INT NOT NULL DEFAULT 1);
CREATE TABLE system_userfunct (pid INT, functid INT, touserinfo INT NOT NULL DEFAULT 0);
-- 系统公共路径：pathtype 5024051 网盘
CREATE TABLE system_mainpath (id INT PRIMARY KEY, path VARCHAR(255), pathtype INT, state INT);
CREATE TABLE site_per_netdisk (pid INT PRIMARY KEY, pathid INT);
-- 图片、链接、访问计数
CREATE TABLE site_syspicture (id INT PRIMARY KEY, filepath VARCHAR(255), filename VARCHAR(255), used INT NOT NULL DEFAULT 1, href VARCHAR(255), target VARCHAR(50), alt VARCHAR(255));
CREATE TABLE site_apppicture (id INT PRIMARY KEY, filepath VARCHAR(255), filename VARCHAR(255), used INT NOT NULL DEFAULT 1, href VARCHAR(255), target VARCHAR(50), alt VARCHAR(255));
CREATE TABLE site_singlelink (id INT PRIMARY KEY, href VARCHAR(255), target VARCHAR(50), title VARCHAR(255), displaylength INT NOT NULL DEFAULT 0, style VARCHAR(255));
CREATE TABLE site_visitcounter (id INT PRIMARY KEY, counter INT NOT NULL DEFAULT 0);
