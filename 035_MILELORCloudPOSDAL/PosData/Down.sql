-- Base schema of the Cloud programs' local data file PosData/Down.pos (what 049's DbHelperSQLite opens for
-- DbOperate.Down and the other names it maps there): the data the central service hands down (settings, terminals,
-- operators and roles for the offline login, items, barcodes, classes, prices, pay ways, promotions, member types
-- and points rules) and the local tables that 035's classes keep in Down.pos (held sales, DalSheetNo's counter).
-- It is at the newest version of 035's DalUpgrade.GetDownLst: it holds the columns those steps add
-- (bi_item.valid_flag and valid_days, pos_specresult.month_str, sys_oper.notrptsup) and records that version in
-- sys_param (softid 0, sys_id 1015), so an offline first start, where the loading screen runs no upgrade, can sell
-- and a later upgrade finds nothing to do. A download inserts the rows it gets (044 TransCommon, which deletes
-- first only for bi_item, bi_item_other, bi_item_status, nz_sour_bar, pos_nospec and vip_integralamt); each other
-- keyed table has a BEFORE INSERT trigger that deletes the row with the same key, so a changed row replaces the old
-- one.
-- A "_bak" table keeps the rows deleted on the server. No operator, role, grant or licence row is shipped.
-- The build makes Down.pos from this file with `sqlite3 Down.pos < Down.sql` (PosData.targets beside it).
-- Settings, terminals, operators and roles (the offline login reads sys_oper and sys_role), download bookkeeping.
create table sys_param(
   softid int not null, sys_id varchar(20) not null, sys_value varchar(254), is_disp varchar(1),
   primary key (softid, sys_id));
insert into sys_param(softid, sys_id, sys_value) values (0, '1015', '20240511.01');
create table sys_system(
   softid int not null, sys_id varchar(20) not null, sys_name varchar(100), sys_value varchar(254),
   sys_default varchar(254), value_type varchar(1), value_min varchar(30), value_max varchar(30), module_id int,
   sys_sort int, is_disp varchar(1), change_flag varchar(1), item_ver int, last_date datetime,
   last_change int default 0);
create table sys_system_branch(
   softid int not null, branch_no varchar(6) not null, sys_id varchar(20) not null, sys_value varchar(254),
   last_date datetime, last_change int default 0, primary key (softid, sys_id, branch_no));
create trigger tg_insert_sys_system_branch before insert on sys_system_branch for each row begin
   delete from sys_system_branch where softid = new.softid and sys_id = new.sys_id and branch_no = new.branch_no; end;
create table zdy_system_branch(
   softid int not null, branch_no varchar(6) not null, sys_id varchar(20) not null, sys_value varchar(254),
   primary key (softid, sys_id, branch_no));
create trigger tg_insert_zdy_system_branch before insert on zdy_system_branch for each row begin
   delete from zdy_system_branch where softid = new.softid and sys_id = new.sys_id and branch_no = new.branch_no; end;
create table sys_code(
   softid int not null, code_type varchar(20) not null, code_no varchar(20) not null, code_name varchar(250),
   code_value varchar(250), num_value decimal(24,8), is_system varchar(1), item_ver int, last_date datetime);
create table sys_menu_code(
   softid int not null, branch_no varchar(10), jh_no varchar(10), code_no varchar(20) not null,
   code_type varchar(10) not null, code_key varchar(10), code_name varchar(100), code_value varchar(100),
   last_date datetime, last_change int default 0, primary key (softid, branch_no, jh_no, code_no));
