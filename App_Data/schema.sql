-- SQLite 库结构（供 stubs/ 的 SQL Server 替身使用），只含代码用到的列
create table sl_Model (id integer primary key autoincrement, u1 text, u3 text);
create table sl_Field (id integer primary key autoincrement, Model_id integer, u1 text, u6 text);
create table sl_sort (id integer primary key autoincrement, u7 text);
create table sl_system (id integer primary key autoincrement, u1 text, u2 text, u3 text, u4 text);
create table sl_seo (id integer primary key autoincrement, n_write integer);

-- 会员模型：u1 会员名，u2 密码，u3 所在城市
create table sl_user (id integer primary key autoincrement, u1 text, u2 text, u3 text);
-- 文章模型：u1 标题，u2 内容
create table sl_article (id integer primary key autoincrement, u1 text, u2 text, Filepath text, classid integer);
-- 评论模型：u1 评论内容，u2 所评的 sl_seo 编号
create table sl_comment (id integer primary key autoincrement, u1 text, u2 integer);
-- 房源模型：u1 名称，u5 面积，u6 价格（万）
create table sl_house (id integer primary key autoincrement, u1 text, u5 real, u6 real);

insert into sl_Model (id, u1, u3) values (1, 'sl_user', '会员模型'), (2, 'sl_article', '文章模型'), (3, 'sl_comment', '评论模型'), (4, 'sl_house', '房源模型');
insert into sl_Field (Model_id, u1, u6) values
    (1, 'u1', '文本框'), (1, 'u2', '密码框'), (1, 'u3', '文本框'),
    (2, 'u1', '文本框'), (2, 'u2', '编辑器'),
    (3, 'u1', '文本域'), (3, 'u2', '数字'),
    (4, 'u1', '文本框'), (4, 'u5', '数字'), (4, 'u6', '数字');
insert into sl_sort (id, u7) values (1, '/news/');
insert into sl_seo (id, n_write) values (1, 0);
