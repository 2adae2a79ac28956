-- Base schema of the kitchen-print service's back-office database (PosData/Down.pos), which the first
-- commit does not hold: the parameter table that 011's DalUpgrade reads its version from, the
-- operators of the local login (011 DalSysOper), the items and classes that the kitchen tickets
-- name (011 DalSale, DalItem) and the download list (cm_trans) that DalUpgrade fills and 044's
-- download (FrmDownData) reads and moves on. DalUpgrade creates the rest (roles, kitchens, printers, print styles,
-- tastes) at the first start. Down.pos is made from this file with `sqlite3 Down.pos < Down.sql`.
create table sys_param(
   softid int not null, sys_id varchar(20) not null, sys_value varchar(254), is_disp varchar(1),
   primary key (softid, sys_id));
create table sys_oper(
   softid int not null, oper_id varchar(20) not null, oper_name varchar(60), oper_pw varchar(60),
   branch_no varchar(6), role_id int, oper_status varchar(2), oper_qq varchar(30), oper_email varchar(60),
   oper_mobil varchar(30),
   primary key (softid, oper_id));
create table bi_item(
   softid int not null, item_id int not null, item_name varchar(50), cls_no varchar(20), unit_no varchar(30),
   primary key (softid, item_id));
create table bi_cls(
   softid int not null, cls_no varchar(20) not null, cls_name varchar(50),
   primary key (softid, cls_no));
create table cm_trans(
   softid int not null, branch_no varchar(6) not null, table_id varchar(50) not null, IsBranch int default 0,
   up_flag int default 0, down_flag int default -1, can_up int default 0, can_down int default 1);