-- The template of the function codes (code_type '10', softid 0, branch '0000', till '00') that 035 DalMenuCode copies
-- to a till: one per key that 019's more-functions panel (FrmMoreFood.button_Click) handles (043's fork handles all
-- but integralexchange and dealDown), in the order (code_value) whose first eight the sale screen's function buttons
-- take (019 FrmMainFood.LoadBtnMenu).
insert into sys_menu_code(softid, branch_no, jh_no, code_no, code_type, code_key, code_name, code_value) values
   (0, '0000', '00', '1001', '10', 'saleman', '销售员', '1'),
   (0, '0000', '00', '1002', '10', 'give', '赠菜', '2'),
   (0, '0000', '00', '1003', '10', 'orderDiscount', '整单折扣', '3'),
   (0, '0000', '00', '1004', '10', 'lockscreen', '锁屏', '4'),
   (0, '0000', '00', '1005', '10', 'free', '免单', '5'),
   (0, '0000', '00', '1006', '10', 'saleQuery', '销售查询', '6'),
   (0, '0000', '00', '1007', '10', 'queryitem', '查菜品', '7'),
   (0, '0000', '00', '1008', '10', 'cashbox', '钱箱', '8'),
   (0, '0000', '00', '1009', '10', 'memo', '备注', '9'),
   (0, '0000', '00', '1010', '10', 'discount', '折扣', '10'),
   (0, '0000', '00', '1011', '10', 'allDel', '全部删除', '11'),
   (0, '0000', '00', '1012', '10', 'setup', '设置', '12'),
   (0, '0000', '00', '1013', '10', 'integralexchange', '积分兑换', '13'),
   (0, '0000', '00', '1014', '10', 'openMgr', '开班管理', '14'),
   (0, '0000', '00', '1015', '10', 'changeDeal', '交接班', '15'),
   (0, '0000', '00', '1016', '10', 'downdata', '下载数据', '16'),
   (0, '0000', '00', '1017', '10', 'updata', '上传数据', '17'),
   (0, '0000', '00', '1018', '10', 'saleret', '销售退货', '18'),
   (0, '0000', '00', '1019', '10', 'dealQuery', '交班查询', '19'),
   (0, '0000', '00', '1020', '10', 'tempItemName', '临时菜品改名', '20'),
   (0, '0000', '00', '1021', '10', 'dealDown', '日结', '21');
create table sys_jh(
   softid int not null, branch_no varchar(6) not null, jh_no varchar(2) not null, jh_name varchar(100),
   jh_terminal varchar(100), primary key (softid, branch_no, jh_no));
create trigger tg_insert_sys_jh before insert on sys_jh for each row begin
   delete from sys_jh where softid = new.softid and branch_no = new.branch_no and jh_no = new.jh_no; end;
create table sys_exeplan(
   softid int not null, oper_id varchar(4), start_date datetime, end_date datetime, start_time varchar(8),
   end_time varchar(8), status varchar(2), last_date datetime, last_change int default 0);
create table sys_oper(
   softid int not null, oper_id varchar(4) not null, oper_name varchar(60), oper_pw varchar(100),
   branch_no varchar(6), role_id int, oper_status varchar(2), is_yyy varchar(1), oper_qq varchar(30),
   oper_email varchar(60), oper_mobil varchar(30), notrptsup char(1) default '0', primary key (softid, oper_id));
create trigger tg_insert_sys_oper before insert on sys_oper for each row begin
   delete from sys_oper where softid = new.softid and oper_id = new.oper_id; end;
create table sys_oper_bak(
   softid int not null, oper_id varchar(4) not null, oper_name varchar(60), oper_pw varchar(100),
   branch_no varchar(6), role_id int, oper_status varchar(2), is_yyy varchar(1), oper_qq varchar(30),
   oper_email varchar(60), oper_mobil varchar(30), primary key (softid, oper_id));
create table sys_oper_branch(
   softid int not null, oper_id varchar(4) not null, branch_jg varchar(4) not null,
   primary key (softid, oper_id, branch_jg));
create trigger tg_insert_sys_oper_branch before insert on sys_oper_branch for each row begin
   delete from sys_oper_branch where softid = new.softid and oper_id = new.oper_id and branch_jg = new.branch_jg; end;
create table sys_role(
   softid int not null, role_id int not null, pos_grant varchar(8000), pos_grant_val varchar(8000),
   primary key (softid, role_id));
create trigger tg_insert_sys_role before insert on sys_role for each row begin
   delete from sys_role where softid = new.softid and role_id = new.role_id; end;
create table sys_role_bak(
   softid int not null, role_id int not null, pos_grant varchar(8000), pos_grant_val varchar(8000),
   primary key (softid, role_id));
create table sys_rolegrant(
   softid int not null);
create table sys_branchdata(
   softid int not null, branch_no varchar(6) not null, data_no varchar(20) not null,
   primary key (softid, branch_no, data_no));
create trigger tg_insert_sys_branchdata before insert on sys_branchdata for each row begin
   delete from sys_branchdata where softid = new.softid and branch_no = new.branch_no and data_no = new.data_no; end;
create table bi_branch(
   softid int not null, branch_no varchar(6) not null, branch_name varchar(100), parent_no varchar(6),
   branch_type varchar(2), branch_status varchar(2), branch_addr varchar(200), branch_zip varchar(10),
   branch_tel varchar(30), branch_fax varchar(30), branch_man varchar(30), branch_email varchar(60),
   primary key (softid, branch_no));
create trigger tg_insert_bi_branch before insert on bi_branch for each row begin
   delete from bi_branch where softid = new.softid and branch_no = new.branch_no; end;
