-- Base schema of the Cloud programs' local data file PosData/Up.pos (049's DbHelperSQLite for DbOperate.Up and the
-- other names it maps there): the sale sheets with their lines and payments, the shift (deal) records and the
-- operation log that are uploaded, with their "_bak" copies (uploaded rows, moved by 035's DalUpdata, which deletes
-- a sheet from the _bak table before copying it again) and the pos_v_ views over both that DalSale, DalDeal and
-- DalPosPay read. It is at the newest version of 035's DalUpgrade.GetUpLst, whatever the trade: it holds what
-- those steps give (the later columns of pos_master and pos_detail, the taste, set-item, poison and bank-pay lines,
-- the pay tables, the deal summary views, the upload staging tables up_sheet_no and up_log, the supermarket's
-- pos_hot, the department store's ispack and pos_spec_detail, and so on) and records that version, so an offline
-- first start, where the loading screen runs no upgrade, can sell and a later upgrade runs no step again. Each _bak
-- table has its live table's columns in the same order, as the views' "select *" unions need.
-- The build makes Up.pos from this file with `sqlite3 Up.pos < Up.sql` (PosData.targets beside it).
-- The version of this file that DalUpgrade reads and saves (softid 0, sys_id 1015).
create table sys_param(
   softid int not null, sys_id varchar(20) not null, sys_value varchar(254), is_disp varchar(1),
   primary key (softid, sys_id));
insert into sys_param(softid, sys_id, sys_value) values (0, '1015', '20260629.01');
-- Sale sheets, their lines and payments, and their uploaded (_bak) copies.
create table pos_master(
   softid int not null, sheet_no varchar(20) not null, vip_no varchar(30), org_amt numeric(24,8),
   real_amt numeric(24,8), pay_amt numeric(24,8), ml_amt numeric(24,8), ret_flag varchar(1), appr_flag varchar(1),
   pos_memo varchar(100), sheet_type varchar(2), branch_no varchar(6), oper_date datetime, oper_txt varchar(10),
   deal_no varchar(20), oper_id varchar(4), jh_no varchar(2), org_sheet varchar(20), pos_frm varchar(30),
   sect_no varchar(2), desk_no varchar(10), dalnenia_mobile varchar(255), primary key (softid, sheet_no));
create table pos_master_bak(
   softid int not null, sheet_no varchar(20) not null, vip_no varchar(30), org_amt numeric(24,8),
   real_amt numeric(24,8), pay_amt numeric(24,8), ml_amt numeric(24,8), ret_flag varchar(1), appr_flag varchar(1),
   pos_memo varchar(100), sheet_type varchar(2), branch_no varchar(6), oper_date datetime, oper_txt varchar(10),
   deal_no varchar(20), oper_id varchar(4), jh_no varchar(2), org_sheet varchar(20), pos_frm varchar(30),
   sect_no varchar(2), desk_no varchar(10), dalnenia_mobile varchar(255), primary key (softid, sheet_no));
create table pos_detail(
   softid int not null, sheet_no varchar(20) not null, oper_date datetime, sheet_sort int not null,
   item_id int not null, input_bar varchar(30), sell_way varchar(2), unit_type varchar(1), unit_no varchar(30),
   unit_pack numeric(24,8), sub_qty numeric(24,8), org_prc numeric(24,8), real_prc numeric(24,8),
   org_amt numeric(24,8), real_amt numeric(24,8), spec_type varchar(2), spec_sheet varchar(20),
   vip_integral numeric(24,8), sale_man varchar(4), ml_amt numeric(24,8), power_id varchar(4),
   cost_prc numeric(24,8), cost_amt numeric(24,8), sale_memo varchar(100), item_subno varchar(30),
   item_name varchar(50), is_itemcs varchar(1) default('0'), is_print varchar(1) default('0'), item_size varchar(30),
   cls_no varchar(30), color_id int, cm_id int, color_name varchar(30), cm_name varchar(30), pack_no int,
   round_amt numeric(18,4), tmpitem_flag varchar(1), tmpitem_name varchar(50), item_flag varchar(2),
   brand_no varchar(15), oper_handle varchar(2000) default '', vip_prc decimal(24,8), item_barcode varchar(30),
   add_amt numeric(24,8) default 0, ispack varchar(1) default '0', sale_prc1 decimal(24,8),
   primary key (softid, sheet_no, sheet_sort));
create table pos_detail_bak(
   softid int not null, sheet_no varchar(20) not null, oper_date datetime, sheet_sort int not null,
   item_id int not null, input_bar varchar(30), sell_way varchar(2), unit_type varchar(1), unit_no varchar(30),
   unit_pack numeric(24,8), sub_qty numeric(24,8), org_prc numeric(24,8), real_prc numeric(24,8),
   org_amt numeric(24,8), real_amt numeric(24,8), spec_type varchar(2), spec_sheet varchar(20),
   vip_integral numeric(24,8), sale_man varchar(4), ml_amt numeric(24,8), power_id varchar(4),
   cost_prc numeric(24,8), cost_amt numeric(24,8), sale_memo varchar(100), item_subno varchar(30),
   item_name varchar(50), is_itemcs varchar(1) default('0'), is_print varchar(1) default('0'), item_size varchar(30),
   cls_no varchar(30), color_id int, cm_id int, color_name varchar(30), cm_name varchar(30), pack_no int,
   round_amt numeric(18,4), tmpitem_flag varchar(1), tmpitem_name varchar(50), item_flag varchar(2),
   brand_no varchar(15), oper_handle varchar(200) default '', vip_prc decimal(24,8), item_barcode varchar(30),
   add_amt numeric(24,8) default 0, ispack varchar(1) default '0', sale_prc1 decimal(24,8),
   primary key (softid, sheet_no, sheet_sort));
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
-- Tastes and set-item children of sale lines, poison-sale buyers, bank-pay lines, and their uploaded copies.
create table pos_detailtaste(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, taste_no varchar(3) not null,
   add_range numeric(24,8), item_id int not null, taste_name varchar(50), taste_type varchar(10),
   primary key (softid, sheet_no, sheet_sort, taste_no, item_id));
create table pos_detailtaste_bak(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, taste_no varchar(3) not null,
   add_range numeric(24,8), item_id int not null, taste_name varchar(50), taste_type varchar(10),
   primary key (softid, sheet_no, sheet_sort, taste_no, item_id));
create table pos_detailcs(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, child_id int not null,
   cs_qty numeric(24,8) default 1, cost_prc numeric(24,8) default 0, add_range numeric(24,8), item_name varchar(50),
   item_subno varchar(50), chg_id int, primary key (softid, sheet_no, sheet_sort, child_id));
create table pos_detailcs_bak(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, child_id int not null,
   cs_qty numeric(24,8) default 1, cost_prc numeric(24,8) default 0, add_range numeric(24,8), item_name varchar(50),
   item_subno varchar(50), chg_id int, primary key (softid, sheet_no, sheet_sort, child_id));
create table pos_poison(
   softid int not null, sheet_no varchar(20) not null, id_card varchar(20) not null, sale_date datetime,
   cust_name varchar(100), cust_addr varchar(200), sex varchar(2), nation varchar(30), birth_date date,
   dept_name varchar(200), start_date datetime, end_date datetime, pic_addr1 varchar(500), pic_addr2 varchar(500),
   memo1 varchar(200), memo2 varchar(200), memo3 varchar(200), memo4 varchar(200), memo5 varchar(200),
   primary key (softid, sheet_no));
create index idx_pos_poison_idcard on pos_poison(id_card, softid, sheet_no);
create table pos_poison_bak(
   softid int not null, sheet_no varchar(20) not null, id_card varchar(20) not null, sale_date datetime,
   cust_name varchar(100), cust_addr varchar(200), sex varchar(2), nation varchar(30), birth_date date,
   dept_name varchar(200), start_date datetime, end_date datetime, pic_addr1 varchar(500), pic_addr2 varchar(500),
   memo1 varchar(200), memo2 varchar(200), memo3 varchar(200), memo4 varchar(200), memo5 varchar(200),
   primary key (softid, sheet_no));
create table pos_payment(
   softid int not null, sheet_no varchar(30) not null, paysheet_no varchar(50) not null,
   branch_no varchar(6) not null, jh_no varchar(2) not null, oper_date datetime, tpc_no varchar(10),
   pay_way varchar(3), oper_type varchar(10), sheet_type varchar(2), pay_amt numeric(24,8), oper_id varchar(4),
   transaction_id varchar(50) default null, str_memo1 varchar(100), amt_memo1 decimal(24,8), str_memo2 varchar(100),
   pay_way2 varchar(10), primary key (softid, sheet_no, paysheet_no));
create index idx_payment_paysheet on pos_payment(softid, paysheet_no);
create index idx_payment_date on pos_payment(softid, oper_date);
create table pos_payment_bak(
   softid int not null, sheet_no varchar(30) not null, paysheet_no varchar(50) not null,
   branch_no varchar(6) not null, jh_no varchar(2) not null, oper_date datetime, tpc_no varchar(10),
   pay_way varchar(3), oper_type varchar(10), sheet_type varchar(2), pay_amt numeric(24,8), oper_id varchar(4),
   transaction_id varchar(50) default null, str_memo1 varchar(100), amt_memo1 decimal(24,8), str_memo2 varchar(100),
   pay_way2 varchar(10), primary key (softid, sheet_no, paysheet_no));
-- Discounted lines, discount barcodes used, department-store fabric lines (pos_spec_detail), printed sheets.
create table pos_zksale(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, item_id int not null,
   spec_type varchar(10), spec_sheet varchar(20), sub_qty numeric(19,8), zk_rate numeric(10,4), org_prc numeric(19,8),
   real_prc numeric(19,8), org_amt numeric(19,2), real_amt numeric(19,2), primary key (softid, sheet_no, sheet_sort));
create table pos_zkbarcode(
   softid int(11) not null, sheet_no varchar(20) not null, sheet_sort int(11) not null,
   zk_barcode varchar(30) not null, primary key (softid, sheet_no, sheet_sort));
create table pos_spec_detail(
   softid int not null, sheet_no varchar(20) not null, oper_date datetime, sheet_sort int, item_id int,
   input_bar varchar(30), sell_way varchar(2), unit_type varchar(1), unit_no varchar(30),
   unit_pack numeric(24,8) default 1, sub_qty numeric(24,8) default 0, org_prc numeric(24,8) default 0,
   real_prc numeric(24,8) default 0, org_amt numeric(24,8) default 0, real_amt numeric(24,8) default 0,
   spec_type varchar(2), spec_sheet varchar(20), vip_integral numeric(24,8) default 0, sale_man varchar(4),
   ml_amt numeric(24,8) default 0, power_id varchar(4), cost_prc numeric(24,8) default 0,
   cost_amt numeric(24,8) default 0, sale_memo varchar(100), item_subno, item_name varchar(50),
   is_itemcs varchar(1) default ('0'), is_print varchar(1) default ('0'), item_size varchar(30), cls_no varchar(30),
   color_id int, cm_id int, color_name varchar(30), cm_name varchar(30), pack_no int, round_amt numeric(18,4),
   tmpitem_flag varchar(1), tmpitem_name varchar(50), item_flag varchar(2), brand_no varchar(15),
   oper_handle varchar(2000) default '', vip_prc decimal(24,8), item_barcode varchar(30),
   add_amt numeric(24,8) default 0);
create table pos_spec_detail_bak(
   softid int not null, sheet_no varchar(20) not null, oper_date datetime, sheet_sort int, item_id int,
   input_bar varchar(30), sell_way varchar(2), unit_type varchar(1), unit_no varchar(30),
   unit_pack numeric(24,8) default 1, sub_qty numeric(24,8) default 0, org_prc numeric(24,8) default 0,
   real_prc numeric(24,8) default 0, org_amt numeric(24,8) default 0, real_amt numeric(24,8) default 0,
   spec_type varchar(2), spec_sheet varchar(20), vip_integral numeric(24,8) default 0, sale_man varchar(4),
   ml_amt numeric(24,8) default 0, power_id varchar(4), cost_prc numeric(24,8) default 0,
   cost_amt numeric(24,8) default 0, sale_memo varchar(100), item_subno, item_name varchar(50),
   is_itemcs varchar(1) default ('0'), is_print varchar(1) default ('0'), item_size varchar(30), cls_no varchar(30),
   color_id int, cm_id int, color_name varchar(30), cm_name varchar(30), pack_no int, round_amt numeric(18,4),
   tmpitem_flag varchar(1), tmpitem_name varchar(50), item_flag varchar(2), brand_no varchar(15),
   oper_handle varchar(2000) default '', vip_prc decimal(24,8), item_barcode varchar(30),
   add_amt numeric(24,8) default 0);
create table pos_print(softid int, sheet_no varchar(30), primary key (softid, sheet_no));
-- Online pay orders, member pays and point redemptions per shift, the supermarket's hot-sale counts.
create table pos_t_vpay_sheet(
   softid int not null, flow_no varchar(30) not null, order_no varchar(50) not null, platorderno varchar(50),
   other1 varchar(255), status_flag varchar(2), pay_amt decimal(19,2), oper_date datetime, pay_way varchar(2),
   pay_type varchar(30), transaction_id varchar(50), card_no varchar(100), settle_amt decimal(24,8),
   pay_name varchar(100), primary key (softid, flow_no, order_no));
create table pos_t_vip_pay(
   softid int not null, deal_no varchar(20) not null, pay_type varchar(2) not null, pay_way varchar(3) not null,
   pay_amt decimal(19,2), pay_count int default(1), pay_name varchar(60),
   primary key (softid, deal_no, pay_type, pay_way));
create table pos_t_vip_repay(
   softid int not null, vip_no varchar(30) not null, deal_no varchar(20) not null, pay_type varchar(2) not null,
   pay_way varchar(3) not null, pay_amt decimal(19,2), pay_count int default(1), pay_name varchar(60),
   primary key (softid, deal_no, vip_no, pay_type, pay_way));
create table pos_hot(
   softid int not null, item_id int not null, sub_qty numeric(19,8) default 0, oper_date varchar(10) not null,
   primary key (softid, item_id, oper_date));
-- Hot keys per download set, stock-return requests, the sheet number log, exceptions, hardware records.
create table pos_down_master(
   softid int not null, down_id int not null, ip_addr varchar(30), down_name varchar(255),
   primary key (softid, down_id));
create table pos_down_hotKey(
   softid int, item_id int, hot_key varchar(10), date_type varchar(2), val_date datetime, down_id int,
   primary key (softid, item_id, down_id));
create trigger tg_insert_pos_down_hotkey before insert on pos_down_hotKey for each row begin
   delete from pos_down_hotKey where softid = new.softid and item_id = new.item_id and down_id = new.down_id; end;
create table pr_master(
   softid int(11) not null, sheet_no varchar(20) not null, branch_no varchar(6), oper_id varchar(4),
   oper_date datetime, approve_date datetime, approve_flag varchar(2) default '0', m_memo varchar(200),
   use_sheet varchar(200), use_status varchar(2) default '00', primary key (softid, sheet_no));
create table pr_master_bak(
   softid int(11) not null, sheet_no varchar(20) not null, branch_no varchar(6), oper_id varchar(4),
   oper_date datetime, approve_date datetime, approve_flag varchar(2) default '0', m_memo varchar(200),
   use_sheet varchar(200), use_status varchar(2) default '00', primary key (softid, sheet_no));
create table pr_detail(
   softid int(11) not null, sheet_no varchar(20) not null, sheet_sort int(11) not null, item_id int(11),
   input_bar varchar(30), in_qty int(11) default 1, primary key (softid, sheet_no, sheet_sort));
create table pr_detail_bak(
   softid int(11) not null, sheet_no varchar(20) not null, sheet_sort int(11) not null, item_id int(11),
   input_bar varchar(30), in_qty int(11) default 1, primary key (softid, sheet_no, sheet_sort));
create table sheetNoLog(
   softid int not null, sheet_no varchar(20), sheettype varchar(1) not null, oper_date datetime);
create table pos_ycdata(
   flow_id integer primary key autoincrement, softid int not null, oper_date datetime not null,
   yc_type tinyint not null, sheet_no varchar(30) not null, sheet_sort int not null, jh_id int not null,
   branch_jg varchar(4), branch_no varchar(6), oper_id varchar(4), deal_no varchar(25), work_id varchar(25),
   vip_id varchar(30), item_id int, unit_id varchar(30), unit_name varchar(30), unit_factor numeric(19,8),
   sale_qty numeric(19,8), org_prc numeric(19,8), org_amt numeric(19,2), real_prc numeric(19,8),
   real_amt numeric(19,8), zk_amt numeric(19,2), power_man varchar(4), chg_stamp varchar(20));
create table hardinfo(
   softid int not null, operid varchar(4), jh varchar(2), computername varchar(50), memory varchar(50),
   systype varchar(50), username varchar(50), diskid varchar(50), ip varchar(50), mac varchar(50),
   winver varchar(50), appver varchar(50), sysfreespace varchar(50), freespace varchar(50), cpu varchar(50),
   board varchar(50), oper_date datetime, jg varchar(6));
create table log_hardinfo(
   guid varchar(100) not null, item_id int not null, device_type varchar(50) not null, softid int not null,
   branch_no varchar(6) not null, oper_id varchar(4) not null, jh_no varchar(2) not null,
   computername varchar(50), memory varchar(50), systype varchar(50), user_name varchar(50), diskid varchar(50),
   ip varchar(50), mac varchar(50), winver varchar(50), appver varchar(50), sysfreespace varchar(50),
   freespace varchar(50), cpu varchar(50), board varchar(50), oper_date datetime not null, memo varchar(2000),
   compile_date datetime);
-- The upload staging tables: the sheet numbers and log flows of the batch being uploaded.
create table up_sheet_no(sheet_no varchar(20) not null, primary key (sheet_no asc));
create table up_log(flow_id varchar(100) not null, primary key (flow_id asc));
-- The live sheets and their uploaded copies together (035 DalSale, DalDeal and DalPosPay read these).
create view pos_v_master as select * from pos_master union select * from pos_master_bak;
create view pos_v_detail as select * from pos_detail union select * from pos_detail_bak;
create view pos_v_pay as select * from pos_pay union select * from pos_pay_bak;
create view pos_v_detailcs as select * from pos_detailcs union select * from pos_detailcs_bak;
create view pos_v_detailtaste as select * from pos_detailtaste union select * from pos_detailtaste_bak;
-- The shift (deal) summaries of sales and returns (sheet types 11 and 31) that DalDeal reads: sale amounts with the
-- tastes' and set children's surcharges, pays by pay way (pay types 00 and 01), and pays of pay type 06.
create view pos_v_dealdetail_sum as
   select a.softid, a.deal_no, a.sheet_type,
      sum(ifnull(b.org_amt,0)) + sum(ifnull(b.add_range,0)) + sum(ifnull(c.add_range1,0)) orgamt,
      sum(ifnull(b.real_amt,0)) + sum(ifnull(b.add_range,0)) + sum(ifnull(c.add_range1,0)) realamt
   from pos_v_master a,
      (select b1.softid, b1.sheet_no, sum(ifnull(b1.org_amt,0)) org_amt, sum(ifnull(b1.real_amt,0)) real_amt,
          sum(ifnull(b1.add_range,0)) add_range
       from (select aa.softid, aa.sheet_no, aa.org_amt, aa.real_amt, sum(ifnull(bb.add_range,0)) add_range
             from pos_v_detail aa left join pos_v_detailtaste bb
                on aa.softid = bb.softid and aa.sheet_no = bb.sheet_no and aa.sheet_sort = bb.sheet_sort
             group by aa.sheet_no, aa.sheet_sort, aa.sell_way) as b1
       group by b1.sheet_no) as b,
      (select c1.softid, c1.sheet_no, sum(ifnull(c1.add_range1,0)) add_range1
       from (select aa.softid, aa.sheet_no, sum(ifnull(bb.add_range,0) * bb.cs_qty) add_range1
             from pos_v_detail aa left join pos_v_detailcs bb
                on aa.softid = bb.softid and aa.sheet_no = bb.sheet_no and aa.sheet_sort = bb.sheet_sort
             group by aa.sheet_no, aa.sheet_sort, aa.sell_way) as c1
       group by c1.sheet_no) as c
   where a.softid = b.softid and a.sheet_no = b.sheet_no and a.softid = c.softid and a.sheet_no = c.sheet_no
      and a.sheet_type in ('11','31')
   group by a.deal_no, a.softid, a.sheet_type;
create view pos_v_dealpay_sum as
   select a.softid, a.deal_no, a.sheet_type, b.pay_way, ifnull(sum(b.pay_amt),0) as payamt
   from pos_v_master a, pos_v_pay b
   where a.softid = b.softid and a.sheet_no = b.sheet_no and a.sheet_type in ('11','31') and b.pay_type in ('00','01')
   group by a.deal_no, a.softid, a.sheet_type, b.pay_way;
create view pos_v_dealyfpay_sum as
   select a.softid, a.deal_no, a.sheet_type, b.pay_way, ifnull(sum(b.pay_amt),0) as payamt
   from pos_v_master a, pos_v_pay b
   where a.softid = b.softid and a.sheet_no = b.sheet_no and a.sheet_type in ('11','31') and b.pay_type = '06'
   group by a.deal_no, a.softid, a.sheet_type, b.pay_way;
