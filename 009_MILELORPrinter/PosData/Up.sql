-- Base schema of the kitchen-print service's order database (PosData/Up.pos), which the first commit
-- does not hold: the order tables that the print service fills (010 QianTaiXiaoShouBLL), PrintThread
-- reads (011 DalSale) and the archive moves to the _bak tables ("insert ... select *", so each _bak
-- table has its live table's columns in the same order, and no key, since a reprinted order is
-- archived again). 011's DalUpgrade adds the later columns
-- (sect_no, desk_no, is_itemcs, is_print, order_state, order_msg, print_date, print_num, remark) and
-- the taste and set-item tables at the first start. Up.pos is made from this file with
-- `sqlite3 Up.pos < Up.sql`.
create table pos_master(
   softid int not null, sheet_no varchar(20) not null, vip_no varchar(30), org_amt numeric(24,8),
   real_amt numeric(24,8), pay_amt numeric(24,8), ml_amt numeric(24,8), ret_flag varchar(1),
   appr_flag varchar(1), pos_memo varchar(100), sheet_type varchar(2), branch_no varchar(6),
   oper_date datetime, oper_txt varchar(10), deal_no varchar(30), oper_id varchar(20), jh_no varchar(10),
   org_sheet varchar(20), pos_frm varchar(2),
   primary key (softid, sheet_no));
create table pos_master_bak(
   softid int not null, sheet_no varchar(20) not null, vip_no varchar(30), org_amt numeric(24,8),
   real_amt numeric(24,8), pay_amt numeric(24,8), ml_amt numeric(24,8), ret_flag varchar(1),
   appr_flag varchar(1), pos_memo varchar(100), sheet_type varchar(2), branch_no varchar(6),
   oper_date datetime, oper_txt varchar(10), deal_no varchar(30), oper_id varchar(20), jh_no varchar(10),
   org_sheet varchar(20), pos_frm varchar(2));
create table pos_detail(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, item_id int not null,
   item_name varchar(50), unit_pack numeric(24,8), sub_qty numeric(24,8), org_prc numeric(24,8),
   real_prc numeric(24,8), org_amt numeric(24,8), real_amt numeric(24,8), spec_type varchar(2),
   spec_sheet varchar(20), vip_integral numeric(24,8), sale_man varchar(20), ml_amt numeric(24,8),
   power_id varchar(20), cost_prc numeric(24,8), cost_amt numeric(24,8), sale_memo varchar(100),
   oper_date datetime, input_bar varchar(30), sell_way varchar(1), unit_type varchar(1), unit_no varchar(30),
   primary key (softid, sheet_no, sheet_sort));
create table pos_detail_bak(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, item_id int not null,
   item_name varchar(50), unit_pack numeric(24,8), sub_qty numeric(24,8), org_prc numeric(24,8),
   real_prc numeric(24,8), org_amt numeric(24,8), real_amt numeric(24,8), spec_type varchar(2),
   spec_sheet varchar(20), vip_integral numeric(24,8), sale_man varchar(20), ml_amt numeric(24,8),
   power_id varchar(20), cost_prc numeric(24,8), cost_amt numeric(24,8), sale_memo varchar(100),
   oper_date datetime, input_bar varchar(30), sell_way varchar(1), unit_type varchar(1), unit_no varchar(30));
create table pos_pay(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, oper_date datetime,
   pay_type varchar(2), pay_way varchar(4), card_no varchar(30), pay_amt numeric(24,8), pay_memo varchar(100),
   trade_no varchar(64),
   primary key (softid, sheet_no, sheet_sort));
create table pos_pay_bak(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, oper_date datetime,
   pay_type varchar(2), pay_way varchar(4), card_no varchar(30), pay_amt numeric(24,8), pay_memo varchar(100),
   trade_no varchar(64));
