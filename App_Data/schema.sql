-- The site's tables (PostgreSQL). Numbers that the pages compare unquoted are integer or numeric.
create table sl_Love_test (id serial primary key, u1 text, u2 text, u3 text, n_read integer, kechengbianhao integer);
create table sl_Love_test_w (id serial primary key, u1 text, u2 text, u3 text, u4 text, daan text);
create table sl_Love_test_h (id serial primary key, u1 text, u2 text, u3 text);
create table sl_daan (id serial primary key, timubianhao integer, xuhao text, neirong text, zhengque text);
create table sl_zhang (id serial primary key, kechengbianhao integer, zhangming text, jiage numeric, paixu integer);
create table sl_zhangjie (id serial primary key, kechengbianhao integer, zhangbianhao integer, jieming text, jiage numeric,
  jieshao text, shijian text, shipindizhi text, bofangqi text, renqi integer, paixu integer);
create table sl_cart (id serial primary key, danjia numeric, shuliang integer, kechengbianhao integer, yonghuming text,
  xiaoji numeric, zhangbianhao integer, jieshushijian timestamp, dingdanbianhao text, dtime timestamp default now());
create table sl_order (id serial primary key, dingdanhao text, yonghuming text, zhuangtai text, zhifufangshi text,
  erweima text, dtime timestamp default now());
create table sl_youhuiquan (id serial primary key, youhuiquanbianhao text, leixing text, youxiaoqi text);
create table sl_user_yhq (id serial primary key, bianhao text, youhuiquanbianhao text, yonghuming text, youxiaoqi text,
  zhuangtai text, mianzhi numeric, suoxuxiaofeijine numeric);
create table sl_Parameter (id serial primary key, u1 text, classid integer);
create table sl_peizhi (id serial primary key, u1 text, classid integer, u2 text, u3 text, leixing text);
create table sl_system (id serial primary key, u1 text, u2 text, u3 text, u4 text);
create table sl_rss (id serial primary key, u1 text, u2 text);
create table sl_kecheng (id serial primary key, kechengming text, jiage numeric);

insert into sl_Parameter (u1, classid) values ('已付款', 82), ('文本框', 2);