create table bi_branch_bak(
   softid int not null, branch_no varchar(6) not null, branch_name varchar(100), parent_no varchar(6),
   branch_type varchar(2), branch_status varchar(2), branch_addr varchar(200), branch_zip varchar(10),
   branch_tel varchar(30), branch_fax varchar(30), branch_man varchar(30), branch_email varchar(60),
   primary key (softid, branch_no));
create table bw_tab_fielddesc(
   softid int not null, table_name varchar(50) not null, field_name varchar(50) not null, field_desc varchar(100),
   data_type varchar(20), display_flag varchar(1), field_order int, log_flag varchar(1), pos_trade varchar(20));
create table cm_trans(
   softid int not null, branch_no varchar(6) not null, table_id varchar(50) not null, IsBranch int default 0,
   up_flag int default 0, down_flag int default -1, can_up int default 0, can_down int default 1);
create table data_clear_flow(
   softid int not null, clear_ver varchar(20), clear_type varchar(2), last_date datetime);
-- Items, barcodes, classes, brands, suppliers, branch prices, colours and sizes, set items, tastes, pictures.
-- bi_item holds too what 031's barcode and label screens read of an item (021 BizItemInfo.DtToMold): origin, year,
-- season and sex, the barcode counts, the fabrics.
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
   item_sort int default 0, poison_flag varchar(1), nz_no varchar(50), sour_bar varchar(50), zl_type varchar(30),
   jx_type varchar(30), birth_com varchar(100), item_memo varchar(200), str_memo1 varchar(100),
   str_memo2 varchar(100), str_memo3 varchar(100), num_memo1 decimal(24,8), num_memo2 decimal(24,8),
   num_memo3 decimal(24,8), valid_flag varchar(1) default '0', valid_days int(11) default 0,
   item_area varchar(100), item_year varchar(20), item_season varchar(20), item_sex varchar(10),
   bar_qty int default 0, big_barqty int default 0, fabric varchar(100), base_fabric varchar(100),
   primary key (softid, item_id));
create table bi_item_bak(
   softid int not null, item_id int not null, item_subno varchar(30), item_barcode varchar(30),
   item_name varchar(100), item_alias varchar(100), py_code varchar(100), cls_no varchar(20), brand_no varchar(15),
   sup_no varchar(15), item_flag varchar(2), unit_no varchar(30), maxunit_no varchar(30), unit_factor decimal(24,8),
   item_size varchar(30), in_prc decimal(24,8), sale_prc decimal(24,8), vip_prc decimal(24,8),
   vip_prc2 decimal(24,8), vip_prc3 decimal(24,8), togo_prc decimal(24,8), lowsale_prc decimal(24,8),
   big_barcode varchar(30), big_inprc decimal(24,8), big_saleprc decimal(24,8), big_vipprc decimal(24,8),
   big_vipprc2 decimal(24,8), big_vipprc3 decimal(24,8), big_togoprc decimal(24,8), item_status varchar(2),
   integral_rate decimal(24,8), sale_flag varchar(1), stock_flag varchar(1), zk_flag varchar(1),
   chgprc_flag varchar(1), itemcs_flag varchar(1), print_flag varchar(1), cs_flag varchar(2),
   item_sort int default 0, poison_flag varchar(1), nz_no varchar(50), sour_bar varchar(50), zl_type varchar(30),
   jx_type varchar(30), birth_com varchar(100), item_memo varchar(200), str_memo1 varchar(100),
   str_memo2 varchar(100), str_memo3 varchar(100), num_memo1 decimal(24,8), num_memo2 decimal(24,8),
   num_memo3 decimal(24,8), primary key (softid, item_id));
create table bi_item_other(
   softid int not null, item_id int not null);
create table bi_item_status(
   softid int not null, item_id int not null, branch_jg varchar(4) not null, item_status varchar(2));
create table bi_itembar(
   softid int not null, item_id int not null, item_barcode varchar(30) not null, unit_type varchar(1) default 'A',
   color_id int, cm_id int, bar_memo varchar(100), last_date datetime, last_change int default 0,
   primary key (softid, item_id, item_barcode));
create trigger tg_insert_bi_itembar before insert on bi_itembar for each row begin
   delete from bi_itembar
   where softid = new.softid and item_id = new.item_id and item_barcode = new.item_barcode; end;
create table bi_cls(
   softid int not null, cls_no varchar(20) not null, cls_name varchar(60), parent_no varchar(20),
   pos_disp varchar(1), cls_sort int default 0, cmp_flag varchar(1), primary key (softid, cls_no));
create trigger tg_insert_bi_cls before insert on bi_cls for each row begin
   delete from bi_cls where softid = new.softid and cls_no = new.cls_no; end;
