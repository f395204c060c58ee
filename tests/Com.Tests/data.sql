-- 测试数据，tests/run 在 schema.sql 之后载入
INSERT INTO system_diction VALUES (1,'男'),(2,'女'),(3,'汉族'),(4,'回族'),(5,'满族');
INSERT INTO mis_e_grade VALUES (1,'一年级'),(2,'二年级');
INSERT INTO mis_e_class VALUES (1,'一(1)班'),(2,'二(1)班');
INSERT INTO mis_e_subject VALUES (1,'语文');
INSERT INTO system_userinfo VALUES (2,9502001,'wang帐号'),(3,9502002,'li帐号'),(4,9502999,'家长');
INSERT INTO mis_t_baseinfo VALUES (2,'王老师');
INSERT INTO mis_s_baseinfo VALUES (3,'李同学');
INSERT INTO system_userpassword VALUES (10000,'admin','admin',1),(2,'wang','123',1),(3,'li','456',1),(5,'old','789',0),(6,'guest','000',1);
INSERT INTO system_role VALUES (1,1),(2,0);
INSERT INTO system_userrole VALUES (1,2),(2,3);
INSERT INTO system_function VALUES (100,0,1),(101,1,1),(102,1,1),(103,1,1),(104,1,1);
INSERT INTO system_rolefunct VALUES (1,101,1),(1,102,2),(2,101,1);
INSERT INTO system_userfunct VALUES (3,103,0),(3,104,1);
INSERT INTO system_mainpath VALUES (1,'/tmp/lanletia/main',1,1),(2,'/tmp/lanletia/netdisk',5024051,1);
INSERT INTO site_syspicture VALUES (1,'images','logo.png',1,'http://school/','_blank','校徽'),(2,'images','old.png',0,NULL,NULL,NULL);
INSERT INTO site_singlelink VALUES (1,'http://school/news','_blank','学校新闻标题',4,'color:red');
-- 只能开5个连接的用户：建50个连接的连接池时第6个连接被拒绝
CREATE USER 'few'@'127.0.0.1' IDENTIFIED BY 'few' WITH MAX_USER_CONNECTIONS 5;
GRANT SELECT ON lanletia.* TO 'few'@'127.0.0.1';
