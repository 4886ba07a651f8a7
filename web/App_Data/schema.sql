-- 站点数据库 (SQLite)：表结构与新站点所需的初始数据
PRAGMA journal_mode=WAL;

CREATE TABLE app (name TEXT PRIMARY KEY, value TEXT NOT NULL DEFAULT '');
CREATE TABLE admin (id INTEGER PRIMARY KEY AUTOINCREMENT, username TEXT NOT NULL, pwd TEXT NOT NULL);
CREATE TABLE userlist (id INTEGER PRIMARY KEY AUTOINCREMENT, username TEXT NOT NULL, pwd TEXT NOT NULL, sex TEXT, email TEXT,
  companyName TEXT, companyCon TEXT, address TEXT, fax TEXT, website TEXT, tel TEXT, shouji TEXT,
  addtime DATETIME DEFAULT (datetime('now','localtime')));
CREATE TABLE N_class (id INTEGER PRIMARY KEY AUTOINCREMENT, className_c TEXT NOT NULL, parentID INTEGER NOT NULL DEFAULT 0);
CREATE TABLE p_class (id INTEGER PRIMARY KEY AUTOINCREMENT, className_c TEXT NOT NULL, parentID INTEGER NOT NULL DEFAULT 0);
CREATE TABLE d_class (id INTEGER PRIMARY KEY AUTOINCREMENT, className_c TEXT NOT NULL, parentID INTEGER NOT NULL DEFAULT 0);
CREATE TABLE News (id INTEGER PRIMARY KEY AUTOINCREMENT, title_c TEXT, content_c TEXT, addname TEXT,
  addtime DATETIME DEFAULT (datetime('now','localtime')), class1 INTEGER DEFAULT 0, class2 INTEGER DEFAULT 0, hit INTEGER DEFAULT 0);
CREATE TABLE procduct (id INTEGER PRIMARY KEY AUTOINCREMENT, bh TEXT, mc_c TEXT, gg_c TEXT, dw_c TEXT, bz_c TEXT, content_c TEXT,
  p_check INTEGER DEFAULT 0, p_index INTEGER DEFAULT 0, p_new INTEGER DEFAULT 0, image TEXT, class1 INTEGER DEFAULT 0,
  class2 INTEGER DEFAULT 0, addtime DATETIME DEFAULT (datetime('now','localtime')));
CREATE TABLE Download (id INTEGER PRIMARY KEY AUTOINCREMENT, name_c TEXT, lenth TEXT, pt TEXT, url TEXT, content_c TEXT,
  addtime DATETIME DEFAULT (datetime('now','localtime')), class1 INTEGER DEFAULT 0, class2 INTEGER DEFAULT 0);
CREATE TABLE AskBuy (id INTEGER PRIMARY KEY AUTOINCREMENT, p_name TEXT, p_bh TEXT, type INTEGER DEFAULT 0, liuyan TEXT, email TEXT,
  company_Name TEXT, address TEXT, Com_con TEXT, tel TEXT, shouji TEXT, fax TEXT, username TEXT,
  addtime DATETIME DEFAULT (datetime('now','localtime')), "check" INTEGER DEFAULT 0);
CREATE TABLE job_c (id INTEGER PRIMARY KEY AUTOINCREMENT, jobname TEXT, address TEXT, renshu TEXT, jobType TEXT, hy TEXT, money TEXT,
  gzjy TEXT, nlyq TEXT, xl TEXT, zy TEXT, sex TEXT, end_time TEXT, qita TEXT, addtime DATETIME DEFAULT (datetime('now','localtime')));
CREATE TABLE liuyan (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT, sex TEXT, liuyan TEXT, huifu TEXT, tel TEXT, qq TEXT,
  username TEXT, addtime DATETIME DEFAULT (datetime('now','localtime')));
CREATE TABLE vote (id INTEGER PRIMARY KEY AUTOINCREMENT, vote_c TEXT, vote_e TEXT, "select" INTEGER DEFAULT 0, voteType INTEGER DEFAULT 0);
CREATE TABLE vote2 (id INTEGER PRIMARY KEY AUTOINCREMENT, voteid INTEGER NOT NULL, voteName_c TEXT, sum INTEGER DEFAULT 0);
CREATE TABLE link (id INTEGER PRIMARY KEY AUTOINCREMENT, link TEXT, webName TEXT, ImageUrl TEXT, type INTEGER DEFAULT 0,
  "check" INTEGER DEFAULT 0, "index" INTEGER DEFAULT 0, addtime DATETIME DEFAULT (datetime('now','localtime')));
CREATE TABLE Menu (id INTEGER PRIMARY KEY AUTOINCREMENT, title TEXT, url TEXT, sort INTEGER DEFAULT 0, show INTEGER DEFAULT 0);
CREATE TABLE success (id INTEGER PRIMARY KEY AUTOINCREMENT, success_c TEXT, image TEXT, addtime DATETIME DEFAULT (datetime('now','localtime')));
CREATE TABLE Company_info (id INTEGER PRIMARY KEY AUTOINCREMENT, about_c TEXT, content_c TEXT);
CREATE TABLE flash (id INTEGER PRIMARY KEY AUTOINCREMENT, title TEXT, image TEXT, link TEXT);

INSERT INTO admin (username, pwd) VALUES ('admin', 'admin');
INSERT INTO app (name, value) VALUES
  ('webname', '企业网站'), ('webtitle', '企业网站'), ('weburl', 'http://localhost:8080/'),
  ('keywords', '企业,产品'), ('description', '企业网站'), ('foot', '版权所有'),
  ('name', '企业网站'), ('email', 'info@example.com'), ('postmail', 'info@example.com'), ('sum', '0'),
  ('info', '010-00000000|10000|info@example.com|地址|100000'), ('check', '0|0|0'), ('send_mail', 'localhost||'),
  ('update_url', 'upload'), ('file_type', 'jpg|gif|png|zip|rar|doc|txt'), ('file_k', '2048000');
INSERT INTO flash (id, title, image, link) VALUES (1, '||||', '||||', '||||');
INSERT INTO Company_info (id, about_c, content_c) VALUES (1, '公司简介', '公司简介'), (2, '联系我们', '联系我们');
INSERT INTO vote (id, vote_c, vote_e, "select", voteType) VALUES (1, '您觉得本站怎么样?', '', 1, 0);
INSERT INTO vote2 (voteid, voteName_c, sum) VALUES (1, '很好', 0), (1, '一般', 0), (1, '不好', 0);
INSERT INTO N_class (id, className_c, parentID) VALUES (57, '公司新闻', 0), (58, '行业新闻', 0), (60, '最新订单', 0);
INSERT INTO p_class (id, className_c, parentID) VALUES (1, '产品', 0);
INSERT INTO d_class (id, className_c, parentID) VALUES (1, '下载', 0);
INSERT INTO Menu (title, url, sort, show) VALUES
  ('首页', 'default.aspx', 90, 1), ('公司简介', 'Show_Info.aspx', 80, 1), ('新闻中心', 'Show_News.aspx', 70, 1),
  ('产品展示', 'show_Proc.aspx', 60, 1), ('下载中心', 'Show_Download.aspx', 50, 1), ('企业荣誉', 'Access.aspx', 40, 1),
  ('人才招聘', 'talent.aspx', 30, 1), ('在线留言', 'liuyan.aspx', 20, 1), ('会员注册', 'user_reg.aspx', 10, 1);