create table bi_cls_bak(
   softid int not null, cls_no varchar(20) not null, cls_name varchar(60), parent_no varchar(20),
   pos_disp varchar(1), cls_sort int default 0, cmp_flag varchar(1), primary key (softid, cls_no));
create table bi_brand(
   softid int not null, brand_no varchar(15) not null, brand_name varchar(60), primary key (softid, brand_no));
create trigger tg_insert_bi_brand before insert on bi_brand for each row begin
   delete from bi_brand where softid = new.softid and brand_no = new.brand_no; end;
create table bi_brand_bak(
   softid int not null, brand_no varchar(15) not null, brand_name varchar(60), primary key (softid, brand_no));
create table bi_sup(
   softid int not null, sup_no varchar(15) not null, sup_name varchar(100), sup_py varchar(100),
   primary key (softid, sup_no));
create trigger tg_insert_bi_sup before insert on bi_sup for each row begin
   delete from bi_sup where softid = new.softid and sup_no = new.sup_no; end;
create table bi_sup_bak(
   softid int not null, sup_no varchar(15) not null, sup_name varchar(100), sup_py varchar(100),
   primary key (softid, sup_no));
create table bi_sup_branch(
   softid int not null, sup_no varchar(15) not null, branch_jg varchar(4) not null,
   primary key (softid, sup_no, branch_jg));
create trigger tg_insert_bi_sup_branch before insert on bi_sup_branch for each row begin
   delete from bi_sup_branch where softid = new.softid and sup_no = new.sup_no and branch_jg = new.branch_jg; end;
create table bi_distprc(
   softid int not null, branch_no varchar(6) not null, item_id int not null, prc_type varchar(3) not null,
   item_prc decimal(24,8), use_flag varchar(1), primary key (softid, branch_no, item_id, prc_type));
create trigger tg_insert_bi_distprc before insert on bi_distprc for each row begin
   delete from bi_distprc
   where softid = new.softid and branch_no = new.branch_no and item_id = new.item_id and
      prc_type = new.prc_type; end;
create table bi_distprc_bak(
   softid int not null, branch_no varchar(6) not null, item_id int not null, prc_type varchar(3) not null,
   item_prc decimal(24,8), use_flag varchar(1), primary key (softid, branch_no, item_id, prc_type));
create table bi_size(
   softid int not null, item_id int not null, item_size varchar(30) not null, sale_prc decimal(24,8),
   togo_prc decimal(24,8), vip_prc decimal(24,8), vip_prc2 decimal(24,8), vip_prc3 decimal(24,8),
   primary key (softid, item_id, item_size));
create trigger tg_insert_bi_size before insert on bi_size for each row begin
   delete from bi_size where softid = new.softid and item_id = new.item_id and item_size = new.item_size; end;
create table bi_distsize(
   softid int not null, branch_no varchar(6) not null, item_id int not null, item_size varchar(30) not null,
   prc_type varchar(3) not null, item_prc decimal(24,8),
   primary key (softid, branch_no, item_id, item_size, prc_type));
create trigger tg_insert_bi_distsize before insert on bi_distsize for each row begin
   delete from bi_distsize
   where softid = new.softid and branch_no = new.branch_no and item_id = new.item_id and
      item_size = new.item_size and prc_type = new.prc_type; end;
create table bi_color(
   softid int not null, color_id int not null, color_no varchar(20), color_name varchar(30),
   color_sort int default 0, primary key (softid, color_id));
create trigger tg_insert_bi_color before insert on bi_color for each row begin
   delete from bi_color where softid = new.softid and color_id = new.color_id; end;
create table bi_color_bak(
   softid int not null, color_id int not null, color_no varchar(20), color_name varchar(30),
   color_sort int default 0, primary key (softid, color_id));
create table bi_cm(
   softid int not null, cm_id int not null, cm_no varchar(20), cm_name varchar(30), cm_sort int default 0,
   primary key (softid, cm_id));
create trigger tg_insert_bi_cm before insert on bi_cm for each row begin
   delete from bi_cm where softid = new.softid and cm_id = new.cm_id; end;
create table bi_cm_bak(
   softid int not null, cm_id int not null, cm_no varchar(20), cm_name varchar(30), cm_sort int default 0,
   primary key (softid, cm_id));
create table bi_itemcolorcm(
   softid int not null, item_id int not null, color_id int not null, cm_id int not null, colorcm_bar varchar(30),
   display_flag varchar(1), last_date datetime, last_change int default 0,
   primary key (softid, item_id, color_id, cm_id));
create trigger tg_insert_bi_itemcolorcm before insert on bi_itemcolorcm for each row begin
   delete from bi_itemcolorcm
   where softid = new.softid and item_id = new.item_id and color_id = new.color_id and cm_id = new.cm_id; end;
