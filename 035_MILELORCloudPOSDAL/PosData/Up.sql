-- Base schema of the Cloud programs' local data file PosData/Up.pos (049's DbHelperSQLite for DbOperate.Up and the
-- other names it maps there): the sale sheets with their lines and payments, the shift (deal) records and the
-- operation log that are uploaded, with their "_bak" copies (uploaded rows, moved by 035's DalUpdata, which deletes
-- a sheet from the _bak table before copying it again) and the pos_v_ views over both that DalSale, DalDeal and
-- DalPosPay read. 035's DalUpgrade.UpdataLocalDb builds the rest at the first start (the loading screen runs it):
-- the later columns of pos_master and pos_detail, the taste, set-item, poison and bank-pay lines, the pay tables,
-- the deal summary views, the upload staging tables up_sheet_no and up_log, and so on; each _bak table therefore
-- starts with its live table's columns in the same order, as the views' "select *" unions need.
-- The build makes Up.pos from this file with `sqlite3 Up.pos < Up.sql` (PosData.targets beside it).
-- The version of this file that DalUpgrade reads and saves (sys_id 1015).
create table sys_param(
   softid int not null, sys_id varchar(20) not null, sys_value varchar(254), is_disp varchar(1),
   primary key (softid, sys_id));
-- Sale sheets, their lines and payments, and their uploaded (_bak) copies.
create table pos_master(
   softid int not null, sheet_no varchar(20) not null, vip_no varchar(30), org_amt numeric(24,8),
   real_amt numeric(24,8), pay_amt numeric(24,8), ml_amt numeric(24,8), ret_flag varchar(1), appr_flag varchar(1),
   pos_memo varchar(100), sheet_type varchar(2), branch_no varchar(6), oper_date datetime, oper_txt varchar(10),
   deal_no varchar(20), oper_id varchar(4), jh_no varchar(2), org_sheet varchar(20), pos_frm varchar(30),
   primary key (softid, sheet_no));
create table pos_master_bak(
   softid int not null, sheet_no varchar(20) not null, vip_no varchar(30), org_amt numeric(24,8),
   real_amt numeric(24,8), pay_amt numeric(24,8), ml_amt numeric(24,8), ret_flag varchar(1), appr_flag varchar(1),
   pos_memo varchar(100), sheet_type varchar(2), branch_no varchar(6), oper_date datetime, oper_txt varchar(10),
   deal_no varchar(20), oper_id varchar(4), jh_no varchar(2), org_sheet varchar(20), pos_frm varchar(30),
   primary key (softid, sheet_no));
create table pos_detail(
   softid int not null, sheet_no varchar(20) not null, oper_date datetime, sheet_sort int not null,
   item_id int not null, input_bar varchar(30), sell_way varchar(2), unit_type varchar(1), unit_no varchar(30),
   unit_pack numeric(24,8), sub_qty numeric(24,8), org_prc numeric(24,8), real_prc numeric(24,8),
   org_amt numeric(24,8), real_amt numeric(24,8), spec_type varchar(2), spec_sheet varchar(20),
   vip_integral numeric(24,8), sale_man varchar(4), ml_amt numeric(24,8), power_id varchar(4),
   cost_prc numeric(24,8), cost_amt numeric(24,8), sale_memo varchar(100), item_subno varchar(30),
   item_name varchar(50), primary key (softid, sheet_no, sheet_sort));
create table pos_detail_bak(
   softid int not null, sheet_no varchar(20) not null, oper_date datetime, sheet_sort int not null,
   item_id int not null, input_bar varchar(30), sell_way varchar(2), unit_type varchar(1), unit_no varchar(30),
   unit_pack numeric(24,8), sub_qty numeric(24,8), org_prc numeric(24,8), real_prc numeric(24,8),
   org_amt numeric(24,8), real_amt numeric(24,8), spec_type varchar(2), spec_sheet varchar(20),
   vip_integral numeric(24,8), sale_man varchar(4), ml_amt numeric(24,8), power_id varchar(4),
   cost_prc numeric(24,8), cost_amt numeric(24,8), sale_memo varchar(100), item_subno varchar(30),
   item_name varchar(50), primary key (softid, sheet_no, sheet_sort));
create table pos_pay(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, oper_date datetime,
   pay_type varchar(2), pay_way varchar(3), card_no varchar(100), pay_amt numeric(24,8), pay_memo varchar(100),
   trade_no varchar(50), primary key (softid, sheet_no, sheet_sort));
create table pos_pay_bak(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, oper_date datetime,
   pay_type varchar(2), pay_way varchar(3), card_no varchar(100), pay_amt numeric(24,8), pay_memo varchar(100),
   trade_no varchar(50), primary key (softid, sheet_no, sheet_sort));
-- Shifts (deals), the operation log and the sheet counter that returns update (035 DalRetGoods).
create table pos_deal(
   softid int not null, deal_no varchar(20) not null, branch_no varchar(6), jh_no varchar(2), oper_id varchar(4),
   start_date datetime, end_date datetime, work_amt numeric(24,8), appr_flag varchar(1), appr_date datetime,
   primary key (softid, deal_no));
create table pos_dealflow(
   softid int not null, deal_no varchar(20) not null, deal_type varchar(2) not null, pay_way varchar(3) not null,
   pay_amt numeric(24,8), up_amt numeric(24,8));
create table pos_log(
   softid int not null, flow_id varchar(32) not null, oper_date datetime, jh_no varchar(2), oper_id varchar(4),
   power_id varchar(4), oper_type varchar(30), other_flag varchar(1), sheet_no varchar(20), item_id int,
   oper_txt varchar(200), primary key (softid, flow_id));
create table pos_t_sheetno(
   softid int not null, branch_no varchar(15) not null, jh_no varchar(4) not null, oper_date varchar(10) not null,
   flow_id int, memo varchar(100), primary key (softid, branch_no, jh_no, oper_date));
-- The live sheets and their uploaded copies together (035 DalSale, DalDeal and DalPosPay read these).
create view pos_v_master as select * from pos_master union select * from pos_master_bak;
create view pos_v_detail as select * from pos_detail union select * from pos_detail_bak;
create view pos_v_pay as select * from pos_pay union select * from pos_pay_bak;
