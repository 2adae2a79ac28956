-- The store of the central-service replacement (CentralService.exe), one SQLite file made from this script at the
-- first start. The back office fills it with sqlite3 (README: the company, its branches, operators and roles, items,
-- pay ways, member types, members, gifts, the 套打 field dictionary and the standard download list); the programs'
-- uploads land in it.
--
-- Company and login. A login needs the company (sys_soft), the operator (sys_oper, status '01'), the operator's
-- role (sys_role) and the operator's branch (bi_branch). Passwords are kept as the programs send them: the MD5 of
-- the typed password (058 HashEncode.DePwd).
create table sys_soft(
   softid int not null primary key, soft_name varchar(100), trade_ver varchar(10));

-- What the terminals download (IsDownData, DownLoadDataPage), in the columns of their PosData/Down.pos tables
-- (035 Down.sql; a column the terminal's table lacks is not written there). Each row carries last_change: the
-- triggers below give an inserted or changed row the table's next number, and a download hands a terminal the rows
-- above the number it holds for the table (its cm_trans.down_flag).
create table bi_branch(
   softid int not null, branch_no varchar(6) not null, branch_name varchar(100), parent_no varchar(6),
   branch_type varchar(2), branch_status varchar(2), branch_addr varchar(200), branch_zip varchar(10),
   branch_tel varchar(30), branch_fax varchar(30), branch_man varchar(30), branch_email varchar(60),
   branch_ver varchar(10), branch_start datetime, branch_end datetime,
   last_change int not null default 0, primary key (softid, branch_no));
create table sys_oper(
   softid int not null, oper_id varchar(4) not null, oper_name varchar(60), oper_pw varchar(100),
   branch_no varchar(6), role_id int, oper_status varchar(2), is_yyy varchar(1), oper_qq varchar(30),
   oper_email varchar(60), oper_mobil varchar(30), last_change int not null default 0, primary key (softid, oper_id));
create table sys_role(
   softid int not null, role_id int not null, pos_grant varchar(8000), pos_grant_val varchar(8000),
   last_change int not null default 0, primary key (softid, role_id));
create table sys_jh(
   softid int not null, branch_no varchar(6) not null, jh_no varchar(2) not null, jh_name varchar(100),
   jh_terminal varchar(100), last_change int not null default 0, primary key (softid, branch_no, jh_no));
create table sys_system_branch(
   softid int not null, branch_no varchar(6) not null, sys_id varchar(20) not null, sys_value varchar(254),
   last_date datetime, last_change int not null default 0, primary key (softid, sys_id, branch_no));
create table bi_cls(
   softid int not null, cls_no varchar(20) not null, cls_name varchar(60), parent_no varchar(20),
   pos_disp varchar(1), cls_sort int default 0, cmp_flag varchar(1), last_change int not null default 0,
   primary key (softid, cls_no));
create table bi_item(
   softid int not null, item_id int not null, item_subno varchar(30), item_barcode varchar(30),
   item_name varchar(100), item_alias varchar(100), py_code varchar(100), cls_no varchar(20), brand_no varchar(15),
   sup_no varchar(15), item_flag varchar(2), unit_no varchar(30), maxunit_no varchar(30), unit_factor decimal(24,8),
   item_size varchar(30), in_prc decimal(24,8), sale_prc decimal(24,8), vip_prc decimal(24,8),
   vip_prc2 decimal(24,8), vip_prc3 decimal(24,8), togo_prc decimal(24,8), lowsale_prc decimal(24,8),
   big_barcode varchar(30), big_inprc decimal(24,8), big_saleprc decimal(24,8), big_vipprc decimal(24,8),
   big_vipprc2 decimal(24,8), big_vipprc3 decimal(24,8), big_togoprc decimal(24,8), item_status varchar(2),
   integral_rate decimal(24,8), sale_flag varchar(1), stock_flag varchar(1), zk_flag varchar(1),
   chgprc_flag varchar(1), itemcs_flag varchar(1), print_flag varchar(1), cs_flag varchar(2),
   item_sort int default 0, item_memo varchar(200), item_area varchar(100), item_year varchar(20),
   item_season varchar(20), item_sex varchar(10), bar_qty int default 0, big_barqty int default 0, fabric varchar(100),
   base_fabric varchar(100), last_change int not null default 0, primary key (softid, item_id));
create table bi_itembar(
   softid int not null, item_id int not null, item_barcode varchar(30) not null, unit_type varchar(1) default 'A',
   bar_memo varchar(100), last_date datetime, last_change int not null default 0,
   primary key (softid, item_id, item_barcode));
create table bi_payinfo(
   softid int not null, pay_way varchar(3) not null, pay_name varchar(60), is_integral varchar(1), is_zk varchar(1),
   zk_rate decimal(24,8), coin_rate decimal(24,8), default_value varchar(50), display_flag varchar(1),
   is_system varchar(1), last_change int not null default 0, primary key (softid, pay_way));
create table vip_typeinfo(
   softid int not null, viptype_no varchar(3) not null, viptype_name varchar(60), sale_way varchar(2),
   discount decimal(24,8), is_integral varchar(1), pay_rate decimal(24,8), is_spare varchar(1),
   last_change int not null default 0, primary key (softid, viptype_no));
-- 009's kitchen print formats and kitchen styles (SavePrintFormat, SaveKitchenStyle), handed down like the rest, and
-- the classes each kitchen prints (bi_cookroom_setup, by which 009 routes a dish to its kitchen).
create table bi_printinfo(
   softid int not null, print_no varchar(20) not null, print_name varchar(60), print_text text,
   print_status varchar(2), temp_type varchar(2), temp_len int, last_change int not null default 0,
   primary key (softid, print_no));
create table bi_cookroom(
   softid int not null, cookroom_no varchar(20) not null, cookroom_name varchar(60), branch_no varchar(6),
   print_no varchar(20), cookroom_memo varchar(200), cookroom_rule varchar(200), print_num int,
   cookroom_no2 varchar(20), print_line int, print_type varchar(10), cut_cmd varchar(100), print_name varchar(100),
   print_id varchar(100), print_port varchar(100), baud_rate varchar(20), print_agreement varchar(20),
   other_agreement varchar(20), databits int, stopbits int, print_model varchar(20), last_date datetime,
   last_change int not null default 0, primary key (softid, cookroom_no));
create table bi_cookroom_setup(
   softid int not null, sect_no varchar(2) not null, cls_no varchar(15) not null, cookroom_no varchar(3) not null,
   last_date datetime, last_change int not null default 0, primary key (softid, sect_no, cls_no, cookroom_no));
-- The 套打 (template print) field dictionary: the tables and fields a till's template print fills and its settings'
-- designers offer (036 BizPrintTD, 042 FrmSetupNew), of a trade (pos_trade) or of every trade ('All'), in the order
-- the back office enters them.
create table bw_tab_fielddesc(
   softid int not null, table_name varchar(50) not null, field_name varchar(50) not null, field_desc varchar(100),
   data_type varchar(20), display_flag varchar(1), field_order int, log_flag varchar(1), pos_trade varchar(20) not null,
   last_change int not null default 0, primary key (softid, pos_trade, table_name, field_name));

create trigger bi_branch_ins after insert on bi_branch when new.last_change = 0 begin
   update bi_branch set last_change = (select max(last_change) + 1 from bi_branch) where rowid = new.rowid; end;
create trigger bi_branch_upd after update on bi_branch when new.last_change = old.last_change begin
   update bi_branch set last_change = (select max(last_change) + 1 from bi_branch) where rowid = new.rowid; end;
create trigger sys_oper_ins after insert on sys_oper when new.last_change = 0 begin
   update sys_oper set last_change = (select max(last_change) + 1 from sys_oper) where rowid = new.rowid; end;
create trigger sys_oper_upd after update on sys_oper when new.last_change = old.last_change begin
   update sys_oper set last_change = (select max(last_change) + 1 from sys_oper) where rowid = new.rowid; end;
create trigger sys_role_ins after insert on sys_role when new.last_change = 0 begin
   update sys_role set last_change = (select max(last_change) + 1 from sys_role) where rowid = new.rowid; end;
create trigger sys_role_upd after update on sys_role when new.last_change = old.last_change begin
   update sys_role set last_change = (select max(last_change) + 1 from sys_role) where rowid = new.rowid; end;
create trigger sys_jh_ins after insert on sys_jh when new.last_change = 0 begin
   update sys_jh set last_change = (select max(last_change) + 1 from sys_jh) where rowid = new.rowid; end;
create trigger sys_jh_upd after update on sys_jh when new.last_change = old.last_change begin
   update sys_jh set last_change = (select max(last_change) + 1 from sys_jh) where rowid = new.rowid; end;
create trigger sys_system_branch_ins after insert on sys_system_branch when new.last_change = 0 begin
   update sys_system_branch set last_change = (select max(last_change) + 1 from sys_system_branch)
   where rowid = new.rowid; end;
create trigger sys_system_branch_upd after update on sys_system_branch when new.last_change = old.last_change begin
   update sys_system_branch set last_change = (select max(last_change) + 1 from sys_system_branch)
   where rowid = new.rowid; end;
create trigger bi_cls_ins after insert on bi_cls when new.last_change = 0 begin
   update bi_cls set last_change = (select max(last_change) + 1 from bi_cls) where rowid = new.rowid; end;
create trigger bi_cls_upd after update on bi_cls when new.last_change = old.last_change begin
   update bi_cls set last_change = (select max(last_change) + 1 from bi_cls) where rowid = new.rowid; end;
create trigger bi_item_ins after insert on bi_item when new.last_change = 0 begin
   update bi_item set last_change = (select max(last_change) + 1 from bi_item) where rowid = new.rowid; end;
create trigger bi_item_upd after update on bi_item when new.last_change = old.last_change begin
   update bi_item set last_change = (select max(last_change) + 1 from bi_item) where rowid = new.rowid; end;
create trigger bi_itembar_ins after insert on bi_itembar when new.last_change = 0 begin
   update bi_itembar set last_change = (select max(last_change) + 1 from bi_itembar) where rowid = new.rowid; end;
create trigger bi_itembar_upd after update on bi_itembar when new.last_change = old.last_change begin
   update bi_itembar set last_change = (select max(last_change) + 1 from bi_itembar) where rowid = new.rowid; end;
create trigger bi_payinfo_ins after insert on bi_payinfo when new.last_change = 0 begin
   update bi_payinfo set last_change = (select max(last_change) + 1 from bi_payinfo) where rowid = new.rowid; end;
create trigger bi_payinfo_upd after update on bi_payinfo when new.last_change = old.last_change begin
   update bi_payinfo set last_change = (select max(last_change) + 1 from bi_payinfo) where rowid = new.rowid; end;
create trigger vip_typeinfo_ins after insert on vip_typeinfo when new.last_change = 0 begin
   update vip_typeinfo set last_change = (select max(last_change) + 1 from vip_typeinfo) where rowid = new.rowid; end;
create trigger vip_typeinfo_upd after update on vip_typeinfo when new.last_change = old.last_change begin
   update vip_typeinfo set last_change = (select max(last_change) + 1 from vip_typeinfo) where rowid = new.rowid; end;
create trigger bi_printinfo_ins after insert on bi_printinfo when new.last_change = 0 begin
   update bi_printinfo set last_change = (select max(last_change) + 1 from bi_printinfo) where rowid = new.rowid; end;
create trigger bi_printinfo_upd after update on bi_printinfo when new.last_change = old.last_change begin
   update bi_printinfo set last_change = (select max(last_change) + 1 from bi_printinfo) where rowid = new.rowid; end;
create trigger bi_cookroom_ins after insert on bi_cookroom when new.last_change = 0 begin
   update bi_cookroom set last_change = (select max(last_change) + 1 from bi_cookroom) where rowid = new.rowid; end;
create trigger bi_cookroom_upd after update on bi_cookroom when new.last_change = old.last_change begin
   update bi_cookroom set last_change = (select max(last_change) + 1 from bi_cookroom) where rowid = new.rowid; end;
create trigger bi_cookroom_setup_ins after insert on bi_cookroom_setup when new.last_change = 0 begin
   update bi_cookroom_setup set last_change = (select max(last_change) + 1 from bi_cookroom_setup) where rowid = new.rowid; end;
create trigger bi_cookroom_setup_upd after update on bi_cookroom_setup when new.last_change = old.last_change begin
   update bi_cookroom_setup set last_change = (select max(last_change) + 1 from bi_cookroom_setup) where rowid = new.rowid; end;
create trigger bw_tab_fielddesc_ins after insert on bw_tab_fielddesc when new.last_change = 0 begin
   update bw_tab_fielddesc set last_change = (select max(last_change) + 1 from bw_tab_fielddesc) where rowid = new.rowid; end;
create trigger bw_tab_fielddesc_upd after update on bw_tab_fielddesc when new.last_change = old.last_change begin
   update bw_tab_fielddesc set last_change = (select max(last_change) + 1 from bw_tab_fielddesc) where rowid = new.rowid; end;

-- The standard download list: the tables every terminal downloads (softid -1) and any a company adds (its softid).
-- A terminal whose own list (its cm_trans) lacks one of them gets the row for it with its first download.
create table cm_trans(
   softid int not null, table_id varchar(50) not null, IsBranch int default 0, can_up int default 0,
   can_down int default 1, primary key (softid, table_id));

-- Uploaded sales (UpdataInfo/UpdataInfoNew and the member server's VipUpdataInfo/VipUpdataInfoNew), with their lines
-- and payments, the shifts, the operation log and the abnormal sales; an upload of the same sheet again replaces it.
-- A held sale (sheet type 21, 远程挂单) is kept, with its [我店] member's mobile, until 删除挂单, and is no sale.
-- The tills send their log rows without their flow_id (036 BizLog.GetModel): each row takes a number of the store's.
create table pos_master(
   softid int not null, sheet_no varchar(20) not null, vip_no varchar(30), org_amt numeric(24,8),
   real_amt numeric(24,8), pay_amt numeric(24,8), ml_amt numeric(24,8), ret_flag varchar(1), appr_flag varchar(1),
   pos_memo varchar(100), sheet_type varchar(2), branch_no varchar(6), oper_date datetime, oper_txt varchar(10),
   deal_no varchar(20), oper_id varchar(4), jh_no varchar(2), org_sheet varchar(20), pos_frm varchar(30),
   dalnenia_mobile varchar(30),
   up_date datetime default current_timestamp, primary key (softid, sheet_no));
create table pos_detail(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, oper_date datetime,
   item_id int not null, item_subno varchar(30), item_name varchar(100), input_bar varchar(30), sell_way varchar(2),
   unit_type varchar(1), unit_no varchar(30), unit_pack numeric(24,8), sub_qty numeric(24,8), org_prc numeric(24,8),
   real_prc numeric(24,8), org_amt numeric(24,8), real_amt numeric(24,8), spec_type varchar(2),
   spec_sheet varchar(20), vip_integral numeric(24,8), sale_man varchar(4), item_size varchar(30),
   sale_memo varchar(100), primary key (softid, sheet_no, sheet_sort));
create table pos_pay(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, oper_date datetime,
   pay_type varchar(2), pay_way varchar(3), card_no varchar(100), pay_amt numeric(24,8), pay_memo varchar(100),
   trade_no varchar(50), primary key (softid, sheet_no, sheet_sort));
create table pos_deal(
   softid int not null, deal_no varchar(20) not null, branch_no varchar(6), jh_no varchar(2), oper_id varchar(4),
   start_date datetime, end_date datetime, work_amt numeric(24,8), appr_flag varchar(1), appr_date datetime,
   primary key (softid, deal_no));
create table pos_dealflow(
   softid int not null, deal_no varchar(20) not null, deal_type varchar(2) not null, pay_way varchar(3) not null,
   pay_amt numeric(24,8), up_amt numeric(24,8), primary key (softid, deal_no, deal_type, pay_way));
create table pos_log(
   log_id integer primary key autoincrement, softid int not null, flow_id varchar(32), oper_date datetime,
   jh_no varchar(2), oper_id varchar(4), power_id varchar(4), oper_type varchar(30), other_flag varchar(1),
   sheet_no varchar(20), item_id int, oper_txt varchar(200));
create table pos_ycdata(
   softid int not null, flow_id varchar(40) not null, oper_date datetime, yc_type int, sheet_no varchar(20),
   sheet_sort int, branch_no varchar(6), oper_id varchar(4), deal_no varchar(20), item_id int,
   sale_qty numeric(24,8), real_amt numeric(24,8), power_man varchar(4), primary key (softid, flow_id));
-- Online orders taken at the till (UpdataOrderInfo; a shift's orders are summed at its hand-over) and the ID photos
-- of farm-supply sales (UpdataFarmPic, a zip).
create table pos_master_order(
   softid int not null, sheet_no varchar(30) not null, sheet_type varchar(2), branch_no varchar(6), vip_no varchar(30),
   org_amt numeric(24,8), real_amt numeric(24,8), pay_amt numeric(24,8), oper_id varchar(4), jh_no varchar(2),
   oper_date datetime, deal_no varchar(20), order_flag varchar(1), primary key (softid, sheet_no));
create table pos_detail_order(
   softid int not null, sheet_no varchar(30) not null, sheet_sort int not null, item_id int, item_name varchar(100),
   sub_qty numeric(24,8), real_prc numeric(24,8), real_amt numeric(24,8), primary key (softid, sheet_no, sheet_sort));
create table pos_pay_order(
   softid int not null, sheet_no varchar(30) not null, sheet_sort int not null, pay_way varchar(3),
   pay_amt numeric(24,8), primary key (softid, sheet_no, sheet_sort));
create table up_file(
   softid int not null, oper_id varchar(4), file_data blob, up_date datetime default current_timestamp);
-- The version each till runs, sent at its login (UploadLogPosver).
create table log_posver(
   softid int not null, branch_no varchar(6), jh_no varchar(2), oper_id varchar(4), current_ver varchar(20),
   item_ver int, pos_from varchar(10), memo varchar(200), up_date datetime default current_timestamp);
-- Opening clear-downs the back office orders (IsDataClear; an upload older than the newest is refused).
create table data_clear_flow(
   softid int not null, clear_ver int not null, clear_type varchar(2), last_date datetime,
   primary key (softid, clear_ver));

-- Members (the member server's operations): the member, each change of its stored value and points, the top-up plans
-- (pay full_amt, get give_amt more; branch_no '' for every branch), the gifts points buy (num points and add_amt cash
-- for each qty2 pieces, qty the pieces the exchange screen starts with), and the numbers GetFreeNO hands out.
create table vip_info(
   softid int not null, vip_no varchar(30) not null, vipin_id varchar(30), vip_pass varchar(100),
   viptype_no varchar(3), vip_name varchar(60), vip_sex varchar(2), vip_addr varchar(200), vip_tel varchar(30),
   vip_mobile varchar(30), vip_email varchar(60), birth_date varchar(20), vip_status varchar(2),
   start_date varchar(20), end_date varchar(20), is_integral varchar(1), vip_integral numeric(24,8) default 0,
   vip_totamt numeric(24,8) default 0, is_spare varchar(1), spare_amt numeric(24,8) default 0,
   pub_branch varchar(6), pub_date varchar(20), vip_memo varchar(200), wx_openid varchar(100), faceid varchar(100),
   can_credit varchar(1) default '0', credit_amt numeric(24,8) default 0, valid_flag varchar(1) default '0',
   primary key (softid, vip_no));
create table vip_flow(
   flow_id integer primary key autoincrement, softid int not null, vip_no varchar(30) not null,
   flow_type varchar(10), add_cash numeric(24,8), give_amt numeric(24,8), add_integral numeric(24,8),
   spare_amt numeric(24,8), pay_way varchar(3), branch_no varchar(6), jh_no varchar(2), oper_id varchar(4),
   deal_no varchar(20), flow_memo varchar(200), oper_date datetime default current_timestamp);
create table pos_gift(
   softid int not null, item_id int not null, item_name varchar(100), num numeric(24,8), add_amt numeric(24,8),
   qty numeric(24,8), qty2 numeric(24,8), date_start datetime, date_end datetime, primary key (softid, item_id));
create table vip_fullgive(
   softid int not null, branch_no varchar(6) not null default '', full_name varchar(60), full_amt numeric(24,8) not null,
   give_amt numeric(24,8), primary key (softid, branch_no, full_amt));
create table sys_freeno(
   softid int not null, table_id varchar(50) not null, flow_id int not null, primary key (softid, table_id));

-- 031 Tools: the stock a stock-take starts from (DownCheckData), the counts it sends back (UpCheckData, in the fields
-- of 072's CheckUpParam) and the label and print templates (LabNewPrint*, Upload/DownloadPrintModeToServer).
create table jxc_stock(
   softid int not null, branch_no varchar(6) not null, item_id int not null, stock_qty numeric(24,8),
   primary key (softid, branch_no, item_id));
create table pos_checkdata(
   softid int not null, branchNo varchar(6) not null, batch varchar(30) not null, flowId int not null,
   subNo varchar(30), barcode varchar(30), qnty numeric(24,8), inputDate varchar(20),
   up_date datetime default current_timestamp, primary key (softid, branchNo, batch, flowId));
create table sys_posprint_file(
   softid int not null, mode_id varchar(100) not null, mode_type varchar(2) not null, mode_name varchar(100),
   mode_file text, oper_id varchar(4), mode_set text, print_remark varchar(200),
   primary key (softid, mode_type, mode_id));

-- Program versions (ChkVer, GetVer, GetUpdateFiles): a newer version is offered only when a row here names one.
create table sys_ver(
   pro_name varchar(60) not null primary key, ver varchar(20) not null, files varchar(2000));

-- 039 Import (ImService): imported sale lines (ImportData) wait here until CreatePosData makes sales of them.
create table kc_import(
   softid int not null, branch_jg varchar(6), sheet_no varchar(30) not null, item_id int, sku varchar(30),
   item_name varchar(100), unit_no varchar(30), item_size varchar(30), qty numeric(24,8), org_amt numeric(24,8),
   zk_prc numeric(24,8), new_amt numeric(24,8), pay_date varchar(20), sale_man varchar(4), addr varchar(200),
   tel varchar(30), vip_integral numeric(24,8));

-- Item, price and print jobs. Price sheets (SavePmPriceMaster, ApprovePmMaster; the back office may enter
-- them too, approve_flag '0' until approved): approving one makes each line's real_prc its item's sale_prc.
create table pm_master(
   softid int not null, sheet_no varchar(20) not null, branch_no varchar(6), approve_flag varchar(1) default '0',
   prc_type varchar(2), oper_date datetime, oper_id varchar(4), deal_man varchar(4), chg_date datetime,
   memo varchar(200), primary key (softid, sheet_no));
create table pm_detail(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, item_id int not null,
   item_subno varchar(30), item_barcode varchar(30), item_name varchar(100), item_size varchar(30),
   unit_no varchar(30), org_prc numeric(24,8), real_prc numeric(24,8), memo varchar(200),
   primary key (softid, sheet_no, sheet_sort));
-- Pictures a till fetches when it lacks them on disk (GetOtherBigPic), small and big, which the back office puts in
-- with sqlite3's readfile(): an item's by picture number (the till's bi_pic names the file), a member's photo (its
-- file name in vip_info.vip_pic, which the member screens read).
create table bi_pic(
   softid int not null, item_id int not null, pic_sort int not null default 0, pic_path varchar(200),
   small_pic blob, big_pic blob, primary key (softid, item_id, pic_sort));
create table vip_pic(
   softid int not null, vip_no varchar(30) not null, small_pic blob, big_pic blob, primary key (softid, vip_no));
alter table vip_info add column vip_pic varchar(200);
-- Discount-code cards the back office issues (GetZKMLst, UpdatePrintNum): a line of a promotion sheet, for a branch
-- ('' or '*' every branch), by class (clsbrand_flag '1', clsbrand_no) or by item (item_id), a discount (prc_zk '1',
-- prc_zkrate the rate) or a special price (prc_zkrate the price), its term, code (zk_barcode) and times printed.
create table zkm_info(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, branch_no varchar(6),
   clsbrand_flag varchar(1), clsbrand_no varchar(20), item_id int default 0, start_date varchar(20),
   end_date varchar(20), prc_zk varchar(1), prc_zkrate numeric(24,8) default 0, zk_qty int default 0,
   use_qty numeric(24,8) default 0, is_auto varchar(1), is_upzk varchar(1), zkm_no varchar(30),
   zk_barcode varchar(30) not null, m_memo varchar(200), print_num int default 0,
   primary key (softid, sheet_no, sheet_sort));
-- Documents whose items 031's label screens import (GetInStoreMaster/Detail and the like), which the back office
-- enters: trans_no the kind (PI 进货入库, IO 库存调拨, MI 配送入库, MO 配送出库, SO 批发销售, ZP 直配单), from branch_no
-- (to d_branch_no; cust_no the customer of a wholesale), oper_date as 'yyyy-MM-dd HH:mm:ss'; a line's item and quantity.
create table jxc_master(
   softid int not null, sheet_no varchar(30) not null, trans_no varchar(2) not null, branch_no varchar(6),
   d_branch_no varchar(6), cust_no varchar(20), sheet_amt numeric(24,8), oper_id varchar(4), oper_date datetime,
   approve_flag varchar(1), m_memo varchar(200), primary key (softid, sheet_no));
create table jxc_detail(
   softid int not null, sheet_no varchar(30) not null, sheet_sort int not null, item_id int not null,
   sub_qty numeric(24,8) not null default 0, primary key (softid, sheet_no, sheet_sort));
-- The label screens' print history (AddPr): each print, its items and how many labels of each.
create table pr_master(
   softid int not null, sheet_no varchar(30) not null, branch_no varchar(6), oper_id varchar(4), oper_date datetime,
   approve_date datetime, approve_flag varchar(1), m_memo varchar(200), use_sheet varchar(30), use_status varchar(2),
   up_date datetime default current_timestamp, primary key (softid, sheet_no));
create table pr_detail(
   softid int not null, sheet_no varchar(30) not null, sheet_sort int not null, item_id int, input_bar varchar(30),
   in_qty int, primary key (softid, sheet_no, sheet_sort));

-- Shop orders, pick-up orders, purchases and sale queries. Shop orders (GetWshopSaleMasterLst and the
-- operations after it), which the back office enters: order_status 0 new, 1 taken, 2 done, 5 refunding, 6 refunded;
-- payment_status 0 unpaid, 1 paid, 2 part paid; express_status 0 not sent, 1 sent; sell_way A a sale, B the "_TK"
-- refund order a till raises; a line's unit_type 2 its larger unit, its source_price (原价) the sale price unless given.
-- The pays of an order and of its refund order.
create table wshop_t_order(
   softid int not null, order_no varchar(40) not null, branch_no varchar(6), openid varchar(100), nickname varchar(60),
   add_time datetime, confirm_time datetime, payable_amount numeric(24,8) default 0, real_amount numeric(24,8) default 0,
   order_amount numeric(24,8) default 0, order_status varchar(1) default '0', payment_status varchar(1) default '0',
   express_status varchar(1) default '0', express_time datetime, express_no varchar(50), express_fee numeric(24,8) default 0,
   message varchar(200), sell_way varchar(1) default 'A', deliverytype varchar(1), receive_addr varchar(200),
   receive_man varchar(60), receive_mobile varchar(30), primary key (softid, order_no));
create table wshop_t_order_goods(
   softid int not null, order_no varchar(40) not null, sheet_sort int not null, item_id int, item_name varchar(100),
   item_subno varchar(30), sale_price numeric(24,8), source_price numeric(24,8), sale_qnty numeric(24,8),
   special_type varchar(2), point numeric(24,8), promotion_no varchar(30) default '', color_id int, cm_id int,
   color_name varchar(30), cm_name varchar(30), unit_type varchar(1) default '1', unit_factor numeric(24,8) default 1,
   primary key (softid, order_no, sheet_sort));
create trigger wshop_t_order_goods_ins after insert on wshop_t_order_goods when new.source_price is null begin
   update wshop_t_order_goods set source_price = new.sale_price where rowid = new.rowid; end;
create table wshop_t_payment(
   softid int not null, payment_no varchar(40) not null, payment_time datetime, payment_man varchar(60),
   order_no varchar(40) not null, payment_amount numeric(24,8), payment_way varchar(1), coin_no varchar(10),
   coin_rate numeric(24,8), payment_type varchar(2), device_info varchar(60), trade_type varchar(20),
   bank_type varchar(20), transaction_id varchar(64), refund_id varchar(64), refund_channel varchar(20),
   org_payment_no varchar(40), gift_no varchar(40), fare_num1 varchar(30), fare_num2 varchar(30), fare_num3 varchar(30),
   primary key (softid, payment_no));
-- Pick-up orders (SelectPosOrderInfo, UpPosOrderInfo): the till orders above, with what the pick-up screens read of them
-- (the customer, the amount and date of the order, the pick-up code and password the back office may give) and what
-- the pick-up writes (the settling sale, where it was picked up); the lines keep what the settling sale needs.
alter table pos_master_order add column cust_name varchar(60);
alter table pos_master_order add column cust_tel varchar(30);
alter table pos_master_order add column cust_addr varchar(200);
alter table pos_master_order add column order_amt numeric(24,8);
alter table pos_master_order add column order_date datetime;
alter table pos_master_order add column pos_frm varchar(30);
alter table pos_master_order add column sale_sheet varchar(30);
alter table pos_master_order add column th_barcode varchar(30);
alter table pos_master_order add column th_pass varchar(30);
alter table pos_detail_order add column oper_date datetime;
alter table pos_detail_order add column item_subno varchar(30);
alter table pos_detail_order add column input_bar varchar(30);
alter table pos_detail_order add column sell_way varchar(2);
alter table pos_detail_order add column unit_type varchar(1);
alter table pos_detail_order add column unit_no varchar(30);
alter table pos_detail_order add column unit_pack numeric(24,8);
alter table pos_detail_order add column org_prc numeric(24,8);
alter table pos_detail_order add column org_amt numeric(24,8);

-- Member file, stored goods, debts and vouchers: goods a member stores from a sale (flow_type 'I') and takes
-- out ('O'), the members' debts (the back office's credit sales: needpay_amt is what is left to pay), the points
-- rebate rules of a member type (retu_type '00' whole multiples of start_integral; retu_rate the cash a point) and the
-- gift vouchers (card_status as the pay screens ask for it, '4','5','6' usable; vip_no the member it is issued to).
create table vip_storage(
   flow_id integer primary key autoincrement, softid int not null, vip_no varchar(30) not null, item_id int not null,
   sheet_no varchar(30), flow_type varchar(1) not null, qty numeric(24,8) not null, branch_no varchar(6),
   oper_id varchar(4), sale_man varchar(4), pc_no varchar(30), memo varchar(200), oper_date varchar(30));
create table rp_vipdebt(
   softid int not null, vip_no varchar(30) not null, sheet_no varchar(30) not null, oper_date varchar(20),
   branch_no varchar(6), debt_amt numeric(24,8) default 0, settle_amt numeric(24,8) default 0, free_amt numeric(24,8) default 0,
   needpay_amt numeric(24,8) default 0, settle_flag varchar(1) default '0', primary key (softid, vip_no, sheet_no));
create table vip_retu(
   softid int not null, viptype_no varchar(3) not null, viptype_name varchar(60), retu_type varchar(2),
   start_integral numeric(24,8), retu_rate numeric(24,8), use_integral numeric(24,8), primary key (softid, viptype_no));
create table vip_token(
   softid int not null, card_id varchar(30) not null, cp_type varchar(10), cp_name varchar(60), cp_barcode varchar(30),
   cp_value numeric(24,8) default 0, low_amt numeric(24,8) default 0, card_status varchar(1), start_date varchar(20), end_date varchar(20),
   vip_no varchar(30), create_branch varchar(6), create_time varchar(20), publish_branch varchar(6), pub_man varchar(4),
   pub_time varchar(20), branch_jg varchar(6), primary key (softid, card_id));

-- Stock, settings and hand-in jobs. The clothing trade's stock by colour and size (jxc_stockmore; jxc_stock
-- above holds the other trades'), with the colours, sizes and the colour/size bar codes of each item, as the tills'
-- Down.pos has them; the settings each till uploads (UploadSetup: its Config.xml, compressed) for the tills of its
-- branch to download; the cashiers' hand-in sheets of a shift (CashierPayout), numbered by the service.
create table bi_color(
   softid int not null, color_id int not null, color_no varchar(20), color_name varchar(30), color_sort int default 0,
   primary key (softid, color_id));
create table bi_cm(
   softid int not null, cm_id int not null, cm_no varchar(20), cm_name varchar(30), cm_sort int default 0,
   primary key (softid, cm_id));
create table bi_itemcolorcm(
   softid int not null, item_id int not null, color_id int not null, cm_id int not null, colorcm_bar varchar(30),
   primary key (softid, item_id, color_id, cm_id));
create table jxc_stockmore(
   softid int not null, branch_no varchar(6) not null, item_id int not null, color_id int not null, cm_id int not null,
   stock_qty numeric(24,8), primary key (softid, branch_no, item_id, color_id, cm_id));
create table pos_setupbak(
   softid int not null, branch_no varchar(6) not null, jh_no varchar(2) not null, setup_txt text, up_date datetime,
   primary key (softid, branch_no, jh_no));
create table pos_deal_fundmaster(
   softid int not null, sheet_no varchar(30) not null, oper_id varchar(4), cashier_no varchar(4), branch_no varchar(6),
   memo varchar(200), oper_date datetime, primary key (softid, sheet_no));
create table pos_deal_funddetail(
   softid int not null, sheet_no varchar(30) not null, sheet_sort int not null, deal_type varchar(2), deal_no varchar(20),
   pay_way varchar(3), pay_amt numeric(24,8), fact_amt numeric(24,8), memo varchar(200),
   primary key (softid, sheet_no, sheet_sort));
-- Purchases (SelectPoMaster, AddPI, AddRO and the look-ups they go with). The purchase orders the back office enters
-- (approve_flag 1 approved; order_status 01 once a receipt was made against it), the receipts (进货单) the tills make
-- of them or without one and the returns (退货单) of a receipt's lines (voucher_no/voucher_sort the order's or the
-- receipt's line), both approve_flag 0 until the back office approves them (ret_flag 1: a receipt returned from).
create table po_master(
   softid int not null, sheet_no varchar(20) not null, sup_no varchar(20), sup_name varchar(100), branch_no varchar(6),
   sheet_amt numeric(24,8), order_amt numeric(24,8), oper_id varchar(4), deal_man varchar(4), oper_date datetime,
   approve_date datetime, valid_date datetime, approve_flag varchar(1) default '0', m_memo varchar(200),
   ret_flag varchar(1) default '0', order_status varchar(2) default '00', primary key (softid, sheet_no));
create table po_detail(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, item_id int not null, input_bar varchar(30),
   item_subno varchar(30), item_barcode varchar(30), item_name varchar(100), item_size varchar(30), unit_no varchar(30),
   max_pack numeric(24,8), max_qty numeric(24,8), in_qty numeric(24,8), sub_qty numeric(24,8), give_qty numeric(24,8) default 0,
   pi_qty numeric(24,8), sale_prc numeric(24,8), sale_amt numeric(24,8), org_prc numeric(24,8), real_prc numeric(24,8),
   zk_rate numeric(24,8), org_amt numeric(24,8), sub_amt numeric(24,8), valid_date datetime, m_memo varchar(200),
   curr_pack numeric(24,8), primary key (softid, sheet_no, sheet_sort));
create table pi_master(
   softid int not null, sheet_no varchar(20) not null, voucher_no varchar(20), sup_no varchar(20), sup_name varchar(100),
   branch_no varchar(6), sheet_amt numeric(24,8), oper_id varchar(4), deal_man varchar(4), oper_date datetime,
   approve_date datetime, pay_date datetime, approve_flag varchar(1) default '0', m_memo varchar(200), pos_frm varchar(30),
   ret_flag varchar(1) default '0', primary key (softid, sheet_no));
create table pi_detail(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, item_id int not null, input_bar varchar(30),
   item_subno varchar(30), item_barcode varchar(30), item_name varchar(100), item_size varchar(30), unit_no varchar(30),
   max_pack numeric(24,8), max_qty numeric(24,8), in_qty numeric(24,8), sub_qty numeric(24,8), give_qty numeric(24,8) default 0,
   org_prc numeric(24,8), real_prc numeric(24,8), sale_prc numeric(24,8), sale_amt numeric(24,8), zk_rate numeric(24,8),
   org_amt numeric(24,8), sub_amt numeric(24,8), birth_date datetime, valid_date datetime, m_memo varchar(200),
   curr_pack numeric(24,8), voucher_no varchar(20), voucher_sort int, ret_qty numeric(24,8),
   primary key (softid, sheet_no, sheet_sort));
create table ro_master(
   softid int not null, sheet_no varchar(20) not null, voucher_no varchar(20), sup_no varchar(20), sup_name varchar(100),
   branch_no varchar(6), sheet_amt numeric(24,8), repay_amt numeric(24,8), oper_id varchar(4), deal_man varchar(4),
   oper_date datetime, approve_date datetime, pay_date datetime, approve_flag varchar(1) default '0', m_memo varchar(200),
   primary key (softid, sheet_no));
create table ro_detail(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, item_id int not null, input_bar varchar(30),
   item_subno varchar(30), item_barcode varchar(30), item_name varchar(100), item_size varchar(30), unit_no varchar(30),
   max_pack numeric(24,8), max_qty numeric(24,8), in_qty numeric(24,8), ret_qty numeric(24,8), sub_qty numeric(24,8),
   give_qty numeric(24,8) default 0, org_prc numeric(24,8), real_prc numeric(24,8), sale_prc numeric(24,8),
   sale_amt numeric(24,8), zk_rate numeric(24,8), org_amt numeric(24,8), sub_amt numeric(24,8), valid_date datetime,
   birth_date datetime, m_memo varchar(200), voucher_no varchar(20), voucher_sort int, curr_pack numeric(24,8),
   primary key (softid, sheet_no, sheet_sort));