create table bi_itemcolorcm_bak(
   softid int not null, item_id int not null, color_id int not null, cm_id int not null, colorcm_bar varchar(30),
   display_flag varchar(1), last_date datetime, last_change int default 0,
   primary key (softid, item_id, color_id, cm_id));
create table bi_cssc(
   softid int not null, master_id int not null, detail_id int not null, primary key (softid, master_id, detail_id));
create trigger tg_insert_bi_cssc before insert on bi_cssc for each row begin
   delete from bi_cssc where softid = new.softid and master_id = new.master_id and detail_id = new.detail_id; end;
create table bi_itemcs(
   softid int not null, item_id int not null, child_id int not null, cs_qty decimal(24,8) default 1,
   primary key (softid, item_id, child_id));
create trigger tg_insert_bi_itemcs before insert on bi_itemcs for each row begin
   delete from bi_itemcs where softid = new.softid and item_id = new.item_id and child_id = new.child_id; end;
create table bi_itemcs_detail(
   softid int not null, item_id int not null, child_id int not null, chg_id int not null,
   cs_qty decimal(24,8) default 1, add_amt decimal(24,8) default 0, primary key (softid, item_id, child_id, chg_id));
create trigger tg_insert_bi_itemcs_detail before insert on bi_itemcs_detail for each row begin
   delete from bi_itemcs_detail
   where softid = new.softid and item_id = new.item_id and child_id = new.child_id and chg_id = new.chg_id; end;
create table bi_taste(
   softid int not null, taste_no varchar(3) not null, taste_name varchar(60), taste_type varchar(10),
   py_code varchar(100), qty_dou varchar(1), add_type varchar(2), add_range decimal(24,8), taste_sort int default 0,
   addchg_flag varchar(1) default '0', primary key (softid, taste_no));
create trigger tg_insert_bi_taste before insert on bi_taste for each row begin
   delete from bi_taste where softid = new.softid and taste_no = new.taste_no; end;
create table bi_itemtaste(
   softid int not null, item_id int not null, taste_no varchar(3) not null, primary key (softid, item_id, taste_no));
create trigger tg_insert_bi_itemtaste before insert on bi_itemtaste for each row begin
   delete from bi_itemtaste where softid = new.softid and item_id = new.item_id and taste_no = new.taste_no; end;
create table bi_sect(
   softid int not null, sect_no varchar(2) not null, sect_name varchar(60), start_time varchar(10),
   primary key (softid, sect_no));
create trigger tg_insert_bi_sect before insert on bi_sect for each row begin
   delete from bi_sect where softid = new.softid and sect_no = new.sect_no; end;
create table bi_pic(
   softid int not null, item_id int not null, pic_sort int not null default 0, pic_path varchar(200),
   last_date datetime, primary key (softid, item_id, pic_sort));
create trigger tg_insert_bi_pic before insert on bi_pic for each row begin
   delete from bi_pic where softid = new.softid and item_id = new.item_id and pic_sort = new.pic_sort; end;
create table bi_pic_bak(
   softid int not null, item_id int not null, pic_sort int not null default 0, pic_path varchar(200),
   last_date datetime, primary key (softid, item_id, pic_sort));
create table bi_otherpic(
   softid int not null, pic_type varchar(10) not null, data_no varchar(20) not null, pic_path varchar(200),
   primary key (softid, pic_type, data_no));
create trigger tg_insert_bi_otherpic before insert on bi_otherpic for each row begin
   delete from bi_otherpic where softid = new.softid and pic_type = new.pic_type and data_no = new.data_no; end;
create table bi_stockminmax(
   softid int not null);
create table nz_sour_bar(
   softid int not null, item_id int not null, nz_no_qrcode varchar(255) not null, nz_no varchar(50),
   item_size varchar(30));
create table jxc_stock(
   softid int not null, branch_no varchar(6) not null, item_id int not null, stock_qty decimal(24,8),
   primary key (softid, branch_no, item_id));
create trigger tg_insert_jxc_stock before insert on jxc_stock for each row begin
   delete from jxc_stock where softid = new.softid and branch_no = new.branch_no and item_id = new.item_id; end;
create table add_item(
   softid int not null, item_id int not null, primary key (softid, item_id));
create trigger tg_insert_add_item before insert on add_item for each row begin
   delete from add_item where softid = new.softid and item_id = new.item_id; end;
create table add_meta(
   softid int not null, meta_id int not null, meta_path varchar(200), file_length int, primary key (softid, meta_id));
create trigger tg_insert_add_meta before insert on add_meta for each row begin
   delete from add_meta where softid = new.softid and meta_id = new.meta_id; end;
create table add_itemmeta(
   softid int not null, item_id int not null, meta_id int not null, primary key (softid, item_id, meta_id));
create trigger tg_insert_add_itemmeta before insert on add_itemmeta for each row begin
   delete from add_itemmeta where softid = new.softid and item_id = new.item_id and meta_id = new.meta_id; end;
create table add_play(
   softid int not null, branch_no varchar(6) not null, item_id int not null,
   primary key (softid, branch_no, item_id));
create trigger tg_insert_add_play before insert on add_play for each row begin
   delete from add_play where softid = new.softid and branch_no = new.branch_no and item_id = new.item_id; end;
-- Pay ways (bi_payinfotmp is the local list of shown pay ways and their hot keys; each pay way downloaded joins it,
-- numbered after the shown ones as 参数设置's 支付方式 numbers them: the pay screens place a key by its item_sort).
create table bi_payinfo(
   softid int not null, pay_way varchar(3) not null, pay_name varchar(60), is_integral varchar(1), is_zk varchar(1),
   zk_rate decimal(24,8), coin_rate decimal(24,8), default_value varchar(50), display_flag varchar(1),
   is_system varchar(1), item_ver int);
create table bi_payinfo_bak(
   softid int not null, pay_way varchar(3) not null, pay_name varchar(60), is_integral varchar(1), is_zk varchar(1),
   zk_rate decimal(24,8), coin_rate decimal(24,8), default_value varchar(50), display_flag varchar(1),
   is_system varchar(1), item_ver int);
create table bi_payinfotmp(
   softid int, pay_way varchar(3) not null, display_flag varchar(1), is_showflag varchar(1), hot_key varchar(10),
   item_sort int default 0, is_system varchar(1));
create trigger tg_insert_bi_payinfo after insert on bi_payinfo for each row
   when not exists (select 1 from bi_payinfotmp where pay_way = new.pay_way) begin
   insert into bi_payinfotmp(softid, pay_way, display_flag, is_showflag, item_sort, is_system)
   values (new.softid, new.pay_way, new.display_flag, '1',
      case when new.display_flag = '0' then 99 else (select ifnull(max(item_sort), 0) + 1 from bi_payinfotmp where item_sort < 99) end,
      new.is_system); end;
-- Promotions, discount codes and set packs.
create table pos_specresult(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, sheet_type varchar(2),
   branch_no varchar(6), item_id int, clsbrand_flag varchar(1), clsbrand_no varchar(20), vip_type varchar(30),
   unit_type varchar(1), prc_zk varchar(2), prc_zkrate decimal(24,8), is_integral varchar(1), limit_type varchar(2),
   limit_qty decimal(24,8), more_value decimal(24,8), sel_qty decimal(24,8), dou_flag varchar(1),
   start_date datetime, end_date datetime, start_time varchar(8), end_time varchar(8), week_str varchar(7),
   display_flag varchar(1), last_date datetime, month_str varchar(31) default null,
   primary key (softid, sheet_no, sheet_sort));
create trigger tg_insert_pos_specresult before insert on pos_specresult for each row begin
   delete from pos_specresult
   where softid = new.softid and sheet_no = new.sheet_no and sheet_sort = new.sheet_sort; end;
create table pos_specresult_give(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, give_type varchar(2), item_id int,
   add_amt decimal(24,8), give_amtqty decimal(24,8), primary key (softid, sheet_no, sheet_sort));
create trigger tg_insert_pos_specresult_give before insert on pos_specresult_give for each row begin
   delete from pos_specresult_give
   where softid = new.softid and sheet_no = new.sheet_no and sheet_sort = new.sheet_sort; end;
create table pos_moreadd_detail(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, item_id int,
   clsbrand_no varchar(20), primary key (softid, sheet_no, sheet_sort));
create trigger tg_insert_pos_moreadd_detail before insert on pos_moreadd_detail for each row begin
   delete from pos_moreadd_detail
   where softid = new.softid and sheet_no = new.sheet_no and sheet_sort = new.sheet_sort; end;
create table pos_specresult_zkm(
   softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, zkm_no varchar(20),
   branch_no varchar(6), item_id int, clsbrand_no varchar(20), prc_zk varchar(2), prc_zkrate decimal(24,8),
   is_auto varchar(1), is_upzk varchar(1), display_flag varchar(1), start_date datetime, end_date datetime,
   primary key (softid, sheet_no, sheet_sort));
create trigger tg_insert_pos_specresult_zkm before insert on pos_specresult_zkm for each row begin
   delete from pos_specresult_zkm
   where softid = new.softid and sheet_no = new.sheet_no and sheet_sort = new.sheet_sort; end;
create table pos_specresult_zkm_barcode(
   softid int not null, zk_barcode varchar(30) not null, sheet_no varchar(20), sheet_sort int, zkm_no varchar(20),
   branch_no varchar(6), use_flag varchar(1), primary key (softid, zk_barcode));
create trigger tg_insert_pos_specresult_zkm_barcode before insert on pos_specresult_zkm_barcode for each row begin
   delete from pos_specresult_zkm_barcode where softid = new.softid and zk_barcode = new.zk_barcode; end;
create table pos_allzk(
   softid int not null, branch_no varchar(6), zk_rate decimal(24,8), is_integral varchar(1), limit_type varchar(2),
   limit_qty decimal(24,8), start_date datetime, end_date datetime, start_time varchar(8), end_time varchar(8),
   week_str varchar(7), month_str varchar(31), display_flag varchar(1));
create table pos_evenzk(
   softid int not null, item_id int not null, branch_jg varchar(4), zk_rate decimal(24,8), use_flag varchar(1),
   start_date datetime, end_date datetime);
create table pos_nospec(
   softid int not null, item_id int not null, sheet_no varchar(20), trans_no varchar(20));
create table pos_speclevel(
   softid int not null, sheet_no varchar(20) not null, start_date datetime, end_date datetime,
   start_time varchar(8), end_time varchar(8), week_str varchar(7), display_flag varchar(1),
   primary key (softid, sheet_no));
create trigger tg_insert_pos_speclevel before insert on pos_speclevel for each row begin
   delete from pos_speclevel where softid = new.softid and sheet_no = new.sheet_no; end;
create table pos_speclevel_bak(
   softid int not null, sheet_no varchar(20) not null, start_date datetime, end_date datetime,
   start_time varchar(8), end_time varchar(8), week_str varchar(7), display_flag varchar(1),
   primary key (softid, sheet_no));
create table pos_speclevel_branch(
   softid int not null, sheet_no varchar(20) not null, branch_jg varchar(4) not null,
   primary key (softid, sheet_no, branch_jg));
create trigger tg_insert_pos_speclevel_branch before insert on pos_speclevel_branch for each row begin
   delete from pos_speclevel_branch
   where softid = new.softid and sheet_no = new.sheet_no and branch_jg = new.branch_jg; end;
create table pos_speclevel_branch_bak(
   softid int not null, sheet_no varchar(20) not null, branch_jg varchar(4) not null,
   primary key (softid, sheet_no, branch_jg));
create table pos_speclevel_iteminfo(
   softid int not null, sheet_no varchar(20) not null, item_id int not null, primary key (softid, sheet_no, item_id));
create trigger tg_insert_pos_speclevel_iteminfo before insert on pos_speclevel_iteminfo for each row begin
   delete from pos_speclevel_iteminfo
   where softid = new.softid and sheet_no = new.sheet_no and item_id = new.item_id; end;
create table pos_speclevel_iteminfo_bak(
   softid int not null, sheet_no varchar(20) not null, item_id int not null, primary key (softid, sheet_no, item_id));
create table pos_speclevel_qty(
   softid int not null, sheet_no varchar(20) not null, sale_qty decimal(24,8), zkprc_type varchar(2),
   zk_prc decimal(24,8));
create table pos_speclevel_qty_bak(
   softid int not null, sheet_no varchar(20) not null, sale_qty decimal(24,8), zkprc_type varchar(2),
   zk_prc decimal(24,8));
create table pos_salespec_master(
   softid int not null);
create table pos_salespec_branch(
   softid int not null);
create table pos_salespec_detail(
   softid int not null, sheet_no varchar(20) not null, item_id int not null, unit_type varchar(1),
   prc_zk varchar(2), prc_zkrate decimal(24,8), primary key (softid, sheet_no, item_id));
create trigger tg_insert_pos_salespec_detail before insert on pos_salespec_detail for each row begin
   delete from pos_salespec_detail
   where softid = new.softid and sheet_no = new.sheet_no and item_id = new.item_id; end;
create table pos_vipspec_master(
   softid int not null);
create table pos_vipspec_detail(
   softid int not null, sheet_no varchar(20) not null, item_id int not null, unit_type varchar(1),
   prc_zk varchar(2), prc_zkrate decimal(24,8), primary key (softid, sheet_no, item_id));
create trigger tg_insert_pos_vipspec_detail before insert on pos_vipspec_detail for each row begin
   delete from pos_vipspec_detail
   where softid = new.softid and sheet_no = new.sheet_no and item_id = new.item_id; end;
create table spec_packmaster(
   softid int not null, master_id int not null, item_subno varchar(30), item_barcode varchar(30),
   item_name varchar(100), item_alias varchar(100), py_code varchar(100), unit_no varchar(30),
   sale_prc decimal(24,8), vip_prc decimal(24,8), vip_prc2 decimal(24,8), vip_prc3 decimal(24,8),
   pack_status varchar(2), week_str varchar(7), oper_id varchar(4), modify_date datetime, memo varchar(200),
   last_date datetime, last_change int default 0, primary key (softid, master_id));
create trigger tg_insert_spec_packmaster before insert on spec_packmaster for each row begin
   delete from spec_packmaster where softid = new.softid and master_id = new.master_id; end;
create table spec_packmaster_bak(
   softid int not null, master_id int not null, item_subno varchar(30), item_barcode varchar(30),
   item_name varchar(100), item_alias varchar(100), py_code varchar(100), unit_no varchar(30),
   sale_prc decimal(24,8), vip_prc decimal(24,8), vip_prc2 decimal(24,8), vip_prc3 decimal(24,8),
   pack_status varchar(2), week_str varchar(7), oper_id varchar(4), modify_date datetime, memo varchar(200),
   last_date datetime, last_change int default 0, primary key (softid, master_id));
create table spec_packbranch(
   softid int not null, master_id int not null, branch_jg varchar(4) not null,
   primary key (softid, master_id, branch_jg));
create trigger tg_insert_spec_packbranch before insert on spec_packbranch for each row begin
   delete from spec_packbranch
   where softid = new.softid and master_id = new.master_id and branch_jg = new.branch_jg; end;
create table spec_packdetail(
   softid int not null, master_id int not null, item_id int not null, item_qty decimal(24,8),
   sale_prc decimal(24,8), vip_prc decimal(24,8), vip_prc2 decimal(24,8), vip_prc3 decimal(24,8),
   primary key (softid, master_id, item_id));
create trigger tg_insert_spec_packdetail before insert on spec_packdetail for each row begin
   delete from spec_packdetail where softid = new.softid and master_id = new.master_id and item_id = new.item_id; end;
-- Member types and points rules (the member records themselves are kept by the central service).
create table vip_info(
   softid int not null);
create table vip_typeinfo(
   softid int not null, viptype_no varchar(3) not null, viptype_name varchar(60), sale_way varchar(2),
   discount decimal(24,8), is_integral varchar(1), pay_rate decimal(24,8), is_spare varchar(1),
   vpaychatid varchar(100), vpaychatname varchar(100), primary key (softid, viptype_no));
create trigger tg_insert_vip_typeinfo before insert on vip_typeinfo for each row begin
   delete from vip_typeinfo where softid = new.softid and viptype_no = new.viptype_no; end;
create table vip_branchlimit_master(
   softid int not null, viparea_no varchar(20) not null, viparea_name varchar(60), primary key (softid, viparea_no));
create trigger tg_insert_vip_branchlimit_master before insert on vip_branchlimit_master for each row begin
   delete from vip_branchlimit_master where softid = new.softid and viparea_no = new.viparea_no; end;
create table vip_integralrule(
   softid int not null, branch_no varchar(6), viptype_no varchar(3), rule_type varchar(2), data_no varchar(20),
   is_integral varchar(1), integral_rate decimal(24,8), rate_type varchar(2), more_amt decimal(24,8),
   start_date datetime, end_date datetime, week_str varchar(7));
create table vip_integraldou(
   softid int not null, branch_no varchar(6), viptype_no varchar(3), dou_type varchar(2), dou_nums decimal(24,8),
   vip_months int, vip_days int, start_date datetime, end_date datetime, week_str varchar(7));
create table vip_integralamt(
   softid int not null, rule_id int not null, branch_no varchar(6), viptype_no varchar(3), setvip_type varchar(2),
   setvip_str varchar(200), set_amt decimal(24,8), set_integral decimal(24,8), low_amt decimal(24,8),
   start_date datetime, end_date datetime, memo varchar(200));
-- Held sales (035 DalFetch) and the sheet counter of 035 DalSheetNo, which open Down.pos.
create table pos_fetch(
   softid int not null, sheet_no varchar(20) not null, old_sheet_no varchar(32), oper_id varchar(4),
   oper_date datetime, master_txt text, detail_txt text, item_txt text);
create table pos_t_sheetno(
   softid int not null, branch_no varchar(15) not null, jh_no varchar(4) not null, oper_date varchar(10) not null,
   flow_id int, memo varchar(100), primary key (softid, branch_no, jh_no, oper_date));
create table sheetNoLog(
   softid int not null, sheet_no varchar(20) null, sheettype varchar(1) not null, oper_date datetime);
