-- The Food POS server's database (MySQL/MariaDB): the tables, views and routines that the 041 MySQL DAL and the
-- 040/054/065 SQL use, and the sys_system rows an install holds. 023 DBCommon.MySqlRestoreMSDB creates the database
-- and loads this file with the mysql client.

-- bi_*, jxc_*, pi_*, spec_* and the other non pos_/sys_/vip_/wshop_ tables (schema fragment 1)

-- PosSale/DalDeskBooking.cs
CREATE TABLE IF NOT EXISTS `bi_bookingdesk_detail` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_jg` varchar(20) NOT NULL DEFAULT '',
  `sheet_no` varchar(20) NOT NULL DEFAULT '',
  `dr_no` varchar(20) NOT NULL DEFAULT '',
  `dr_name` varchar(100) DEFAULT NULL,
  `drtype_no` varchar(20) DEFAULT NULL,
  `sale_sheet_no` varchar(20) DEFAULT NULL,
  `model` varchar(20) DEFAULT NULL,
  PRIMARY KEY (`softid`,`sheet_no`,`branch_jg`,`dr_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalDeskBooking.cs
CREATE TABLE IF NOT EXISTS `bi_bookingdesk_master` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_jg` varchar(20) DEFAULT NULL,
  `oper_id` varchar(20) DEFAULT NULL,
  `sheet_no` varchar(20) NOT NULL DEFAULT '',
  `sheet_date` datetime DEFAULT NULL,
  `book_name` varchar(100) DEFAULT NULL,
  `book_mobile` varchar(50) DEFAULT NULL,
  `number` int DEFAULT 0,
  `earnest_amt` decimal(16,4) DEFAULT 0,
  `arrive_date` datetime DEFAULT NULL,
  `reserve_min` int DEFAULT 0,
  `book_status` varchar(2) DEFAULT '0',
  `book_memo` varchar(255) DEFAULT NULL,
  `lastup_date` datetime DEFAULT NULL,
  `max_flow` int DEFAULT 0,
  `pay_way` varchar(20) DEFAULT NULL,
  PRIMARY KEY (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalBranch.cs, BranchManager.cs
CREATE TABLE IF NOT EXISTS `bi_branch` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) NOT NULL DEFAULT '',
  `branch_name` varchar(100) DEFAULT NULL,
  `parent_no` varchar(20) DEFAULT NULL,
  `branch_addr` varchar(255) DEFAULT NULL,
  `branch_zip` varchar(20) DEFAULT NULL,
  `branch_tel` varchar(50) DEFAULT NULL,
  `branch_fax` varchar(50) DEFAULT NULL,
  `branch_man` varchar(50) DEFAULT NULL,
  `branch_email` varchar(100) DEFAULT NULL,
  `branch_status` varchar(2) DEFAULT '01',
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  `area_no` varchar(20) DEFAULT NULL,
  `sheet_no` varchar(20) DEFAULT NULL,
  `branch_type` varchar(2) DEFAULT NULL,
  `sup_settle` varchar(2) DEFAULT NULL,
  `cust_settle` varchar(2) DEFAULT NULL,
  `is_cloud` varchar(2) DEFAULT NULL,
  `menu_no` varchar(20) DEFAULT NULL,
  `menu_type` varchar(20) DEFAULT NULL,
  `use_flag` varchar(255) DEFAULT NULL,
  `use_guid` varchar(255) DEFAULT NULL,
  `cert_data` text,
  `cert_data_az` text,
  PRIMARY KEY (`softid`,`branch_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemInfo/DalBrand.cs, BrandManager.cs
CREATE TABLE IF NOT EXISTS `bi_brand` (
  `softid` int NOT NULL DEFAULT 0,
  `brand_no` varchar(20) NOT NULL DEFAULT '',
  `brand_name` varchar(100) DEFAULT NULL,
  `parent_no` varchar(20) DEFAULT NULL,
  `pos_disp` varchar(2) DEFAULT '1',
  `brand_sort` int DEFAULT 0,
  `brand_py` varchar(100) DEFAULT NULL,
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`brand_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- CbInfoManager.cs, CookPrint/DalCookStatus.cs; a section's slip rule (cookroom_rule 1 一菜一打, 2 一单一打, 3 一类一打), by
-- which the kitchen printer prints and the till's 厨打监控 counts the waiting slips, is 一单一打 unless chosen (022's section screens)
CREATE TABLE IF NOT EXISTS `bi_cbinfo` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_jg` varchar(20) NOT NULL DEFAULT '',
  `cb_no` varchar(20) NOT NULL DEFAULT '',
  `cb_sort` int DEFAULT 0,
  `cb_type` varchar(20) DEFAULT NULL,
  `cb_name` varchar(100) DEFAULT NULL,
  `allocate_cb_no` varchar(20) DEFAULT NULL,
  `cookroom_rule` varchar(20) DEFAULT '2',
  `print_num` int DEFAULT 1,
  `print_line` int DEFAULT 0,
  `print_type` varchar(20) DEFAULT NULL,
  `cut_cmd` varchar(255) DEFAULT NULL,
  `print_name` varchar(255) DEFAULT NULL,
  `print_id` varchar(100) DEFAULT NULL,
  `print_port` varchar(50) DEFAULT NULL,
  `baud_rate` varchar(20) DEFAULT NULL,
  `print_agreement` varchar(50) DEFAULT NULL,
  `other_agreement` varchar(50) DEFAULT NULL,
  `databits` int DEFAULT NULL,
  `stopbits` int DEFAULT NULL,
  `print_model` varchar(50) DEFAULT NULL,
  `print_name_bak` varchar(255) DEFAULT NULL,
  `print_id_bak` varchar(100) DEFAULT NULL,
  `print_model_bak` varchar(50) DEFAULT NULL,
  `cut_cmd_bak` varchar(255) DEFAULT NULL,
  `add_cmd` varchar(255) DEFAULT NULL,
  `moredeskmorebill` varchar(2) DEFAULT '0',
  PRIMARY KEY (`softid`,`branch_jg`,`cb_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- CookPrint/DalCookStyle.cs, CookStyleManager.cs
CREATE TABLE IF NOT EXISTS `bi_cbstyle` (
  `softid` int NOT NULL DEFAULT 0,
  `cb_no` varchar(20) NOT NULL DEFAULT '',
  `print_style` varchar(20) NOT NULL DEFAULT '',
  `print_no` varchar(20) DEFAULT NULL,
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`cb_no`,`print_style`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalItemCls.cs
CREATE TABLE IF NOT EXISTS `bi_cls` (
  `softid` int NOT NULL DEFAULT 0,
  `cls_no` varchar(20) NOT NULL DEFAULT '',
  `cls_name` varchar(100) DEFAULT NULL,
  `parent_no` varchar(20) DEFAULT NULL,
  `pos_disp` varchar(2) DEFAULT '1',
  `cls_sort` int DEFAULT 0,
  `cb_no` varchar(20) DEFAULT NULL,
  `dcb_no` varchar(20) DEFAULT NULL,
  `pad_flag` varchar(2) DEFAULT '0',
  `wx_flag` varchar(2) DEFAULT '0',
  `cls_py` varchar(100) DEFAULT NULL,
  `output_flag` varchar(2) DEFAULT '1',
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`cls_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalItemCls.cs
CREATE TABLE IF NOT EXISTS `bi_clsjh` (
  `softid` int NOT NULL DEFAULT 0,
  `branchNo` varchar(20) NOT NULL DEFAULT '',
  `jh_no` varchar(20) NOT NULL DEFAULT '',
  `cls_no` varchar(20) NOT NULL DEFAULT '',
  `cls_name` varchar(100) DEFAULT NULL,
  `parent_no` varchar(20) DEFAULT NULL,
  `cls_sort` int DEFAULT 0,
  PRIMARY KEY (`softid`,`branchNo`,`jh_no`,`cls_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalKitchenPrint.cs, PosSale/CookroomSetupManager.cs
CREATE TABLE IF NOT EXISTS `bi_cookroom_setup` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) NOT NULL DEFAULT '',
  `item_id` int NOT NULL DEFAULT 0,
  `cb_no` varchar(20) NOT NULL DEFAULT '',
  `setup_type` varchar(2) DEFAULT NULL,
  PRIMARY KEY (`softid`,`branch_no`,`item_id`,`cb_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalDeskRoom.cs
CREATE TABLE IF NOT EXISTS `bi_deskroom` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_jg` varchar(20) NOT NULL DEFAULT '',
  `dr_no` varchar(20) NOT NULL DEFAULT '',
  `dr_name` varchar(100) DEFAULT NULL,
  `salearea_no` varchar(20) DEFAULT NULL,
  `drtype_no` varchar(20) DEFAULT NULL,
  `dr_sort` int DEFAULT 0,
  `dr_memo` varchar(255) DEFAULT NULL,
  `dr_status` varchar(2) DEFAULT '01',
  `tf_no` varchar(20) DEFAULT NULL,
  `sortcls_no` varchar(20) DEFAULT NULL,
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`branch_jg`,`dr_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalDeskRoomStatus*.cs, DeskRoomStatusManager.cs, DalDesk.cs (flowid last: Bak copies select * into _unionbak)
CREATE TABLE IF NOT EXISTS `bi_deskroom_status` (
  `softid` int NOT NULL DEFAULT 0,
  `desk_date` datetime DEFAULT NULL,
  `branch_jg` varchar(20) NOT NULL DEFAULT '',
  `sect_no` varchar(20) DEFAULT '',
  `dr_no` varchar(20) NOT NULL DEFAULT '',
  `desk_status` varchar(20) DEFAULT '',
  `woman_nums` int DEFAULT 0,
  `child_nums` int DEFAULT 0,
  `man_nums` int DEFAULT 0,
  `order_amt` decimal(16,4) DEFAULT 0,
  `oper_id` varchar(20) DEFAULT '',
  `people_nums` int DEFAULT 0,
  `open_time` datetime DEFAULT NULL,
  `come_time` datetime DEFAULT NULL,
  `dr_memo` varchar(100) DEFAULT '',
  `sheet_no` varchar(20) DEFAULT '',
  `maindr_no` varchar(20) DEFAULT '',
  `dr_lock` varchar(2) DEFAULT '0',
  `main_flag` varchar(2) DEFAULT '0',
  `sign_time` varchar(20) DEFAULT '',
  `earnest_amt` decimal(16,4) DEFAULT 0,
  `unionsheetno` varchar(20) DEFAULT NULL,
  `uniondeskdeskdrno` varchar(20) DEFAULT NULL,
  `uniondeskdeskdrname` varchar(100) DEFAULT NULL,
  `flowid` int NOT NULL DEFAULT 0,
  KEY `ix_bi_deskroom_status` (`softid`,`branch_jg`,`dr_no`),
  KEY `ix_bi_deskroom_status_sheet` (`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalDesk.cs, PosSale/DalDeskRoomStatus.UnionDesk/.UnionRestore/.SplitDesk.cs (same columns and order as bi_deskroom_status)
CREATE TABLE IF NOT EXISTS `bi_deskroom_status_unionbak` (
  `softid` int NOT NULL DEFAULT 0,
  `desk_date` datetime DEFAULT NULL,
  `branch_jg` varchar(20) NOT NULL DEFAULT '',
  `sect_no` varchar(20) DEFAULT '',
  `dr_no` varchar(20) NOT NULL DEFAULT '',
  `desk_status` varchar(20) DEFAULT '',
  `woman_nums` int DEFAULT 0,
  `child_nums` int DEFAULT 0,
  `man_nums` int DEFAULT 0,
  `order_amt` decimal(16,4) DEFAULT 0,
  `oper_id` varchar(20) DEFAULT '',
  `people_nums` int DEFAULT 0,
  `open_time` datetime DEFAULT NULL,
  `come_time` datetime DEFAULT NULL,
  `dr_memo` varchar(100) DEFAULT '',
  `sheet_no` varchar(20) DEFAULT '',
  `maindr_no` varchar(20) DEFAULT '',
  `dr_lock` varchar(2) DEFAULT '0',
  `main_flag` varchar(2) DEFAULT '0',
  `sign_time` varchar(20) DEFAULT '',
  `earnest_amt` decimal(16,4) DEFAULT 0,
  `unionsheetno` varchar(20) DEFAULT NULL,
  `uniondeskdeskdrno` varchar(20) DEFAULT NULL,
  `uniondeskdeskdrname` varchar(100) DEFAULT NULL,
  `flowid` int NOT NULL DEFAULT 0,
  KEY `ix_bi_deskroom_status_unionbak` (`softid`,`branch_jg`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalDeskRoomType.cs
CREATE TABLE IF NOT EXISTS `bi_deskroom_type` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_jg` varchar(20) NOT NULL DEFAULT '',
  `drtype_no` varchar(20) NOT NULL DEFAULT '',
  `drtype_name` varchar(100) DEFAULT NULL,
  `prc_type` varchar(20) DEFAULT NULL,
  `prc_zk` decimal(16,4) DEFAULT NULL,
  `dr_flag` varchar(2) DEFAULT NULL,
  `minman_nums` int DEFAULT 0,
  `maxman_nums` int DEFAULT 0,
  `mincons_type` varchar(20) DEFAULT NULL,
  `mincons_amt` decimal(16,4) DEFAULT 0,
  `cover_type` varchar(20) DEFAULT NULL,
  `cover_amt` decimal(16,4) DEFAULT 0,
  `service_type` varchar(20) DEFAULT NULL,
  `service_amt` decimal(16,4) DEFAULT 0,
  `dr_sort` int DEFAULT 0,
  `use_flag` varchar(2) DEFAULT NULL,
  `most_hour` varchar(20) DEFAULT NULL,
  `no_most_hour` varchar(20) DEFAULT NULL,
  `overtime` varchar(20) DEFAULT NULL,
  `overmoney` decimal(16,4) DEFAULT NULL,
  `use_setMeal_flag` varchar(2) DEFAULT NULL,
  `set_meal` decimal(16,4) DEFAULT NULL,
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`branch_jg`,`drtype_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemInfo/DalDistPrc.cs, 065 DalItemInfo.cs
CREATE TABLE IF NOT EXISTS `bi_distprc` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) NOT NULL DEFAULT '',
  `item_id` int NOT NULL DEFAULT 0,
  `prc_type` varchar(20) NOT NULL DEFAULT '',
  `item_prc` decimal(16,4) DEFAULT 0,
  `use_flag` varchar(2) DEFAULT '1',
  PRIMARY KEY (`softid`,`branch_no`,`item_id`,`prc_type`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- 032/054 BizDownData.cs (downloaded with bi_item/bi_distprc), read by pr_update_size_prc: branch prices per size
CREATE TABLE IF NOT EXISTS `bi_distsize` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) NOT NULL DEFAULT '',
  `item_id` int NOT NULL DEFAULT 0,
  `item_size` varchar(50) NOT NULL DEFAULT '',
  `prc_type` varchar(20) NOT NULL DEFAULT '',
  `item_prc` decimal(16,4) DEFAULT 0,
  PRIMARY KEY (`softid`,`branch_no`,`item_id`,`item_size`,`prc_type`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemInfo/DalItemInfo.cs
CREATE TABLE IF NOT EXISTS `bi_item` (
  `softid` int NOT NULL DEFAULT 0,
  `item_id` int NOT NULL DEFAULT 0,
  `cls_no` varchar(20) DEFAULT NULL,
  `brand_no` varchar(20) DEFAULT NULL,
  `item_flag` varchar(20) DEFAULT NULL,
  `item_subno` varchar(50) DEFAULT NULL,
  `item_barcode` varchar(50) DEFAULT NULL,
  `item_name` varchar(100) DEFAULT NULL,
  `item_alias` varchar(100) DEFAULT NULL,
  `py_code` varchar(100) DEFAULT NULL,
  `unit_no` varchar(20) DEFAULT NULL,
  `unit_name` varchar(50) DEFAULT NULL,
  `maxunit_no` varchar(20) DEFAULT NULL,
  `maxunit_name` varchar(50) DEFAULT NULL,
  `unit_factor` decimal(16,4) DEFAULT NULL,
  `item_size` varchar(50) DEFAULT NULL,
  `in_prc` decimal(16,4) DEFAULT 0,
  `sale_prc` decimal(16,4) DEFAULT 0,
  `vip_prc` decimal(16,4) DEFAULT 0,
  `vipdesk_prc` decimal(16,4) DEFAULT 0,
  `togo_prc` decimal(16,4) DEFAULT 0,
  `house_prc` decimal(16,4) DEFAULT 0,
  `viphouse_prc` decimal(16,4) DEFAULT 0,
  `base_prc` decimal(16,4) DEFAULT 0,
  `dist_prc` decimal(16,4) DEFAULT 0,
  `out_prc1` decimal(16,4) DEFAULT 0,
  `out_prc2` decimal(16,4) DEFAULT 0,
  `out_prc3` decimal(16,4) DEFAULT 0,
  `out_prc4` decimal(16,4) DEFAULT 0,
  `out_prc5` decimal(16,4) DEFAULT 0,
  `sup_no` varchar(20) DEFAULT NULL,
  `item_status` varchar(20) DEFAULT NULL,
  `integral_rate` decimal(16,4) DEFAULT 0,
  `sale_flag` varchar(2) DEFAULT '1',
  `stock_flag` varchar(2) DEFAULT '0',
  `zk_flag` varchar(2) DEFAULT '1',
  `item_sort` int DEFAULT 0,
  `product_area` varchar(100) DEFAULT NULL,
  `do_time` decimal(16,4) DEFAULT NULL,
  `temp_flag` varchar(2) DEFAULT '0',
  `snack_flag` varchar(2) DEFAULT '0',
  `currentprc_flag` varchar(2) DEFAULT '0',
  `foodcssc_flag` varchar(2) DEFAULT NULL,
  `big_barcode` varchar(50) DEFAULT NULL,
  `big_inprc` decimal(16,4) DEFAULT NULL,
  `big_saleprc` decimal(16,4) DEFAULT NULL,
  `big_vipprc` decimal(16,4) DEFAULT NULL,
  `big_baseprc` decimal(16,4) DEFAULT NULL,
  `big_distprc` decimal(16,4) DEFAULT NULL,
  `print_flag` varchar(2) DEFAULT NULL,
  `print_lable` varchar(2) DEFAULT NULL,
  `weigh_flag` varchar(2) DEFAULT NULL,
  `cs_flag` varchar(2) DEFAULT NULL,
  `itemcs_flag` varchar(2) DEFAULT '0',
  `item_memo` varchar(255) DEFAULT NULL,
  `dcb_flag` varchar(2) DEFAULT '0',
  `dcb_no` varchar(20) DEFAULT NULL,
  `many_flag` varchar(2) DEFAULT '0',
  `csprn_flag` varchar(2) DEFAULT '0',
  `manyprn_flag` varchar(2) DEFAULT '0',
  `output_flag` varchar(2) DEFAULT '1',
  `is_tmpfood` varchar(2) DEFAULT '0',
  `Column_25` varchar(255) DEFAULT NULL,
  `Column_26` varchar(255) DEFAULT NULL,
  `Column_27` varchar(255) DEFAULT NULL,
  `Column_28` varchar(255) DEFAULT NULL,
  `Column_29` varchar(255) DEFAULT NULL,
  `Column_30` varchar(255) DEFAULT NULL,
  `Column_31` varchar(255) DEFAULT NULL,
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`item_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemInfo/DalItemDetail.cs (combo components)
CREATE TABLE IF NOT EXISTS `bi_itemcs` (
  `softid` int NOT NULL DEFAULT 0,
  `item_id` int NOT NULL DEFAULT 0,
  `child_id` int NOT NULL DEFAULT 0,
  `sort_id` int DEFAULT 0,
  `cs_qty` decimal(16,4) DEFAULT 1,
  `add_prc` decimal(16,4) DEFAULT 0,
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`item_id`,`child_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemInfo/DalItemDetail.cs (combo substitutes)
CREATE TABLE IF NOT EXISTS `bi_itemcs_detail` (
  `softid` int NOT NULL DEFAULT 0,
  `item_id` int NOT NULL DEFAULT 0,
  `child_id` int NOT NULL DEFAULT 0,
  `chg_id` int NOT NULL DEFAULT 0,
  `sort_id` int DEFAULT 0,
  `cs_qty` decimal(16,4) DEFAULT 1,
  `add_amt` decimal(16,4) DEFAULT 0,
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`item_id`,`child_id`,`chg_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemStock/DalItemNothing.cs (sold-out dishes)
CREATE TABLE IF NOT EXISTS `bi_itemnothing` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_jg` varchar(20) NOT NULL DEFAULT '',
  `item_id` int NOT NULL DEFAULT 0,
  `kq_qty` decimal(16,4) NOT NULL DEFAULT 0,
  `use_qty` decimal(16,4) NOT NULL DEFAULT 0,
  `odd_qty` decimal(16,4) NOT NULL DEFAULT 0,
  `create_date` datetime DEFAULT NULL,
  PRIMARY KEY (`softid`,`branch_jg`,`item_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemInfo/DalItemTaste.cs
CREATE TABLE IF NOT EXISTS `bi_itemtaste` (
  `softid` int NOT NULL DEFAULT 0,
  `item_id` int NOT NULL DEFAULT 0,
  `taste_no` varchar(20) NOT NULL DEFAULT '',
  PRIMARY KEY (`softid`,`item_id`,`taste_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemInfo/DalPayInfo.cs
CREATE TABLE IF NOT EXISTS `bi_payinfo` (
  `softid` int NOT NULL DEFAULT 0,
  `pay_way` varchar(20) NOT NULL DEFAULT '',
  `pay_name` varchar(100) DEFAULT NULL,
  `pay_type` varchar(20) DEFAULT NULL,
  `coin_no` varchar(20) DEFAULT NULL,
  `coin_name` varchar(100) DEFAULT NULL,
  `coin_rate` decimal(16,4) DEFAULT 1,
  `maxpay_amt` decimal(16,4) DEFAULT NULL,
  `minpay_amt` decimal(16,4) DEFAULT NULL,
  `maxchg_amt` decimal(16,4) DEFAULT NULL,
  `minchg_amt` decimal(16,4) DEFAULT NULL,
  `pay_status` varchar(2) DEFAULT NULL,
  `pay_flag` varchar(2) DEFAULT NULL,
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`pay_way`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalPayTmpInfo.cs (checkout payment buttons; softid 0 rows are the shared set)
CREATE TABLE IF NOT EXISTS `bi_payinfotmp` (
  `softid` int NOT NULL DEFAULT 0,
  `pay_way` varchar(20) NOT NULL DEFAULT '',
  `display_name` varchar(100) DEFAULT NULL,
  `display_flag` varchar(2) DEFAULT '0',
  `hot_key` varchar(20) DEFAULT NULL,
  `item_sort` int DEFAULT 0,
  `default_sort` int DEFAULT 0,
  `is_system` varchar(2) DEFAULT '0',
  `Isdefault` varchar(2) DEFAULT '0',
  `isctrl` varchar(2) DEFAULT '0',
  `isalt` varchar(2) DEFAULT '0',
  `isshift` varchar(2) DEFAULT '0',
  PRIMARY KEY (`softid`,`pay_way`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalItemImg.cs, ItemInfo/DalItemInfo.cs, 065 DalItemInfo.cs
CREATE TABLE IF NOT EXISTS `bi_pic` (
  `softid` int NOT NULL DEFAULT 0,
  `item_id` int NOT NULL DEFAULT 0,
  `pic_sort` int NOT NULL DEFAULT 0,
  `pic_path` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`softid`,`item_id`,`pic_sort`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PrintInfoManager.cs, CookPrint/DalPrintInfo.cs (softid 0 rows are the shared templates)
CREATE TABLE IF NOT EXISTS `bi_printinfo` (
  `softid` int NOT NULL DEFAULT 0,
  `print_no` varchar(20) NOT NULL DEFAULT '',
  `print_name` varchar(100) DEFAULT NULL,
  `print_text` mediumtext,
  `print_status` varchar(2) DEFAULT NULL,
  `print_type` varchar(20) DEFAULT NULL,
  `print_len` int DEFAULT 0,
  `print_memo` varchar(255) DEFAULT NULL,
  `print_style` varchar(20) DEFAULT NULL,
  `cookroom_rule` varchar(20) DEFAULT NULL,
  `itemgroup` varchar(2) DEFAULT '0',
  `itemnamenolinefeed` varchar(2) DEFAULT '0',
  `printdetail` varchar(2) DEFAULT '1',
  `printkcordertablet_no` varchar(2) DEFAULT '1',
  `printkcorderrealdrname` varchar(2) DEFAULT '0',
  `printbealoneoper` varchar(2) DEFAULT '0',
  `somecolnameqty` varchar(2) DEFAULT '0',
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`print_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PrintInfoManager.cs
CREATE TABLE IF NOT EXISTS `bi_printinfo_bak` (
  `softid` int NOT NULL DEFAULT 0,
  `print_no` varchar(20) NOT NULL DEFAULT '',
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`print_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalSaleArea.cs
CREATE TABLE IF NOT EXISTS `bi_salearea` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_jg` varchar(20) NOT NULL DEFAULT '',
  `salearea_no` varchar(20) NOT NULL DEFAULT '',
  `salearea_name` varchar(100) DEFAULT NULL,
  `salearea_memo` varchar(255) DEFAULT NULL,
  `print_no1` varchar(20) DEFAULT NULL,
  `print_no2` varchar(20) DEFAULT NULL,
  `print_no3` varchar(20) DEFAULT NULL,
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`branch_jg`,`salearea_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalKitchenPrint.cs
CREATE TABLE IF NOT EXISTS `bi_salearea_cls_cookroom` (
  `softid` int NOT NULL DEFAULT 0,
  `salearea_no` varchar(20) NOT NULL DEFAULT '',
  `cb_no` varchar(20) NOT NULL DEFAULT '',
  PRIMARY KEY (`softid`,`salearea_no`,`cb_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemInfo/DalSectInfo.cs (shift times read by the sale and day-end code)
CREATE TABLE IF NOT EXISTS `bi_sect` (
  `softid` int NOT NULL DEFAULT 0,
  `sect_no` varchar(20) NOT NULL DEFAULT '',
  `sect_name` varchar(100) DEFAULT NULL,
  `start_time` time DEFAULT NULL,
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`sect_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemInfo/DalSectInfo.cs (shift maintenance)
CREATE TABLE IF NOT EXISTS `bi_sectinfo` (
  `softid` int NOT NULL DEFAULT 0,
  `sect_no` varchar(20) NOT NULL DEFAULT '',
  `sect_name` varchar(100) DEFAULT NULL,
  `start_time` time DEFAULT NULL,
  `sect_memo` varchar(255) DEFAULT NULL,
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`sect_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalSize.cs, ItemInfo/DalPosPrice.cs
CREATE TABLE IF NOT EXISTS `bi_size` (
  `softid` int NOT NULL DEFAULT 0,
  `item_id` int NOT NULL DEFAULT 0,
  `item_size` varchar(50) NOT NULL DEFAULT '',
  `size_memo` varchar(255) DEFAULT NULL,
  `in_prc` decimal(16,4) DEFAULT 0,
  `sale_prc` decimal(16,4) DEFAULT 0,
  `vipdesk_prc` decimal(16,4) DEFAULT 0,
  `togo_prc` decimal(16,4) DEFAULT 0,
  `house_prc` decimal(16,4) DEFAULT 0,
  `viphouse_prc` decimal(16,4) DEFAULT 0,
  `dist_prc` decimal(16,4) DEFAULT 0,
  `out_prc1` decimal(16,4) DEFAULT 0,
  `out_prc2` decimal(16,4) DEFAULT 0,
  `out_prc3` decimal(16,4) DEFAULT 0,
  `out_prc4` decimal(16,4) DEFAULT 0,
  `out_prc5` decimal(16,4) DEFAULT 0,
  PRIMARY KEY (`softid`,`item_id`,`item_size`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalSup.cs
CREATE TABLE IF NOT EXISTS `bi_sup` (
  `softid` int NOT NULL DEFAULT 0,
  `sup_no` varchar(20) NOT NULL DEFAULT '',
  `sup_name` varchar(100) DEFAULT NULL,
  `sup_py` varchar(100) DEFAULT NULL,
  `sup_licence` varchar(100) DEFAULT NULL,
  `sup_man` varchar(50) DEFAULT NULL,
  `sale_man` varchar(50) DEFAULT NULL,
  `sup_tel` varchar(50) DEFAULT NULL,
  `sup_mobil` varchar(50) DEFAULT NULL,
  `sup_mobile` varchar(50) DEFAULT NULL,
  `sup_fax` varchar(50) DEFAULT NULL,
  `sup_email` varchar(100) DEFAULT NULL,
  `bank_acctno` varchar(50) DEFAULT NULL,
  `bank_no` varchar(50) DEFAULT NULL,
  `sup_addr` varchar(255) DEFAULT NULL,
  `sup_status` varchar(2) DEFAULT '01',
  `settle_flag` varchar(2) DEFAULT NULL,
  `sup_memo` varchar(255) DEFAULT NULL,
  `init_amt` decimal(16,4) DEFAULT 0,
  `sup_pass` varchar(50) DEFAULT NULL,
  `login_status` varchar(2) DEFAULT NULL,
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`sup_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemInfo/DalTaste.cs
CREATE TABLE IF NOT EXISTS `bi_taste` (
  `softid` int NOT NULL DEFAULT 0,
  `taste_no` varchar(20) NOT NULL DEFAULT '',
  `taste_name` varchar(100) DEFAULT NULL,
  `taste_type` varchar(2) DEFAULT NULL,
  `qty_dou` varchar(2) DEFAULT '0',
  `add_type` varchar(2) DEFAULT NULL,
  `add_range` decimal(16,4) DEFAULT 0,
  `taste_sort` int DEFAULT 0,
  `addchg_flag` varchar(2) DEFAULT '0',
  `py_code` varchar(100) DEFAULT NULL,
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`taste_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- System/DalSystem.cs, 065 DalGetDownTab.cs (store sync table list; softid -1 rows are the template)
CREATE TABLE IF NOT EXISTS `cm_trans` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) DEFAULT NULL,
  `table_id` varchar(50) NOT NULL DEFAULT '',
  `IsBranch` int DEFAULT 0,
  `up_flag` int DEFAULT 0,
  `down_flag` int DEFAULT 0,
  `can_up` int DEFAULT 0,
  `can_down` int DEFAULT 1,
  PRIMARY KEY (`softid`,`table_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemStock/DalJxcStock.cs
CREATE TABLE IF NOT EXISTS `jxc_stock` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) NOT NULL DEFAULT '',
  `item_id` int NOT NULL DEFAULT 0,
  `stock_qty` decimal(16,4) NOT NULL DEFAULT 0,
  `cost_prc` decimal(16,4) NOT NULL DEFAULT 0,
  `cost_amt` decimal(16,4) NOT NULL DEFAULT 0,
  `last_prc` decimal(16,4) NOT NULL DEFAULT 0,
  PRIMARY KEY (`softid`,`branch_no`,`item_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- System/OperDetailLog.cs
CREATE TABLE IF NOT EXISTS `oper_log` (
  `softid` int NOT NULL DEFAULT 0,
  `branchno` varchar(20) DEFAULT NULL,
  `oper_date` datetime DEFAULT NULL,
  `jh_no` varchar(20) DEFAULT NULL,
  `other_flag` varchar(2) DEFAULT '0',
  `oper_id` varchar(20) DEFAULT NULL,
  `power_id` varchar(20) DEFAULT NULL,
  `oper_type` varchar(20) DEFAULT NULL,
  `sheet_no` varchar(20) DEFAULT NULL,
  `item_id` int DEFAULT NULL,
  `oper_txt` varchar(255) DEFAULT NULL,
  KEY `ix_oper_log` (`softid`,`oper_date`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- Purchase/DalPiMaster.cs (purchase receipt lines)
CREATE TABLE IF NOT EXISTS `pi_detail` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(20) NOT NULL DEFAULT '',
  `sheet_sort` int NOT NULL DEFAULT 0,
  `item_id` int DEFAULT NULL,
  `input_bar` varchar(50) DEFAULT NULL,
  `max_pack` decimal(16,4) DEFAULT 0,
  `max_qty` decimal(16,4) DEFAULT 0,
  `unit_no` varchar(20) DEFAULT NULL,
  `unit_factory` decimal(16,4) DEFAULT NULL,
  `in_qty` decimal(16,4) DEFAULT 0,
  `sub_qty` decimal(16,4) DEFAULT 0,
  `give_qty` decimal(16,4) DEFAULT 0,
  `org_prc` decimal(16,4) DEFAULT 0,
  `org_amt` decimal(16,4) DEFAULT 0,
  `real_prc` decimal(16,4) DEFAULT 0,
  `zk_rate` decimal(16,4) DEFAULT 1,
  `sub_amt` decimal(16,4) DEFAULT 0,
  `curr_pack` decimal(16,4) DEFAULT 0,
  `valid_date` datetime DEFAULT NULL,
  `m_memo` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`softid`,`sheet_no`,`sheet_sort`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- Purchase/DalPiMaster.cs, 040 Purchase/BizPiMaster.cs (purchase receipts)
CREATE TABLE IF NOT EXISTS `pi_master` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(20) NOT NULL DEFAULT '',
  `sup_no` varchar(20) DEFAULT NULL,
  `branch_no` varchar(20) DEFAULT NULL,
  `sheet_amt` decimal(16,4) DEFAULT 0,
  `oper_id` varchar(20) DEFAULT NULL,
  `deal_man` varchar(20) DEFAULT NULL,
  `oper_date` datetime DEFAULT NULL,
  `approve_date` datetime DEFAULT NULL,
  `pay_date` datetime DEFAULT NULL,
  `approve_flag` varchar(2) DEFAULT '0',
  `m_memo` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PromotionModule/DalPromotionCalculation.cs (free amount on spend, downloaded)
CREATE TABLE IF NOT EXISTS `spec_amtfree_result` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) NOT NULL DEFAULT '',
  `sheet_no` varchar(20) NOT NULL DEFAULT '',
  `amt` decimal(16,4) NOT NULL DEFAULT 0,
  `free_amt` decimal(16,4) DEFAULT 0,
  `Viptype_no` varchar(20) DEFAULT '*',
  `start_date` datetime DEFAULT NULL,
  `end_date` datetime DEFAULT NULL,
  `start_time` varchar(10) DEFAULT NULL,
  `end_time` varchar(10) DEFAULT NULL,
  `use_flag` varchar(2) DEFAULT '1',
  `week_flag` varchar(2) DEFAULT '0',
  `week_str` varchar(20) DEFAULT NULL,
  PRIMARY KEY (`softid`,`branch_no`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PromotionModule/DalPromotionCalculation.cs (gifts of the spend promotions, downloaded)
CREATE TABLE IF NOT EXISTS `spec_amtgive_give` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) NOT NULL DEFAULT '',
  `sheet_no` varchar(20) NOT NULL DEFAULT '',
  `give_sort` int NOT NULL DEFAULT 0,
  `give_type` varchar(2) DEFAULT NULL,
  `item_id` int DEFAULT 0,
  `cp_type` varchar(20) DEFAULT NULL,
  `cls_no` varchar(20) DEFAULT NULL,
  `prc_start` decimal(16,4) DEFAULT NULL,
  `prc_end` decimal(16,4) DEFAULT NULL,
  `give_qty` decimal(16,4) DEFAULT NULL,
  PRIMARY KEY (`softid`,`branch_no`,`sheet_no`,`give_sort`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PromotionModule/DalPromotionCalculation.cs (gift on spend, downloaded)
CREATE TABLE IF NOT EXISTS `spec_amtgive_result` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) NOT NULL DEFAULT '',
  `sheet_no` varchar(20) NOT NULL DEFAULT '',
  `amt` decimal(16,4) NOT NULL DEFAULT 0,
  `add_amt` decimal(16,4) DEFAULT 0,
  `Viptype_no` varchar(20) DEFAULT '*',
  `start_date` datetime DEFAULT NULL,
  `end_date` datetime DEFAULT NULL,
  `start_time` varchar(10) DEFAULT NULL,
  `end_time` varchar(10) DEFAULT NULL,
  `use_flag` varchar(2) DEFAULT '1',
  `week_flag` varchar(2) DEFAULT '0',
  `week_str` varchar(20) DEFAULT NULL,
  PRIMARY KEY (`softid`,`branch_no`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PromotionModule/DalPromotionCalculation.cs (class discount by time, downloaded)
CREATE TABLE IF NOT EXISTS `spec_clszk_result` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) NOT NULL DEFAULT '',
  `sheet_no` varchar(20) NOT NULL DEFAULT '',
  `cls_no` varchar(20) NOT NULL DEFAULT '',
  `zk_rate` decimal(16,4) DEFAULT 1,
  `Viptype_no` varchar(20) NOT NULL DEFAULT '*',
  `start_date` datetime DEFAULT NULL,
  `end_date` datetime DEFAULT NULL,
  `start_time` varchar(10) DEFAULT NULL,
  `end_time` varchar(10) DEFAULT NULL,
  `use_flag` varchar(2) DEFAULT '1',
  `week_flag` varchar(2) DEFAULT '0',
  `week_str` varchar(20) DEFAULT NULL,
  PRIMARY KEY (`softid`,`branch_no`,`sheet_no`,`cls_no`,`Viptype_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- spec/DalSpec.cs, PromotionModule/DalPromotionCalculation.cs (timed special prices, downloaded)
CREATE TABLE IF NOT EXISTS `spec_currentprice_result` (
  `softid` int NOT NULL DEFAULT 0,
  `item_id` int NOT NULL DEFAULT 0,
  `item_sort` int NOT NULL DEFAULT 0,
  `item_size` varchar(50) NOT NULL DEFAULT '',
  `start_time` datetime DEFAULT NULL,
  `end_time` datetime DEFAULT NULL,
  `sale_prc` decimal(16,4) DEFAULT NULL,
  `vipdesk_prc` decimal(16,4) DEFAULT NULL,
  `house_prc` decimal(16,4) DEFAULT NULL,
  `viphouse_prc` decimal(16,4) DEFAULT NULL,
  `last_date` datetime DEFAULT NULL,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`item_id`,`item_size`,`item_sort`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PromotionModule/DalPromotionCalculation.cs (dish discount by time, downloaded)
CREATE TABLE IF NOT EXISTS `spec_itemzk_result` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) NOT NULL DEFAULT '',
  `sheet_no` varchar(20) NOT NULL DEFAULT '',
  `item_id` int NOT NULL DEFAULT 0,
  `item_size` varchar(50) NOT NULL DEFAULT '',
  `zkprc_flag` varchar(2) DEFAULT '0',
  `zk_prc` decimal(16,4) DEFAULT NULL,
  `Viptype_no` varchar(20) NOT NULL DEFAULT '*',
  `start_date` datetime DEFAULT NULL,
  `end_date` datetime DEFAULT NULL,
  `start_time` varchar(10) DEFAULT NULL,
  `end_time` varchar(10) DEFAULT NULL,
  `use_flag` varchar(2) DEFAULT '1',
  `week_flag` varchar(2) DEFAULT '0',
  `week_str` varchar(20) DEFAULT NULL,
  PRIMARY KEY (`softid`,`branch_no`,`sheet_no`,`item_id`,`item_size`,`Viptype_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PromotionModule/DalPromotionCalculation.cs (member-day class rates, downloaded)
CREATE TABLE IF NOT EXISTS `spec_vipzk_detail` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) NOT NULL DEFAULT '',
  `cls_no` varchar(20) NOT NULL DEFAULT '',
  `zk_rate` decimal(16,4) DEFAULT 1,
  PRIMARY KEY (`softid`,`branch_no`,`cls_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PromotionModule/DalPromotionCalculation.cs (member days, downloaded as a whole-table refresh)
CREATE TABLE IF NOT EXISTS `spec_vipzk_master` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) DEFAULT NULL,
  `day_str` varchar(100) DEFAULT NULL,
  `use_flag` varchar(2) DEFAULT '0',
  `memo` varchar(255) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- TDInfo.cs (field lists of the report/print templates)
CREATE TABLE IF NOT EXISTS `tdPrintSet` (
  `reportType` varchar(50) NOT NULL DEFAULT '',
  `tableName` varchar(50) NOT NULL DEFAULT '',
  `fieldName` varchar(50) NOT NULL DEFAULT '',
  `fieldDesc` varchar(100) DEFAULT NULL,
  `display_flag` varchar(2) DEFAULT '1',
  `field_order` int DEFAULT 0,
  `data_type` varchar(20) DEFAULT NULL,
  PRIMARY KEY (`reportType`,`tableName`,`fieldName`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalDesk.cs, PosSale/DalDeskRoomStatus.UnionDesk/.SplitDesk.cs (joined-table history)
CREATE TABLE IF NOT EXISTS `uniondeskflow` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_jg` varchar(20) DEFAULT NULL,
  `flowid` int NOT NULL DEFAULT 0,
  `sourcesheetno` varchar(20) DEFAULT NULL,
  `destsheetno` varchar(20) DEFAULT NULL,
  `sheetno` varchar(20) DEFAULT NULL,
  `workdate` datetime DEFAULT NULL,
  `isretaindesk` int DEFAULT 0,
  KEY `ix_uniondeskflow` (`sheetno`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- Food POS server schema, fragment 2: the pos_* tables (views pos_v_* are in another fragment).

-- ItemInfo/DalPosPrice.cs
CREATE TABLE IF NOT EXISTS `pos_allzk` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20),
  `zk_rate` decimal(16,4) DEFAULT 0,
  `is_integral` varchar(10),
  `display_flag` varchar(10),
  `start_date` datetime,
  `end_date` datetime,
  `start_time` varchar(20),
  `end_time` varchar(20),
  KEY `ix_pos_allzk` (`softid`,`branch_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalPosCheck.cs
CREATE TABLE IF NOT EXISTS `pos_check` (
  `sheet_no` varchar(30),
  `checkcode` varchar(50),
  PRIMARY KEY (`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalPosDeal.cs, DalPosDealStatic.cs, 065 DalUpdata.cs
CREATE TABLE IF NOT EXISTS `pos_deal` (
  `softid` int NOT NULL DEFAULT 0,
  `deal_no` varchar(30),
  `jh_no` varchar(20),
  `branch_no` varchar(20),
  `oper_id` varchar(20),
  `start_date` datetime,
  `work_amt` decimal(16,4) DEFAULT 0,
  `end_date` datetime,
  `appr_flag` varchar(2) DEFAULT '0',
  `appr_date` datetime,
  PRIMARY KEY (`softid`,`deal_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalPosDealStatic.cs
CREATE TABLE IF NOT EXISTS `pos_deal_item` (
  `softid` int NOT NULL DEFAULT 0,
  `deal_no` varchar(30),
  `jh_no` varchar(20),
  `item_id` int DEFAULT 0,
  KEY `ix_pos_deal_item` (`softid`,`deal_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalPosDealFlow.cs, DalPosDealStatic.cs, DalPosDeal.cs, 065 DalUpdata.cs
CREATE TABLE IF NOT EXISTS `pos_dealflow` (
  `softid` int NOT NULL DEFAULT 0,
  `deal_no` varchar(30),
  `app_type` varchar(10),
  `pay_way` varchar(20),
  `branch_jg` varchar(20),
  `jh` varchar(20),
  `work_no` varchar(20),
  `oper_id` varchar(20),
  `start_time` datetime,
  `end_time` datetime,
  `coin_rate` decimal(16,4) DEFAULT 0,
  `fini_amt` decimal(16,4) DEFAULT 0,
  `up_amt` decimal(16,4) DEFAULT 0,
  `up_flag` varchar(2) DEFAULT '0',
  `jxc_date` datetime,
  KEY `ix_pos_dealflow` (`softid`,`deal_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalPosDeposit.cs, DalPosDepositTmp.cs, DalPosSale.BackAccount.cs, 065 DalUpdata.cs
CREATE TABLE IF NOT EXISTS `pos_deposit` (
  `softid` int NOT NULL DEFAULT 0,
  `dr_no` varchar(20),
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `deposit_type` varchar(10),
  `pay_way` varchar(20),
  `deposit_amt` decimal(16,4) DEFAULT 0,
  `pay_sheet_no` varchar(50),
  `oper_id` varchar(20),
  `oper_date` datetime,
  `print_time` int DEFAULT 0,
  `approve_flag` varchar(2) DEFAULT '0',
  `approve_date` datetime,
  `rever_pay_flag` varchar(2) DEFAULT '0',
  `code_value` varchar(255),
  `model` varchar(10),
  PRIMARY KEY (`softid`,`sheet_no`,`sheet_sort`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- 065 DalUpdata.cs (insert ... select * from pos_deposit), DalPosDeposit.cs, DalPosSale.BackAccount.cs
CREATE TABLE IF NOT EXISTS `pos_deposit_bak` (
  `softid` int NOT NULL DEFAULT 0,
  `dr_no` varchar(20),
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `deposit_type` varchar(10),
  `pay_way` varchar(20),
  `deposit_amt` decimal(16,4) DEFAULT 0,
  `pay_sheet_no` varchar(50),
  `oper_id` varchar(20),
  `oper_date` datetime,
  `print_time` int DEFAULT 0,
  `approve_flag` varchar(2) DEFAULT '0',
  `approve_date` datetime,
  `rever_pay_flag` varchar(2) DEFAULT '0',
  `code_value` varchar(255),
  `model` varchar(10),
  PRIMARY KEY (`softid`,`sheet_no`,`sheet_sort`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalPosDepositTmp.cs
CREATE TABLE IF NOT EXISTS `pos_deposit_tmp` (
  `softid` int NOT NULL DEFAULT 0,
  `dr_no` varchar(20),
  `sheet_no` varchar(30),
  `deposit_type` varchar(10),
  `deposit_amt` decimal(16,4) DEFAULT 0,
  `oper_id` varchar(20),
  `oper_date` datetime,
  KEY `ix_pos_deposit_tmp` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DetailManager.cs, DalPosSale*.cs, DalDesk.cs, DalDeskRoomStatus*.cs, DalPosDealStatic.cs, DalSimpleReport.cs
CREATE TABLE IF NOT EXISTS `pos_detail` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `oper_date` datetime,
  `item_id` int DEFAULT 0,
  `input_bar` varchar(50),
  `sell_way` varchar(10),
  `unit_type` varchar(10),
  `unit_no` varchar(30),
  `unit_pack` decimal(16,4) DEFAULT 0,
  `sub_qty` decimal(16,4) DEFAULT 0,
  `org_prc` decimal(16,4) DEFAULT 0,
  `real_prc` decimal(16,4) DEFAULT 0,
  `org_amt` decimal(16,4) DEFAULT 0,
  `real_amt` decimal(16,4) DEFAULT 0,
  `spec_type` varchar(10),
  `spec_sheet` varchar(30),
  `vip_integral` decimal(16,4) DEFAULT 0,
  `sale_man` varchar(20),
  `ml_amt` decimal(16,4) DEFAULT 0,
  `power_id` varchar(20),
  `cost_prc` decimal(16,4) DEFAULT 0,
  `cost_amt` decimal(16,4) DEFAULT 0,
  `sale_memo` varchar(255),
  `is_itemcs` varchar(2) DEFAULT '0',
  `add_amt` decimal(16,4) DEFAULT 0,
  `dr_no` varchar(20),
  `send_flag` varchar(2) DEFAULT '0',
  `send_time` datetime,
  `send_man` varchar(20),
  `cook_man` varchar(20),
  `cookprn_flag` varchar(2) DEFAULT '0',
  `hasten_nums` int DEFAULT 0,
  `hasten_time` datetime,
  `post_flag` varchar(2) DEFAULT '0',
  `post_time` datetime,
  `tmpitem_flag` varchar(2) DEFAULT '0',
  `tmpitem_name` varchar(100),
  `give_qty` decimal(16,4) DEFAULT 0,
  `orgsale_qty` decimal(16,4) DEFAULT 0,
  `ret_qty` decimal(16,4) DEFAULT 0,
  `org_sort` int DEFAULT 0,
  `item_size` varchar(50),
  `give_memo` varchar(255),
  `dis_memo` varchar(255),
  `ret_memo` varchar(255),
  `branch_no` varchar(20),
  `xl_flag` varchar(2) DEFAULT '0',
  `give_flag` varchar(2) DEFAULT '0',
  `sign_time` varchar(20),
  `order_man` varchar(20),
  `selforder_flag` varchar(2) DEFAULT '0',
  `order_time` datetime,
  `order_jh` varchar(20),
  `discount` decimal(16,4) DEFAULT 0,
  PRIMARY KEY (`softid`,`sheet_no`,`sheet_sort`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- 065 DalUpdata.cs, DetailManager.cs, DalPosSale.SaleQueries.cs, DalPosDealStatic.cs, DalSimpleReport.cs
CREATE TABLE IF NOT EXISTS `pos_detail_bak` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `oper_date` datetime,
  `item_id` int DEFAULT 0,
  `input_bar` varchar(50),
  `sell_way` varchar(10),
  `unit_type` varchar(10),
  `unit_no` varchar(30),
  `unit_pack` decimal(16,4) DEFAULT 0,
  `sub_qty` decimal(16,4) DEFAULT 0,
  `org_prc` decimal(16,4) DEFAULT 0,
  `real_prc` decimal(16,4) DEFAULT 0,
  `org_amt` decimal(16,4) DEFAULT 0,
  `real_amt` decimal(16,4) DEFAULT 0,
  `spec_type` varchar(10),
  `spec_sheet` varchar(30),
  `vip_integral` decimal(16,4) DEFAULT 0,
  `sale_man` varchar(20),
  `ml_amt` decimal(16,4) DEFAULT 0,
  `power_id` varchar(20),
  `cost_prc` decimal(16,4) DEFAULT 0,
  `cost_amt` decimal(16,4) DEFAULT 0,
  `sale_memo` varchar(255),
  `is_itemcs` varchar(2) DEFAULT '0',
  `add_amt` decimal(16,4) DEFAULT 0,
  `dr_no` varchar(20),
  `send_flag` varchar(2) DEFAULT '0',
  `send_time` datetime,
  `send_man` varchar(20),
  `cook_man` varchar(20),
  `cookprn_flag` varchar(2) DEFAULT '0',
  `hasten_nums` int DEFAULT 0,
  `hasten_time` datetime,
  `post_flag` varchar(2) DEFAULT '0',
  `post_time` datetime,
  `tmpitem_flag` varchar(2) DEFAULT '0',
  `tmpitem_name` varchar(100),
  `give_qty` decimal(16,4) DEFAULT 0,
  `orgsale_qty` decimal(16,4) DEFAULT 0,
  `ret_qty` decimal(16,4) DEFAULT 0,
  `org_sort` int DEFAULT 0,
  `item_size` varchar(50),
  `give_memo` varchar(255),
  `dis_memo` varchar(255),
  `ret_memo` varchar(255),
  `branch_no` varchar(20),
  `xl_flag` varchar(2) DEFAULT '0',
  `give_flag` varchar(2) DEFAULT '0',
  `sign_time` varchar(20),
  `order_man` varchar(20),
  `selforder_flag` varchar(2) DEFAULT '0',
  `order_time` datetime,
  `order_jh` varchar(20),
  `discount` decimal(16,4) DEFAULT 0,
  PRIMARY KEY (`softid`,`sheet_no`,`sheet_sort`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalPosSaleTmpManager.cs, DalDeskBooking.cs, DalDesk.cs
CREATE TABLE IF NOT EXISTS `pos_detail_temp` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `oper_date` datetime,
  `item_id` int DEFAULT 0,
  `input_bar` varchar(50),
  `sell_way` varchar(10),
  `unit_type` varchar(10),
  `unit_no` varchar(30),
  `unit_pack` decimal(16,4) DEFAULT 0,
  `sub_qty` decimal(16,4) DEFAULT 0,
  `org_prc` decimal(16,4) DEFAULT 0,
  `real_prc` decimal(16,4) DEFAULT 0,
  `org_amt` decimal(16,4) DEFAULT 0,
  `real_amt` decimal(16,4) DEFAULT 0,
  `spec_type` varchar(10),
  `spec_sheet` varchar(30),
  `vip_integral` decimal(16,4) DEFAULT 0,
  `sale_man` varchar(20),
  `ml_amt` decimal(16,4) DEFAULT 0,
  `power_id` varchar(20),
  `cost_prc` decimal(16,4) DEFAULT 0,
  `cost_amt` decimal(16,4) DEFAULT 0,
  `sale_memo` varchar(255),
  `is_itemcs` varchar(2) DEFAULT '0',
  `add_amt` decimal(16,4) DEFAULT 0,
  `dr_no` varchar(20),
  `send_flag` varchar(2) DEFAULT '0',
  `send_time` datetime,
  `send_man` varchar(20),
  `cook_man` varchar(20),
  `cookprn_flag` varchar(2) DEFAULT '0',
  `hasten_nums` int DEFAULT 0,
  `hasten_time` datetime,
  `post_flag` varchar(2) DEFAULT '0',
  `post_time` datetime,
  `tmpitem_flag` varchar(2) DEFAULT '0',
  `tmpitem_name` varchar(100),
  `give_qty` decimal(16,4) DEFAULT 0,
  `orgsale_qty` decimal(16,4) DEFAULT 0,
  `ret_qty` decimal(16,4) DEFAULT 0,
  `org_sort` int DEFAULT 0,
  `item_size` varchar(50),
  `give_memo` varchar(255),
  `dis_memo` varchar(255),
  `ret_memo` varchar(255),
  `branch_no` varchar(20),
  `xl_flag` varchar(2) DEFAULT '0',
  `give_flag` varchar(2) DEFAULT '0',
  `sign_time` varchar(20),
  `order_man` varchar(20),
  `selforder_flag` varchar(2) DEFAULT '0',
  `order_time` datetime,
  `order_jh` varchar(20),
  `discount` decimal(16,4) DEFAULT 0,
  `oldPrc` decimal(16,4) DEFAULT 0,
  KEY `ix_pos_detail_temp` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalDesk.cs, PosSale/DalDeskRoomStatus.UnionDesk.cs/.UnionRestore.cs/.SplitDesk.cs
CREATE TABLE IF NOT EXISTS `pos_detail_unionbak` (
  `flowid` int DEFAULT 0,
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `oper_date` datetime,
  `item_id` int DEFAULT 0,
  `input_bar` varchar(50),
  `sell_way` varchar(10),
  `unit_type` varchar(10),
  `unit_no` varchar(30),
  `unit_pack` decimal(16,4) DEFAULT 0,
  `sub_qty` decimal(16,4) DEFAULT 0,
  `org_prc` decimal(16,4) DEFAULT 0,
  `real_prc` decimal(16,4) DEFAULT 0,
  `org_amt` decimal(16,4) DEFAULT 0,
  `real_amt` decimal(16,4) DEFAULT 0,
  `spec_type` varchar(10),
  `spec_sheet` varchar(30),
  `vip_integral` decimal(16,4) DEFAULT 0,
  `sale_man` varchar(20),
  `ml_amt` decimal(16,4) DEFAULT 0,
  `power_id` varchar(20),
  `cost_prc` decimal(16,4) DEFAULT 0,
  `cost_amt` decimal(16,4) DEFAULT 0,
  `sale_memo` varchar(255),
  `is_itemcs` varchar(2) DEFAULT '0',
  `add_amt` decimal(16,4) DEFAULT 0,
  `dr_no` varchar(20),
  `send_flag` varchar(2) DEFAULT '0',
  `send_time` datetime,
  `send_man` varchar(20),
  `cook_man` varchar(20),
  `cookprn_flag` varchar(2) DEFAULT '0',
  `hasten_nums` int DEFAULT 0,
  `hasten_time` datetime,
  `post_flag` varchar(2) DEFAULT '0',
  `post_time` datetime,
  `tmpitem_flag` varchar(2) DEFAULT '0',
  `tmpitem_name` varchar(100),
  `give_qty` decimal(16,4) DEFAULT 0,
  `orgsale_qty` decimal(16,4) DEFAULT 0,
  `ret_qty` decimal(16,4) DEFAULT 0,
  `org_sort` int DEFAULT 0,
  `item_size` varchar(50),
  `give_memo` varchar(255),
  `dis_memo` varchar(255),
  `ret_memo` varchar(255),
  `branch_no` varchar(20),
  `xl_flag` varchar(2) DEFAULT '0',
  `give_flag` varchar(2) DEFAULT '0',
  `sign_time` varchar(20),
  `order_man` varchar(20),
  `selforder_flag` varchar(2) DEFAULT '0',
  `order_time` datetime,
  `order_jh` varchar(20),
  `discount` decimal(16,4) DEFAULT 0,
  KEY `ix_pos_detail_unionbak` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DetailcsManager.cs, DalPosSale.QuickPay.cs, DalDesk.cs, DalDeskRoomStatus*.cs, MasterManager.cs
CREATE TABLE IF NOT EXISTS `pos_detailcs` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `child_id` int DEFAULT 0,
  `cs_qty` decimal(16,4) DEFAULT 0,
  `cost_prc` decimal(16,4) DEFAULT 0,
  `add_range` decimal(16,4) DEFAULT 0,
  `child_sort` int DEFAULT 0,
  `org_range` decimal(16,4) DEFAULT 0,
  `post_flag` varchar(2) DEFAULT '0',
  `post_time` datetime,
  `diffPrc` decimal(16,4) DEFAULT 0,
  PRIMARY KEY (`softid`,`sheet_no`,`sheet_sort`,`child_sort`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- 065 DalUpdata.cs, DetailcsManager.cs, DalPosSale.SaleQueries.cs, DalSimpleReport.cs
CREATE TABLE IF NOT EXISTS `pos_detailcs_bak` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `child_id` int DEFAULT 0,
  `cs_qty` decimal(16,4) DEFAULT 0,
  `cost_prc` decimal(16,4) DEFAULT 0,
  `add_range` decimal(16,4) DEFAULT 0,
  `child_sort` int DEFAULT 0,
  `org_range` decimal(16,4) DEFAULT 0,
  `post_flag` varchar(2) DEFAULT '0',
  `post_time` datetime,
  `diffPrc` decimal(16,4) DEFAULT 0,
  PRIMARY KEY (`softid`,`sheet_no`,`sheet_sort`,`child_sort`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalPosSaleTmpManager.cs, DalDeskBooking.cs
CREATE TABLE IF NOT EXISTS `pos_detailcs_temp` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `child_id` int DEFAULT 0,
  `cs_qty` decimal(16,4) DEFAULT 0,
  `cost_prc` decimal(16,4) DEFAULT 0,
  `add_range` decimal(16,4) DEFAULT 0,
  `child_sort` int DEFAULT 0,
  `org_range` decimal(16,4) DEFAULT 0,
  `post_flag` varchar(2) DEFAULT '0',
  `post_time` datetime,
  `diffPrc` decimal(16,4) DEFAULT 0,
  `oldPrc` decimal(16,4) DEFAULT 0,
  KEY `ix_pos_detailcs_temp` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalDesk.cs, PosSale/DalDeskRoomStatus.UnionDesk.cs/.UnionRestore.cs/.SplitDesk.cs
CREATE TABLE IF NOT EXISTS `pos_detailcs_unionbak` (
  `flowid` int DEFAULT 0,
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `child_id` int DEFAULT 0,
  `cs_qty` decimal(16,4) DEFAULT 0,
  `cost_prc` decimal(16,4) DEFAULT 0,
  `add_range` decimal(16,4) DEFAULT 0,
  `child_sort` int DEFAULT 0,
  `org_range` decimal(16,4) DEFAULT 0,
  `post_flag` varchar(2) DEFAULT '0',
  `post_time` datetime,
  `diffPrc` decimal(16,4) DEFAULT 0,
  KEY `ix_pos_detailcs_unionbak` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DetailtasteManager.cs, PrintDetailTasteManager.cs, DalPosSale.BackAccount.cs, DalDesk.cs, DalWeCharOrder.cs
CREATE TABLE IF NOT EXISTS `pos_detailtaste` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `taste_no` varchar(20),
  `item_id` int DEFAULT 0,
  `teste_txt` varchar(255),
  `add_range` decimal(16,4) DEFAULT 0,
  `org_range` decimal(16,4) DEFAULT 0,
  `sign_time` varchar(20),
  KEY `ix_pos_detailtaste` (`softid`,`sheet_no`,`sheet_sort`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- 065 DalUpdata.cs, DetailtasteManager.cs, PrintDetailTasteManager.cs, DalPosSale.SaleQueries.cs
CREATE TABLE IF NOT EXISTS `pos_detailtaste_bak` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `taste_no` varchar(20),
  `item_id` int DEFAULT 0,
  `teste_txt` varchar(255),
  `add_range` decimal(16,4) DEFAULT 0,
  `org_range` decimal(16,4) DEFAULT 0,
  `sign_time` varchar(20),
  KEY `ix_pos_detailtaste_bak` (`softid`,`sheet_no`,`sheet_sort`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalPosSaleTmpManager.cs, DalDeskBooking.cs
CREATE TABLE IF NOT EXISTS `pos_detailtaste_temp` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `taste_no` varchar(20),
  `item_id` int DEFAULT 0,
  `teste_txt` varchar(255),
  `add_range` decimal(16,4) DEFAULT 0,
  `org_range` decimal(16,4) DEFAULT 0,
  `sign_time` varchar(20),
  KEY `ix_pos_detailtaste_temp` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalDesk.cs, PosSale/DalDeskRoomStatus.UnionDesk.cs/.UnionRestore.cs/.SplitDesk.cs
CREATE TABLE IF NOT EXISTS `pos_detailtaste_unionbak` (
  `flowid` int DEFAULT 0,
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `taste_no` varchar(20),
  `item_id` int DEFAULT 0,
  `teste_txt` varchar(255),
  `add_range` decimal(16,4) DEFAULT 0,
  `org_range` decimal(16,4) DEFAULT 0,
  `sign_time` varchar(20),
  KEY `ix_pos_detailtaste_unionbak` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- System/DalPosException.cs
CREATE TABLE IF NOT EXISTS `pos_exception` (
  `flow_id` varchar(50),
  `oper_date` datetime,
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20),
  `oper_id` varchar(20),
  `jh_no` varchar(20),
  `class` varchar(100),
  `method` varchar(100),
  `exception` text,
  `pos_frm` varchar(30),
  `sheet_no` varchar(30)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalHCManager.cs, DalPosSale.QuickPay.cs, DalDesk.cs, DalDeskRoomStatus*.cs, 040 HC/BizPosHCFlow.cs
CREATE TABLE IF NOT EXISTS `pos_hcflow` (
  `cb_no` varchar(20),
  `hc_no` varchar(20),
  `po_time` datetime,
  `jh_no` varchar(20),
  `flow_id` int,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `dr_no` varchar(20),
  `item_id` int DEFAULT 0,
  `sub_qty` decimal(16,4) DEFAULT 0,
  `teste_txt` varchar(255),
  `hasten_time` datetime,
  `hasten_nums` int DEFAULT 0,
  `hc_time` datetime,
  `hc_oper` varchar(20),
  `hc_status` varchar(2) DEFAULT '0',
  `cook_status` varchar(2) DEFAULT '0',
  `man_nums` int DEFAULT 0,
  `tmpitem_name` varchar(100),
  `hc_qty` decimal(16,4) DEFAULT 0,
  `item_memo` varchar(255),
  `item_size` varchar(50),
  KEY `ix_pos_hcflow_sheet` (`sheet_no`,`sheet_sort`),
  KEY `ix_pos_hcflow_hc` (`hc_no`),
  KEY `ix_pos_hcflow_po` (`po_time`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalDesk.cs, PosSale/DalDeskRoomStatus.UnionDesk.cs/.UnionRestore.cs/.SplitDesk.cs
CREATE TABLE IF NOT EXISTS `pos_hcflow_unionbak` (
  `flowid` int DEFAULT 0,
  `cb_no` varchar(20),
  `hc_no` varchar(20),
  `po_time` datetime,
  `jh_no` varchar(20),
  `flow_id` int,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `dr_no` varchar(20),
  `item_id` int DEFAULT 0,
  `sub_qty` decimal(16,4) DEFAULT 0,
  `teste_txt` varchar(255),
  `hasten_time` datetime,
  `hasten_nums` int DEFAULT 0,
  `hc_time` datetime,
  `hc_oper` varchar(20),
  `hc_status` varchar(2) DEFAULT '0',
  `cook_status` varchar(2) DEFAULT '0',
  `man_nums` int DEFAULT 0,
  `tmpitem_name` varchar(100),
  `hc_qty` decimal(16,4) DEFAULT 0,
  `item_memo` varchar(255),
  `item_size` varchar(50),
  KEY `ix_pos_hcflow_unionbak` (`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- System/DalOperateLog.cs, 065 DalUpdata.cs
CREATE TABLE IF NOT EXISTS `pos_log` (
  `softid` int NOT NULL DEFAULT 0,
  `up_id` int DEFAULT 0,
  `flow_id` int DEFAULT 0,
  `oper_date` datetime,
  `jh_no` varchar(20),
  `other_flag` varchar(10),
  `oper_id` varchar(20),
  `power_id` varchar(20),
  `oper_type` varchar(20),
  `sheet_no` varchar(30),
  `item_id` int,
  `oper_txt` varchar(255),
  KEY `ix_pos_log` (`softid`,`flow_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- System/DalOperateLog.cs, 065 DalUpdata.cs
CREATE TABLE IF NOT EXISTS `pos_log_bak` (
  `softid` int NOT NULL DEFAULT 0,
  `up_id` int DEFAULT 0,
  `flow_id` int DEFAULT 0,
  `oper_date` datetime,
  `jh_no` varchar(20),
  `other_flag` varchar(10),
  `oper_id` varchar(20),
  `power_id` varchar(20),
  `oper_type` varchar(20),
  `sheet_no` varchar(30),
  `item_id` int,
  `oper_txt` varchar(255),
  KEY `ix_pos_log_bak` (`softid`,`flow_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/MasterManager.cs, DalPosSale*.cs, DalDesk.cs, DalDeskRoomStatus*.cs, DalPosDealStatic.cs, DalWeCharOrder.cs, 065 DalUpdata.cs
CREATE TABLE IF NOT EXISTS `pos_master` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_type` varchar(10),
  `branch_jg` varchar(20),
  `oper_date` datetime,
  `oper_txt` varchar(20),
  `deal_no` varchar(30),
  `oper_id` varchar(20),
  `jh_no` varchar(20),
  `vip_no` varchar(50),
  `org_amt` decimal(16,4) DEFAULT 0,
  `real_amt` decimal(16,4) DEFAULT 0,
  `pay_amt` decimal(16,4) DEFAULT 0,
  `ml_amt` decimal(16,4) DEFAULT 0,
  `ret_flag` varchar(2) DEFAULT '0',
  `appr_flag` varchar(2) DEFAULT '0',
  `pos_memo` varchar(255),
  `dr_no` varchar(20),
  `cust_name` varchar(100),
  `cust_tel` varchar(100),
  `cust_addr` varchar(255),
  `sect_no` varchar(20),
  `sale_type` varchar(10),
  `pay_status` varchar(10),
  `service_amt` decimal(16,4) DEFAULT 0,
  `service_man` varchar(20),
  `zk_man` varchar(20),
  `order_no` varchar(50),
  `order_amt` decimal(16,4) DEFAULT 0,
  `free_amt` decimal(16,4) DEFAULT 0,
  `drsheet_no` varchar(30),
  `pos_ver` int DEFAULT 0,
  `ret_memo` varchar(255),
  `pos_frm` varchar(30),
  `jxc_date` datetime,
  `jxc_time` varchar(20),
  `sign_time` varchar(20),
  `settle_date` datetime,
  `discount` decimal(16,4) DEFAULT 0,
  `order_type` varchar(10),
  `tablet_no` varchar(20),
  `kc_dr_no` varchar(20),
  `model` varchar(20),
  PRIMARY KEY (`softid`,`sheet_no`),
  KEY `ix_pos_master_dr` (`softid`,`dr_no`),
  KEY `ix_pos_master_deal` (`softid`,`deal_no`),
  KEY `ix_pos_master_order` (`order_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- 065 DalUpdata.cs (filled by column list), DalStorage.cs (select * union with pos_master), DalPosSale.SaleQueries.cs, DalPosDealStatic.cs, DalSimpleReport.cs, DalRptTotCash.cs
CREATE TABLE IF NOT EXISTS `pos_master_bak` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_type` varchar(10),
  `branch_jg` varchar(20),
  `oper_date` datetime,
  `oper_txt` varchar(20),
  `deal_no` varchar(30),
  `oper_id` varchar(20),
  `jh_no` varchar(20),
  `vip_no` varchar(50),
  `org_amt` decimal(16,4) DEFAULT 0,
  `real_amt` decimal(16,4) DEFAULT 0,
  `pay_amt` decimal(16,4) DEFAULT 0,
  `ml_amt` decimal(16,4) DEFAULT 0,
  `ret_flag` varchar(2) DEFAULT '0',
  `appr_flag` varchar(2) DEFAULT '0',
  `pos_memo` varchar(255),
  `dr_no` varchar(20),
  `cust_name` varchar(100),
  `cust_tel` varchar(100),
  `cust_addr` varchar(255),
  `sect_no` varchar(20),
  `sale_type` varchar(10),
  `pay_status` varchar(10),
  `service_amt` decimal(16,4) DEFAULT 0,
  `service_man` varchar(20),
  `zk_man` varchar(20),
  `order_no` varchar(50),
  `order_amt` decimal(16,4) DEFAULT 0,
  `free_amt` decimal(16,4) DEFAULT 0,
  `drsheet_no` varchar(30),
  `pos_ver` int DEFAULT 0,
  `ret_memo` varchar(255),
  `pos_frm` varchar(30),
  `jxc_date` datetime,
  `jxc_time` varchar(20),
  `sign_time` varchar(20),
  `settle_date` datetime,
  `discount` decimal(16,4) DEFAULT 0,
  `order_type` varchar(10),
  `tablet_no` varchar(20),
  `kc_dr_no` varchar(20),
  `model` varchar(20),
  PRIMARY KEY (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalDesk.cs, PosSale/DalDeskRoomStatus.UnionDesk.cs/.UnionRestore.cs/.SplitDesk.cs (union desks)
CREATE TABLE IF NOT EXISTS `pos_master_unionbak` (
  `flowid` int DEFAULT 0,
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_type` varchar(10),
  `branch_jg` varchar(20),
  `oper_date` datetime,
  `oper_txt` varchar(20),
  `deal_no` varchar(30),
  `oper_id` varchar(20),
  `jh_no` varchar(20),
  `vip_no` varchar(50),
  `org_amt` decimal(16,4) DEFAULT 0,
  `real_amt` decimal(16,4) DEFAULT 0,
  `pay_amt` decimal(16,4) DEFAULT 0,
  `ml_amt` decimal(16,4) DEFAULT 0,
  `ret_flag` varchar(2) DEFAULT '0',
  `appr_flag` varchar(2) DEFAULT '0',
  `pos_memo` varchar(255),
  `dr_no` varchar(20),
  `cust_name` varchar(100),
  `cust_tel` varchar(100),
  `cust_addr` varchar(255),
  `sect_no` varchar(20),
  `sale_type` varchar(10),
  `pay_status` varchar(10),
  `service_amt` decimal(16,4) DEFAULT 0,
  `service_man` varchar(20),
  `zk_man` varchar(20),
  `order_no` varchar(50),
  `order_amt` decimal(16,4) DEFAULT 0,
  `free_amt` decimal(16,4) DEFAULT 0,
  `drsheet_no` varchar(30),
  `pos_ver` int DEFAULT 0,
  `ret_memo` varchar(255),
  `pos_frm` varchar(30),
  `jxc_date` datetime,
  `jxc_time` varchar(20),
  `sign_time` varchar(20),
  `settle_date` datetime,
  `discount` decimal(16,4) DEFAULT 0,
  `order_type` varchar(10),
  `tablet_no` varchar(20),
  `kc_dr_no` varchar(20),
  `model` varchar(20),
  KEY `ix_pos_master_unionbak` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalItemCls.cs, ItemInfo/DalItemInfo.cs
CREATE TABLE IF NOT EXISTS `pos_menu_detail` (
  `softid` int NOT NULL DEFAULT 0,
  `menu_no` varchar(20),
  `cls_no` varchar(20),
  `cls_name` varchar(100),
  `cls_flag` varchar(10),
  `cls_sort` int DEFAULT 0,
  `dcb_no` varchar(20),
  `parent_no` varchar(20),
  `branch_no` varchar(20),
  PRIMARY KEY (`softid`,`menu_no`,`cls_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemInfo/DalItemInfo.cs
CREATE TABLE IF NOT EXISTS `pos_menu_item` (
  `softid` int NOT NULL DEFAULT 0,
  `menu_no` varchar(20),
  `cls_no` varchar(20),
  `item_id` int DEFAULT 0,
  `branch_no` varchar(20),
  PRIMARY KEY (`softid`,`menu_no`,`cls_no`,`item_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- 040 PosSale/BizPosMenu.cs
CREATE TABLE IF NOT EXISTS `pos_menu_master` (
  `softid` int NOT NULL DEFAULT 0,
  `menu_no` varchar(20),
  `menu_name` varchar(100),
  `branch_jg` varchar(20),
  `m_memo` varchar(255),
  `last_date` datetime,
  `last_change` int DEFAULT 0,
  PRIMARY KEY (`softid`,`menu_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemInfo/DalMenuType.cs
CREATE TABLE IF NOT EXISTS `pos_menu_type` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_jg` varchar(20),
  `menu_type` varchar(10),
  `sect_no` varchar(20),
  `salearea_no` varchar(20),
  `menu_no` varchar(20),
  KEY `ix_pos_menu_type` (`softid`,`branch_jg`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/OrderLockManager.cs, DalDesk.cs
CREATE TABLE IF NOT EXISTS `pos_orderlock` (
  `sheet_no` varchar(30),
  `jh_no` varchar(20),
  `ismanual` int DEFAULT 0,
  KEY `ix_pos_orderlock` (`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalOtherCost.cs
CREATE TABLE IF NOT EXISTS `pos_othercost` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `pos_type` varchar(10),
  `cost` decimal(16,4) DEFAULT 0,
  KEY `ix_pos_othercost` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemInfo/DalOtherPay.cs
CREATE TABLE IF NOT EXISTS `pos_otherpay` (
  `softid` int NOT NULL DEFAULT 0,
  `flow_id` int DEFAULT 0,
  `pay_name` varchar(100),
  `pay_type` varchar(10),
  `m_memo` varchar(255),
  PRIMARY KEY (`softid`,`flow_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemInfo/DalOtherPay.cs
CREATE TABLE IF NOT EXISTS `pos_otherpay_flow` (
  `softid` int NOT NULL DEFAULT 0,
  `flow_id` int DEFAULT 0,
  `branch_no` varchar(20),
  `deal_no` varchar(30),
  `oper_id` varchar(20),
  `oper_date` datetime,
  `pay_type` varchar(10),
  `pay_amt` decimal(16,4) DEFAULT 0,
  PRIMARY KEY (`softid`,`branch_no`,`flow_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalPosPay.cs, DalPosPayManager.cs, DalPosSale.BarSavePay.cs, DalPosMoreSale.cs, DalRptTotCash.cs, DalDesk.cs
CREATE TABLE IF NOT EXISTS `pos_pay` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `oper_date` datetime,
  `pay_type` varchar(10),
  `pay_way` varchar(20),
  `card_no` varchar(100),
  `pay_amt` decimal(16,4) DEFAULT 0,
  `pay_memo` varchar(255),
  `trade_no` varchar(50),
  `refund_flag` varchar(2) DEFAULT '0',
  `oper_id` varchar(20),
  KEY `ix_pos_pay` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- 065 DalUpdata.cs, DalPosPayManager.cs, DalPosSale.SaleQueries.cs, DalPosSale.BarSavePay.cs, DalRptTotCash.cs
CREATE TABLE IF NOT EXISTS `pos_pay_bak` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `oper_date` datetime,
  `pay_type` varchar(10),
  `pay_way` varchar(20),
  `card_no` varchar(100),
  `pay_amt` decimal(16,4) DEFAULT 0,
  `pay_memo` varchar(255),
  `trade_no` varchar(50),
  `refund_flag` varchar(2) DEFAULT '0',
  `oper_id` varchar(20),
  KEY `ix_pos_pay_bak` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalPosPayTemp.cs, DalPosPayManager.cs, DalPosSale.WeCharInsert.cs, DalPosSale.BarSavePay.cs, DalDesk.cs
CREATE TABLE IF NOT EXISTS `pos_pay_temp` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `oper_date` datetime,
  `pay_type` varchar(10),
  `pay_way` varchar(20),
  `card_no` varchar(100),
  `pay_amt` decimal(16,4) DEFAULT 0,
  `pay_memo` varchar(255),
  `trade_no` varchar(50),
  `refund_flag` varchar(2) DEFAULT '0',
  `oper_id` varchar(20),
  KEY `ix_pos_pay_temp` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PrintDetailManager.cs, CookPrint/DalPrintDetail.cs, PosSale/DalKitchenPrint.cs, CookPrint/DalCookStatus.cs, DalPosSale.SaleQueries.cs/.WeCharInsert.cs
CREATE TABLE IF NOT EXISTS `pos_printdetail` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `print_id` varchar(50),
  `cb_no` varchar(20),
  `item_id` int DEFAULT 0,
  `sub_qty` decimal(16,4) DEFAULT 0,
  `unit_no` varchar(30),
  `real_prc` decimal(16,4) DEFAULT 0,
  `is_itemcs` varchar(2) DEFAULT '0',
  `ret_memo` varchar(255),
  `create_date` datetime,
  `print_date` datetime,
  `print_memo` varchar(255),
  `print_num` int DEFAULT 0,
  `print_flag` varchar(2) DEFAULT '0',
  `item_size` varchar(50),
  `item_name` varchar(100),
  `sale_memo` varchar(255),
  `post_time` datetime,
  `oper_id` varchar(20),
  `org_prc` decimal(16,4) DEFAULT 0,
  KEY `ix_pos_printdetail` (`softid`,`sheet_no`,`print_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PrintDetailManager.cs, PosSale/DalKitchenPrint.cs, DalPosSale.SaleQueries.cs
CREATE TABLE IF NOT EXISTS `pos_printdetailcs` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_sort` int DEFAULT 0,
  `child_sort` int DEFAULT 0,
  `print_id` varchar(50),
  `cb_no` varchar(20),
  `child_id` int DEFAULT 0,
  `cs_qty` decimal(16,4) DEFAULT 0,
  `add_range` decimal(16,4) DEFAULT 0,
  `create_date` datetime,
  `print_date` datetime,
  `print_memo` varchar(255),
  `print_num` int DEFAULT 0,
  `print_flag` varchar(2) DEFAULT '0',
  `child_name` varchar(100),
  `child_size` varchar(50),
  KEY `ix_pos_printdetailcs` (`softid`,`sheet_no`,`print_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- CookPrint/DalPrintMaster.cs, PrintMasterManager.cs, PosSale/DalKitchenPrint.cs, CookPrint/DalCookStatus.cs, DalPosSale.SaleQueries.cs
CREATE TABLE IF NOT EXISTS `pos_printmaster` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `print_id` varchar(50),
  `print_flag` varchar(2) DEFAULT '0',
  `print_type` varchar(10),
  `dr_no` varchar(20),
  `sect_no` varchar(20),
  `service_man` varchar(20),
  `branch_jg` varchar(20),
  `order_type` varchar(10),
  `tablet_no` varchar(20),
  KEY `ix_pos_printmaster` (`softid`,`sheet_no`,`print_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalReminderFlow.cs, DetailManager.cs, DetailcsManager.cs, DalPosSaleTmpManager.cs, DalDesk.cs
CREATE TABLE IF NOT EXISTS `pos_reminder_flow` (
  `softid` int NOT NULL DEFAULT 0,
  `flow_id` int DEFAULT 0,
  `sheet_no` varchar(30),
  `item_id` int DEFAULT 0,
  `dr_no` varchar(20),
  `branch_no` varchar(20),
  `oper_type` varchar(10),
  `oper_id` varchar(20),
  `oper_date` datetime,
  `sheet_sort` int DEFAULT 0,
  `item_name` varchar(100),
  `item_subno` varchar(30),
  KEY `ix_pos_reminder_flow` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalDesk.cs, PosSale/DalDeskRoomStatus.UnionDesk.cs/.UnionRestore.cs/.SplitDesk.cs
CREATE TABLE IF NOT EXISTS `pos_reminder_flow_unionbak` (
  `flowid` int DEFAULT 0,
  `softid` int NOT NULL DEFAULT 0,
  `flow_id` int DEFAULT 0,
  `sheet_no` varchar(30),
  `item_id` int DEFAULT 0,
  `dr_no` varchar(20),
  `branch_no` varchar(20),
  `oper_type` varchar(10),
  `oper_id` varchar(20),
  `oper_date` datetime,
  `sheet_sort` int DEFAULT 0,
  `item_name` varchar(100),
  `item_subno` varchar(30),
  KEY `ix_pos_reminder_flow_unionbak` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/SaleDeskManager.cs, DalPosSaleDesk.cs, DalPosSale.BarSavePay.cs, DalPosMoreSale.cs, DalPosDealStatic.cs
CREATE TABLE IF NOT EXISTS `pos_saledesk` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `dr_no` varchar(20),
  `man_nums` int DEFAULT 0,
  `desk_status` varchar(10),
  `cash_total` decimal(16,4) DEFAULT 0,
  `service_amt` decimal(16,4) DEFAULT 0,
  `mincons_amt` decimal(16,4) DEFAULT 0,
  `cover_amt` decimal(16,4) DEFAULT 0,
  `main_flag` varchar(2) DEFAULT '0',
  `olddr_no` varchar(20),
  `tmpdr_name` varchar(100),
  `desk_date` datetime,
  `service_pirce` decimal(16,4) DEFAULT 0,
  `cover_pirce` decimal(16,4) DEFAULT 0,
  `overmoney_amt` decimal(16,4) DEFAULT 0,
  `overmoney_org_amt` decimal(16,4) DEFAULT 0,
  `service_org_amt` decimal(16,4) DEFAULT 0,
  `mincons_org_amt` decimal(16,4) DEFAULT 0,
  `cover_org_amt` decimal(16,4) DEFAULT 0,
  KEY `ix_pos_saledesk` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- 065 DalUpdata.cs, SaleDeskManager.cs, DalPosSaleDesk.cs, DalPosDealStatic.cs
CREATE TABLE IF NOT EXISTS `pos_saledesk_bak` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `dr_no` varchar(20),
  `man_nums` int DEFAULT 0,
  `desk_status` varchar(10),
  `cash_total` decimal(16,4) DEFAULT 0,
  `service_amt` decimal(16,4) DEFAULT 0,
  `mincons_amt` decimal(16,4) DEFAULT 0,
  `cover_amt` decimal(16,4) DEFAULT 0,
  `main_flag` varchar(2) DEFAULT '0',
  `olddr_no` varchar(20),
  `tmpdr_name` varchar(100),
  `desk_date` datetime,
  `service_pirce` decimal(16,4) DEFAULT 0,
  `cover_pirce` decimal(16,4) DEFAULT 0,
  `overmoney_amt` decimal(16,4) DEFAULT 0,
  `overmoney_org_amt` decimal(16,4) DEFAULT 0,
  `service_org_amt` decimal(16,4) DEFAULT 0,
  `mincons_org_amt` decimal(16,4) DEFAULT 0,
  `cover_org_amt` decimal(16,4) DEFAULT 0,
  KEY `ix_pos_saledesk_bak` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalPosSaledeskflow.cs, DalDeskRoomStatus.UnionDesk.cs/.ChangeDesk.cs/.TurnDesk.cs, System/DalPosException.cs
CREATE TABLE IF NOT EXISTS `pos_saledeskflow` (
  `softid` int NOT NULL DEFAULT 0,
  `flow_id` int DEFAULT 0,
  `sheet_no` varchar(30),
  `oper_date` datetime,
  `oper_id` varchar(20),
  `dr_no` varchar(20),
  `newdr_no` varchar(20),
  `oper_txt` varchar(255),
  `item_id` int DEFAULT 0,
  KEY `ix_pos_saledeskflow` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- Service/DalPosService.cs
CREATE TABLE IF NOT EXISTS `pos_service` (
  `id` int NOT NULL AUTO_INCREMENT,
  `dr_no` varchar(20),
  `call_date` datetime,
  `is_handle` int DEFAULT 0,
  `handel_date` datetime,
  `oper_id` varchar(20),
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- SheetNoManager.cs, PosSale/DalSheetNo.cs, DalSaleSheetNo.cs, DalDeskRoomStatus.cs/.7.cs, DalWeCharOrder.cs, 065 DalSystem.cs
CREATE TABLE IF NOT EXISTS `pos_sheetno` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20),
  `jh_no` varchar(20),
  `oper_date` varchar(20),
  `max_flow` int DEFAULT 0,
  PRIMARY KEY (`softid`,`branch_no`,`jh_no`,`oper_date`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- SortClsManager.cs
CREATE TABLE IF NOT EXISTS `pos_sortcls` (
  `softid` int NOT NULL DEFAULT 0,
  `sortcls_no` varchar(20),
  `sortcls_name` varchar(100),
  `sortcls_bef` varchar(20),
  `man_nums` int DEFAULT 0,
  `sort_id` int DEFAULT 0,
  PRIMARY KEY (`softid`,`sortcls_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/SortDataManager.cs, 065 DalUpdata.cs, 054 BizUpload.cs
CREATE TABLE IF NOT EXISTS `pos_sortdata_local` (
  `rownum_no` varchar(20),
  `create_date` datetime,
  `sortcls_no` varchar(20),
  `sort_date` date,
  `man_nums` int DEFAULT 0,
  `cust_name` varchar(100),
  `cust_tel` varchar(100),
  `is_use` varchar(2) DEFAULT '0',
  `is_up` varchar(2) DEFAULT '0',
  `is_phone` varchar(2) DEFAULT '0',
  KEY `ix_pos_sortdata_local` (`sort_date`,`sortcls_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemInfo/DalPosPrice.cs
CREATE TABLE IF NOT EXISTS `pos_specresult` (
  `softid` int NOT NULL DEFAULT 0,
  `sheet_no` varchar(30),
  `sheet_type` varchar(10),
  `branch_no` varchar(20),
  `item_id` int DEFAULT 0,
  `item_size` varchar(50),
  `unit_type` varchar(10),
  `prc_zk` decimal(16,4) DEFAULT 0,
  `prc_zkrate` decimal(16,4) DEFAULT 0,
  `is_integral` varchar(10),
  `display_flag` varchar(10),
  `vip_type` varchar(20),
  `start_date` datetime,
  `end_date` datetime,
  `start_time` varchar(20),
  `end_time` varchar(20),
  KEY `ix_pos_specresult` (`softid`,`item_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- Vpay/DalVpaySheet.cs
CREATE TABLE IF NOT EXISTS `pos_t_vpay_sheet` (
  `softid` int NOT NULL DEFAULT 0,
  `flow_no` varchar(30),
  `order_no` varchar(50),
  `platorderno` varchar(50),
  `other1` varchar(255),
  `status_flag` varchar(10),
  `pay_amt` decimal(16,4) DEFAULT 0,
  `oper_date` datetime,
  `pay_way` varchar(20),
  KEY `ix_pos_t_vpay_sheet` (`softid`,`flow_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/WmtelManager.cs
CREATE TABLE IF NOT EXISTS `pos_wmaddr` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_jg` varchar(20),
  `py_code` varchar(255),
  `addr_name` varchar(255),
  `sort_id` int DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/WmtelManager.cs
CREATE TABLE IF NOT EXISTS `pos_wmlastname` (
  `softid` int NOT NULL DEFAULT 0,
  `last_name` varchar(50),
  `py_code` varchar(255),
  `sort_id` int DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/WmtelManager.cs
CREATE TABLE IF NOT EXISTS `pos_wmtel` (
  `flow_id` int DEFAULT 0,
  `cust_tel` varchar(100),
  `cust_addr` varchar(255),
  `cust_name` varchar(100),
  `cust_memo` varchar(255),
  PRIMARY KEY (`flow_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- SrvCommand.cs (cloud twin GetAutoKey/UpdateFlowId); in MySQL the day counters of part4's pr_get_sheetsort_maxflow and pr_get_hcmaxflow
CREATE TABLE IF NOT EXISTS `sys_autokey` (
  `softid` int NOT NULL DEFAULT 0,
  `table_id` varchar(60) NOT NULL,
  `max_flow` int NOT NULL DEFAULT 0,
  PRIMARY KEY (`softid`,`table_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalItemCls.cs, ItemInfo/DalItemInfo.cs
CREATE TABLE IF NOT EXISTS `sys_branchdata` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) NOT NULL,
  `proj_type` varchar(10) NOT NULL,
  `data_no` varchar(40) NOT NULL,
  PRIMARY KEY (`softid`,`branch_no`,`proj_type`,`data_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- System/DALSysCode.cs, DalCommand.cs
CREATE TABLE IF NOT EXISTS `sys_code` (
  `softid` int NOT NULL DEFAULT 0,
  `code_type` varchar(10) NOT NULL,
  `code_no` varchar(20) NOT NULL,
  `code_value` varchar(100),
  `is_system` varchar(2),
  `last_date` datetime,
  `last_change` int NOT NULL DEFAULT 0,
  PRIMARY KEY (`softid`,`code_type`,`code_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- System/DalSysLocalJh.cs, 065 DalSystem.cs
CREATE TABLE IF NOT EXISTS `sys_jh` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) NOT NULL,
  `jh_no` varchar(10) NOT NULL,
  `jh_name` varchar(50),
  `jh_address` varchar(100),
  `jh_terminal` varchar(100),
  `jh_state` varchar(2),
  `jh_zdflag` varchar(2),
  PRIMARY KEY (`softid`,`branch_no`,`jh_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- System/DalSystem.cs (LocalGetModel, LocalUpdate), DalPrintDetail.cs, ItemInfo/DalItemInfo.cs
CREATE TABLE IF NOT EXISTS `sys_localsystem` (
  `sys_id` varchar(50) NOT NULL,
  `sys_name` varchar(100),
  `sys_value` varchar(255),
  `sys_default` varchar(255),
  `is_disp` varchar(2),
  PRIMARY KEY (`sys_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- WeCharOrder/DalWeCharOrder.cs (BeAlone row lock)
CREATE TABLE IF NOT EXISTS `sys_lock` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) NOT NULL,
  `table_id` int NOT NULL,
  `lock_value` int NOT NULL DEFAULT 0,
  PRIMARY KEY (`softid`,`branch_no`,`table_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DALSysMenu.cs, System/DalDesktop.cs
CREATE TABLE IF NOT EXISTS `sys_menu` (
  `softid` int NOT NULL DEFAULT 0,
  `role_id` varchar(10) NOT NULL DEFAULT '0',
  `menu_id` varchar(20) NOT NULL,
  `menu_name` varchar(100),
  `menu_def_name` varchar(100),
  `menu_module` varchar(100),
  `menu_flag` varchar(10),
  `menu_type` varchar(10),
  `menu_display` varchar(2) NOT NULL DEFAULT '1',
  `menu_sort` int NOT NULL DEFAULT 0,
  `menu_grant` varchar(255),
  PRIMARY KEY (`softid`,`role_id`,`menu_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DALSysMenuCode.cs, System/DalSysOper.cs (InsertMenu copies the softid 0 / '0000' / '00' template)
CREATE TABLE IF NOT EXISTS `sys_menu_code` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) NOT NULL,
  `jh_no` varchar(10) NOT NULL,
  `code_no` varchar(20) NOT NULL,
  `code_type` varchar(10) NOT NULL,
  `menu_type` varchar(10) NOT NULL,
  `code_key` varchar(50),
  `code_name` varchar(100),
  `code_value` varchar(20),
  `code_model` varchar(100),
  `code_hotkey` varchar(50),
  `more_flag` varchar(2),
  `code_grant` varchar(255),
  `last_date` datetime,
  `last_change` int NOT NULL DEFAULT 0,
  PRIMARY KEY (`softid`,`branch_no`,`jh_no`,`code_type`,`menu_type`,`code_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- DalSysMenuColumn.cs
CREATE TABLE IF NOT EXISTS `sys_menu_column` (
  `softid` int NOT NULL DEFAULT 0,
  `menu_id` varchar(20) NOT NULL,
  `menu_type` varchar(10) NOT NULL,
  `role_id` varchar(10) NOT NULL,
  `cls_id` varchar(50) NOT NULL,
  `cls_name` varchar(100),
  `cls_def_name` varchar(100),
  `cls_display` varchar(2),
  `cls_sort` int NOT NULL DEFAULT 0,
  `is_read` varchar(2),
  `is_enter` varchar(2),
  `is_print` varchar(2),
  `cls_type` varchar(20),
  `cls_alignment` varchar(20),
  `cls_width` int NOT NULL DEFAULT 0,
  `cls_format` varchar(50),
  `cls_sum` varchar(2),
  `cls_button` varchar(2),
  `cls_check` varchar(2),
  PRIMARY KEY (`softid`,`menu_id`,`menu_type`,`role_id`,`cls_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- System/DalDesktop.cs
CREATE TABLE IF NOT EXISTS `sys_menu_user` (
  `softid` int NOT NULL DEFAULT 0,
  `oper_id` varchar(20) NOT NULL,
  `menu_id` varchar(20) NOT NULL,
  `display_flag` varchar(2),
  PRIMARY KEY (`softid`,`oper_id`,`menu_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- System/DalSysOper.cs, DalRptTotCash.cs, DalDesk.cs, PosSale/DetailManager.cs, PosSale/DalDeskBooking.cs, PosSale/DalPosDeposit.cs, SimpleSaleReport/DalSimpleReport.cs
CREATE TABLE IF NOT EXISTS `sys_oper` (
  `softid` int NOT NULL DEFAULT 0,
  `oper_id` varchar(20) NOT NULL,
  `oper_name` varchar(50),
  `role_id` int,
  `oper_pw` varchar(100),
  `oper_status` varchar(2),
  `branch_no` varchar(20),
  `oper_sex` varchar(2),
  `oper_tel` varchar(30),
  `oper_mobile` varchar(30),
  `oper_addr` varchar(255),
  `work_date` datetime,
  `oper_py` varchar(50),
  `oper_sfz` varchar(30),
  `birth_date` datetime,
  `birth_date2` varchar(20),
  `is_yyy` varchar(2),
  `oper_memo` varchar(255),
  `last_date` datetime,
  `last_change` int NOT NULL DEFAULT 0,
  PRIMARY KEY (`softid`,`oper_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- System/DalRole.cs, System/DalSysOper.cs (Login)
CREATE TABLE IF NOT EXISTS `sys_role` (
  `softid` int NOT NULL DEFAULT 0,
  `role_id` int NOT NULL,
  `role_name` varchar(50),
  `pos_grant` text,
  `pos_grant_val` text,
  `last_date` datetime,
  PRIMARY KEY (`softid`,`role_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- System/DalRole.cs, DALSysMenu.cs
CREATE TABLE IF NOT EXISTS `sys_rolegrant` (
  `softid` int NOT NULL DEFAULT 0,
  `role_id` int NOT NULL,
  `menu_id` varchar(20) NOT NULL,
  `menu_grant` varchar(255),
  PRIMARY KEY (`softid`,`role_id`,`menu_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- System/DalSystem.cs, 065 DalSystem.cs/DalCommon.cs, 032 UpdateDBHelper.cs, 023 DBCommon.cs
CREATE TABLE IF NOT EXISTS `sys_system` (
  `softid` int NOT NULL DEFAULT 0,
  `sys_id` varchar(50) NOT NULL,
  `sys_name` varchar(100),
  `sys_value` text,
  `sys_default` varchar(255),
  `is_disp` varchar(2),
  `last_date` datetime,
  `last_change` int NOT NULL DEFAULT 0,
  `item_ver` varchar(50),
  PRIMARY KEY (`softid`,`sys_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- System/DalSystem.cs, 065 DalCommon.cs
CREATE TABLE IF NOT EXISTS `sys_system_branch` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20) NOT NULL,
  `sys_id` varchar(50) NOT NULL,
  `sys_value` text,
  `last_date` datetime,
  `last_change` int NOT NULL DEFAULT 0,
  PRIMARY KEY (`softid`,`branch_no`,`sys_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalPosDealStatic.cs (member payments of a shift)
CREATE TABLE IF NOT EXISTS `vip_flow` (
  `softid` int NOT NULL DEFAULT 0,
  `branch_no` varchar(20),
  `jh_no` varchar(10),
  `oper_id` varchar(20),
  `sheet_no` varchar(40),
  `oper_type` varchar(2),
  `pay_way` varchar(20),
  `spare_cash` decimal(16,4) NOT NULL DEFAULT 0,
  KEY `ix_vip_flow_sheet` (`softid`,`sheet_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ItemInfo/DalPosPrice.cs, 040 VipInfo/BizVipInfo.cs (GetVipType)
CREATE TABLE IF NOT EXISTS `vip_typeinfo` (
  `softid` int NOT NULL DEFAULT 0,
  `viptype_no` varchar(20) NOT NULL,
  `viptype_name` varchar(50),
  `sale_way` varchar(2),
  `discount` decimal(16,4) NOT NULL DEFAULT 0,
  `is_integral` varchar(2),
  `wmtype_no` varchar(20),
  `wmtype_name` varchar(50),
  PRIMARY KEY (`softid`,`viptype_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- WeCharOrder/DalWeCharOrder.cs, PosSale/WxOrderManager.cs, PosSale/DalDeskRoomStatus.UnionDesk/.UnionRestore/.ChangeDesk.cs, DalDesk.cs, PosSale/DalPosPayManager.cs, PosSale/DalPosSale.BarSavePay.cs
CREATE TABLE IF NOT EXISTS `wshop_t_order` (
  `id` int NOT NULL DEFAULT 0,
  `softid` int NOT NULL DEFAULT 0,
  `order_no` varchar(40) NOT NULL,
  `openid` varchar(100),
  `nickname` varchar(100),
  `headimgurl` varchar(255),
  `add_time` datetime,
  `confirm_time` datetime,
  `complete_time` datetime,
  `payable_amount` decimal(16,4) NOT NULL DEFAULT 0,
  `real_amount` decimal(16,4) NOT NULL DEFAULT 0,
  `order_amount` decimal(16,4) NOT NULL DEFAULT 0,
  `order_status` varchar(2) NOT NULL DEFAULT '0',
  `payment_status` varchar(2) NOT NULL DEFAULT '0',
  `express_status` varchar(2),
  `delivery_man` varchar(50),
  `express_time` datetime,
  `express_no` varchar(50),
  `express_id` varchar(50),
  `express_fee` decimal(16,4) NOT NULL DEFAULT 0,
  `point` decimal(16,4) NOT NULL DEFAULT 0,
  `message` varchar(255),
  `remark` varchar(255),
  `sell_way` varchar(10),
  `org_order_no` varchar(40),
  `fare_num1` varchar(100),
  `fare_num2` varchar(100),
  `fare_num3` varchar(100),
  `addressid` int NOT NULL DEFAULT 0,
  `deliverytype` varchar(10),
  `delivery_cust` varchar(50),
  `delivery_time` datetime,
  `delivery_desc` varchar(255),
  `receive_addr` varchar(255),
  `receive_man` varchar(50),
  `receive_mobile` varchar(30),
  `order_ver` varchar(20),
  `branch_no` varchar(20),
  `depot_no` varchar(20),
  `assess_status` varchar(2),
  `dinnerway` varchar(10),
  `desk_no` varchar(20),
  `userpoint` varchar(20),
  `pushstatus` varchar(2),
  `pushorder` varchar(20),
  `ret_oper_id` varchar(20),
  `ret_oper_date` datetime,
  `baling_charges` decimal(16,4) NOT NULL DEFAULT 0,
  `delivery_charges` decimal(16,4) NOT NULL DEFAULT 0,
  `cancel_time` datetime,
  `abolish_time` datetime,
  `refund_time` datetime,
  `refundend_time` datetime,
  `payment_way` varchar(10),
  `refund_reason` varchar(255),
  `refuse_reason` varchar(255),
  `paybill_status` varchar(2),
  `paybill_openid` varchar(100),
  `group_num` int NOT NULL DEFAULT 0,
  `peoplenum` int NOT NULL DEFAULT 0,
  `kc_dr_no` varchar(20),
  `kc_tablet_no` varchar(20),
  `isPrintPay` int NOT NULL DEFAULT 0,
  PRIMARY KEY (`order_no`),
  KEY `ix_wshop_t_order_branch` (`softid`,`branch_no`,`add_time`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- WeCharOrder/DalWeCharOrder.cs
CREATE TABLE IF NOT EXISTS `wshop_t_order_goods` (
  `id` int NOT NULL AUTO_INCREMENT,
  `softid` int NOT NULL DEFAULT 0,
  `order_no` varchar(40) NOT NULL,
  `item_no` varchar(20) NOT NULL,
  `sale_price` decimal(16,4) NOT NULL DEFAULT 0,
  `source_price` decimal(16,4) NOT NULL DEFAULT 0,
  `sale_qnty` decimal(16,4) NOT NULL DEFAULT 0,
  `special_type` varchar(10),
  `point` decimal(16,4) NOT NULL DEFAULT 0,
  `fare_num1` varchar(100),
  `fare_num2` varchar(100),
  `fare_num3` varchar(100),
  `promotion_no` varchar(40),
  `color_no` varchar(20),
  `cm_no` varchar(20),
  `color_name` varchar(50),
  `cm_name` varchar(50),
  `unit_type` varchar(10),
  `unit_factor` decimal(16,4) NOT NULL DEFAULT 1,
  `pack_pricetype` varchar(10),
  `item_atribute` varchar(10),
  `item_ispackselect` varchar(2),
  `item_ispackfirst_nums` int NOT NULL DEFAULT 0,
  `item_ispacksecond_nums` int NOT NULL DEFAULT 0,
  `wx_cookflag` varchar(2),
  `cls_no` varchar(20),
  `foodprint` varchar(2) NOT NULL DEFAULT '0',
  `foodcook` varchar(2) NOT NULL DEFAULT '0',
  `phone` varchar(30),
  `openid` varchar(100),
  `group_no` varchar(40),
  PRIMARY KEY (`id`),
  KEY `ix_wshop_t_order_goods_order` (`order_no`,`softid`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- WeCharOrder/DalWeCharOrder.cs
CREATE TABLE IF NOT EXISTS `wshop_t_order_goodscook` (
  `id` int NOT NULL AUTO_INCREMENT,
  `softid` int NOT NULL DEFAULT 0,
  `order_no` varchar(40) NOT NULL,
  `flow_no` varchar(40),
  `group_no` varchar(40),
  `item_no` varchar(20),
  `packitem_no` varchar(20),
  `openid` varchar(100),
  `cook_no` varchar(20),
  `cook_name` varchar(50),
  `cook_price` decimal(16,4) NOT NULL DEFAULT 0,
  `cook_qty` decimal(16,4) NOT NULL DEFAULT 0,
  `cook_type` varchar(2),
  `fare_num1` varchar(100),
  `fare_num2` varchar(100),
  `fare_num3` varchar(100),
  PRIMARY KEY (`id`),
  KEY `ix_wshop_t_order_goodscook_order` (`order_no`,`softid`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/DalDeskRoomStatus.UnionDesk.cs (backup when desks are merged), PosSale/DalDeskRoomStatus.UnionRestore.cs (undo)
CREATE TABLE IF NOT EXISTS `wshop_t_order_unionbak` (
  `sourcesheetno` varchar(40) NOT NULL,
  `flowid` int NOT NULL,
  `id` int NOT NULL DEFAULT 0,
  `order_no` varchar(40) NOT NULL,
  `openid` varchar(100),
  `nickname` varchar(100),
  `headimgurl` varchar(255),
  `add_time` datetime,
  `confirm_time` datetime,
  `complete_time` datetime,
  `payable_amount` decimal(16,4) NOT NULL DEFAULT 0,
  `real_amount` decimal(16,4) NOT NULL DEFAULT 0,
  `order_amount` decimal(16,4) NOT NULL DEFAULT 0,
  `order_status` varchar(2),
  `payment_status` varchar(2),
  `express_status` varchar(2),
  `delivery_man` varchar(50),
  `express_time` datetime,
  `express_no` varchar(50),
  `express_id` varchar(50),
  `express_fee` decimal(16,4) NOT NULL DEFAULT 0,
  `point` decimal(16,4) NOT NULL DEFAULT 0,
  `message` varchar(255),
  `remark` varchar(255),
  `sell_way` varchar(10),
  `org_order_no` varchar(40),
  `fare_num1` varchar(100),
  `fare_num2` varchar(100),
  `fare_num3` varchar(100),
  `addressid` int NOT NULL DEFAULT 0,
  `deliverytype` varchar(10),
  `delivery_cust` varchar(50),
  `delivery_time` datetime,
  `delivery_desc` varchar(255),
  `receive_addr` varchar(255),
  `receive_man` varchar(50),
  `receive_mobile` varchar(30),
  `order_ver` varchar(20),
  `branch_no` varchar(20),
  `depot_no` varchar(20),
  `assess_status` varchar(2),
  `dinnerway` varchar(10),
  `desk_no` varchar(20),
  `userpoint` varchar(20),
  `pushstatus` varchar(2),
  `pushorder` varchar(20),
  `ret_oper_id` varchar(20),
  `ret_oper_date` datetime,
  `baling_charges` decimal(16,4) NOT NULL DEFAULT 0,
  `delivery_charges` decimal(16,4) NOT NULL DEFAULT 0,
  `cancel_time` datetime,
  `abolish_time` datetime,
  `refund_time` datetime,
  `refundend_time` datetime,
  `payment_way` varchar(10),
  `refund_reason` varchar(255),
  `refuse_reason` varchar(255),
  `paybill_status` varchar(2),
  `paybill_openid` varchar(100),
  `group_num` int NOT NULL DEFAULT 0,
  `peoplenum` int NOT NULL DEFAULT 0,
  `kc_dr_no` varchar(20),
  `kc_tablet_no` varchar(20),
  `isPrintPay` int NOT NULL DEFAULT 0,
  PRIMARY KEY (`flowid`,`sourcesheetno`,`order_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- PosSale/WxOrderManager.cs, PosSale/DalPosSale.WeCharInsert.cs, PosSale/DalPosPayManager.cs, DalDesk.cs
CREATE TABLE IF NOT EXISTS `wshop_t_payment` (
  `softid` int NOT NULL DEFAULT 0,
  `payment_no` varchar(40) NOT NULL,
  `order_no` varchar(40) NOT NULL,
  `payment_time` datetime,
  `payment_man` varchar(50),
  `payment_amount` decimal(16,4) NOT NULL DEFAULT 0,
  `payment_way` varchar(10),
  `coin_no` varchar(10),
  `coin_rate` decimal(16,4) NOT NULL DEFAULT 1,
  `payment_type` varchar(10),
  `bank_type` varchar(30),
  `transaction_id` varchar(64),
  PRIMARY KEY (`order_no`,`payment_no`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ---------------------------------------------------------------------------------------------
-- Views: the bills of the current day (pos_*) unioned with those already moved to history (_bak)
-- ---------------------------------------------------------------------------------------------

-- PosSale/DetailManager.cs (GetRedisData, Pos_detailCommon.ToModel), CookPrint/DalPrintDetail.cs (org_prc of a printed line)
CREATE OR REPLACE VIEW `pos_v_detail` AS
  SELECT softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,
         spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs,add_amt,dr_no,send_flag,send_time,send_man,
         cook_man,cookprn_flag,hasten_nums,hasten_time,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,
         give_memo,dis_memo,ret_memo,branch_no,xl_flag,give_flag,sign_time,order_man,selforder_flag,order_time,order_jh,discount
    FROM pos_detail
  UNION ALL
  SELECT softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,
         spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs,add_amt,dr_no,send_flag,send_time,send_man,
         cook_man,cookprn_flag,hasten_nums,hasten_time,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,item_size,
         give_memo,dis_memo,ret_memo,branch_no,xl_flag,give_flag,sign_time,order_man,selforder_flag,order_time,order_jh,discount
    FROM pos_detail_bak;

-- DalRptTotCash.cs (GetPosPay, DataState.Current)
CREATE OR REPLACE VIEW `pos_v_master` AS
  SELECT softid,sheet_no,branch_jg,deal_no,oper_id FROM pos_master
  UNION ALL
  SELECT softid,sheet_no,branch_jg,deal_no,oper_id FROM pos_master_bak;

-- DalRptTotCash.cs (GetPosPay: "p.*" must be these eleven columns in this order, as its UNION spells them)
CREATE OR REPLACE VIEW `pos_v_pay` AS
  SELECT softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,oper_id FROM pos_pay
  UNION ALL
  SELECT softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,oper_id FROM pos_pay_bak;

-- PosSale/SaleDeskManager.cs (Get, PosSaleDeskCommon.ToModel), SimpleSaleReport/DalSimpleReport.cs (joined to pos_master and pos_master_bak)
CREATE OR REPLACE VIEW `pos_v_saledesk` AS
  SELECT softid,sheet_no,dr_no,man_nums,desk_status,cash_total,service_amt,mincons_amt,cover_amt,main_flag,olddr_no,desk_date,service_pirce,cover_pirce,overmoney_amt
    FROM pos_saledesk
  UNION ALL
  SELECT softid,sheet_no,dr_no,man_nums,desk_status,cash_total,service_amt,mincons_amt,cover_amt,main_flag,olddr_no,desk_date,service_pirce,cover_pirce,overmoney_amt
    FROM pos_saledesk_bak;

-- ---------------------------------------------------------------------------------------------
-- Routines that the MySQL DAL calls
-- ---------------------------------------------------------------------------------------------
DELIMITER $$

-- PosSale/DalHCManager.cs GetHC_Number: "set @bar='yymmdd'+6-digit flow; call get_ean(@bar); select @bar".
-- Appends the GS1 check digit (weights 3,1,3... from the right), as Utils.BarcodeCheckout checks it.
CREATE PROCEDURE `get_ean`(INOUT v_as_data varchar(20))
BEGIN
  DECLARE i int;
  DECLARE w int DEFAULT 3;
  DECLARE s int DEFAULT 0;
  SET i = CHAR_LENGTH(v_as_data);
  WHILE i >= 1 DO
    SET s = s + CAST(SUBSTRING(v_as_data, i, 1) AS UNSIGNED) * w;
    SET w = IF(w = 3, 1, 3);
    SET i = i - 1;
  END WHILE;
  SET v_as_data = CONCAT(v_as_data, (10 - s % 10) % 10);
END$$

-- Shared by pr_ctx_delete_order_food (refuse a dish not yet placed: foodprint 0 -> 3) and
-- pr_ctx_update_order_food (return a placed dish: foodprint 1 -> 4). p_qty of the line (the flow's
-- cook_qty when the line is a flow, else the goods quantity; 0 or less = all of it) is taken off the
-- goods line, its flow and the order's amounts, as DalWeCharOrder.Update takes source_price x qty off.
-- Answers one row: code '01' and an empty errmsg, or another code with the reason in errmsg.
CREATE PROCEDURE `pr_ctx_cut_order_food`(p_openid varchar(200), p_order_no varchar(200), p_branch_no varchar(100),
  p_group_no varchar(100), p_item_no varchar(100), p_flow_no varchar(100), p_qty decimal(16,4), p_softid int,
  p_from varchar(2), p_to varchar(2))
proc: BEGIN
  DECLARE v_id int DEFAULT NULL;
  DECLARE v_goods_qty decimal(16,4);
  DECLARE v_line_qty decimal(16,4);
  DECLARE v_price decimal(16,4);
  DECLARE v_cut decimal(16,4);
  SELECT g.id, g.sale_qnty, g.source_price INTO v_id, v_goods_qty, v_price
    FROM wshop_t_order_goods g JOIN wshop_t_order o ON o.order_no = g.order_no
   WHERE g.softid = p_softid AND g.order_no = p_order_no AND g.item_no = p_item_no
     AND IFNULL(g.group_no, '') = IFNULL(p_group_no, '') AND IFNULL(g.openid, '') = IFNULL(p_openid, '')
     AND g.foodprint = p_from AND o.branch_no = p_branch_no
   ORDER BY g.id LIMIT 1;
  IF v_id IS NULL THEN
    SELECT '02' AS code, '菜品不存在或状态已经发生变化，请刷新数据！' AS errmsg;
    LEAVE proc;
  END IF;
  SET v_line_qty = v_goods_qty;
  IF IFNULL(p_flow_no, '') <> '' THEN
    SELECT IFNULL(MAX(c.cook_qty), 0) INTO v_line_qty FROM wshop_t_order_goodscook c
     WHERE c.softid = p_softid AND c.order_no = p_order_no AND c.item_no = p_item_no
       AND IFNULL(c.group_no, '') = IFNULL(p_group_no, '') AND c.flow_no = p_flow_no;
    IF v_line_qty <= 0 THEN SET v_line_qty = v_goods_qty; END IF;
  END IF;
  SET v_cut = IF(p_qty IS NULL OR p_qty <= 0 OR p_qty > v_line_qty, v_line_qty, p_qty);
  IF v_cut >= v_goods_qty THEN
    UPDATE wshop_t_order_goods SET foodprint = p_to WHERE id = v_id;
  ELSE
    UPDATE wshop_t_order_goods SET sale_qnty = sale_qnty - v_cut WHERE id = v_id;
    IF IFNULL(p_flow_no, '') <> '' THEN
      UPDATE wshop_t_order_goodscook c SET c.cook_qty = c.cook_qty - v_cut
       WHERE c.softid = p_softid AND c.order_no = p_order_no AND c.item_no = p_item_no
         AND IFNULL(c.group_no, '') = IFNULL(p_group_no, '') AND c.flow_no = p_flow_no AND c.cook_qty > 0;
      DELETE FROM wshop_t_order_goodscook
       WHERE softid = p_softid AND order_no = p_order_no AND item_no = p_item_no
         AND IFNULL(group_no, '') = IFNULL(p_group_no, '') AND flow_no = p_flow_no AND cook_qty <= 0;
    END IF;
  END IF;
  UPDATE wshop_t_order SET payable_amount = payable_amount - v_price * v_cut, order_amount = order_amount - v_price * v_cut
   WHERE order_no = p_order_no AND softid = p_softid;
  SELECT '01' AS code, '' AS errmsg;
END$$

-- WeCharOrder/DalWeCharOrder.cs Delete: orders older than the start date (five days back) are removed
-- with their lines, tastes and payments; an order whose bill is still open in pos_master stays.
CREATE PROCEDURE `pr_ctx_delete_order`(p_softid int, p_start_date datetime)
BEGIN
  DELETE g FROM wshop_t_order_goods g JOIN wshop_t_order o ON o.order_no = g.order_no
   WHERE o.softid = p_softid AND o.add_time < p_start_date
     AND NOT EXISTS (SELECT 1 FROM pos_master m WHERE m.softid = o.softid AND m.order_no = o.order_no);
  DELETE c FROM wshop_t_order_goodscook c JOIN wshop_t_order o ON o.order_no = c.order_no
   WHERE o.softid = p_softid AND o.add_time < p_start_date
     AND NOT EXISTS (SELECT 1 FROM pos_master m WHERE m.softid = o.softid AND m.order_no = o.order_no);
  DELETE p FROM wshop_t_payment p JOIN wshop_t_order o ON o.order_no = p.order_no
   WHERE o.softid = p_softid AND o.add_time < p_start_date
     AND NOT EXISTS (SELECT 1 FROM pos_master m WHERE m.softid = o.softid AND m.order_no = o.order_no);
  DELETE o FROM wshop_t_order o
   WHERE o.softid = p_softid AND o.add_time < p_start_date
     AND NOT EXISTS (SELECT 1 FROM pos_master m WHERE m.softid = o.softid AND m.order_no = o.order_no);
END$$

-- WeCharOrder/DalWeCharOrder.cs RefuseGoods (拒菜): a line not yet placed (foodprint 0) is refused (3).
CREATE PROCEDURE `pr_ctx_delete_order_food`(as_openid varchar(200), as_orderno varchar(200), p_deskno varchar(50),
  p_branch_no varchar(100), p_group_no varchar(100), p_item_no varchar(100), p_flow_no varchar(100), p_item_qty int, as_softid varchar(50))
BEGIN
  CALL pr_ctx_cut_order_food(as_openid, as_orderno, p_branch_no, p_group_no, p_item_no, p_flow_no, p_item_qty, as_softid, '0', '3');
END$$

-- WeCharOrder/DalWeCharOrder.cs Select_OrderList (ListTastes): the tastes of an order's lines (Taste model).
CREATE PROCEDURE `pr_ctx_get_order_cooklist`(p_softid int, p_order_no varchar(40))
BEGIN
  SELECT id, softid, order_no, flow_no, group_no, item_no, packitem_no, openid, cook_no, cook_name, cook_price, cook_qty, cook_type,
         fare_num1, fare_num2, fare_num3
    FROM wshop_t_order_goodscook
   WHERE softid = p_softid AND order_no = p_order_no
   ORDER BY id;
END$$

-- WeCharOrder/DalWeCharOrder.cs GetUntreated: the number (num) of orders added in the window that still
-- have lines at the given foodprint ('0': not placed yet), cancelled orders left out. softid 0 (the local
-- server's call) counts the orders of every softid, as the till's 扫码点餐 lists its own.
CREATE PROCEDURE `pr_ctx_get_order_count`(p_softid int, p_foodprint varchar(2), p_start datetime, p_end datetime)
BEGIN
  SELECT COUNT(*) AS num
    FROM wshop_t_order o
   WHERE (o.softid = p_softid OR p_softid = 0) AND o.add_time >= p_start AND o.add_time < p_end AND o.order_status <> '4'
     AND EXISTS (SELECT 1 FROM wshop_t_order_goods g WHERE g.order_no = o.order_no AND g.softid = o.softid AND g.foodprint = p_foodprint);
END$$

-- WeCharOrder/DalWeCharOrder.cs Select_OrderList and BeAlone (OrderDetailedInfo): the order's lines at a
-- foodprint, one per goods row and taste flow, as Select_OrderDate builds them in its own SELECT.
CREATE PROCEDURE `pr_ctx_get_order_goods`(p_order_no varchar(40), p_softid int, p_foodprint varchar(2))
BEGIN
  SELECT g.id, g.order_no, g.item_no, b.item_name,
         g.sale_price AS org_prc, g.sale_price, g.source_price,
         g.source_price * (CASE WHEN IFNULL(c.cook_qty, 0) > 0 THEN c.cook_qty ELSE g.sale_qnty END) AS item_money,
         CASE WHEN IFNULL(c.cook_qty, 0) > 0 THEN c.cook_qty ELSE g.sale_qnty END AS sale_qnty,
         g.special_type, g.point, g.item_atribute, '' AS unit_name,
         IFNULL(NULLIF(g.fare_num1, ''), c.fare_num1) AS fare_num1, g.fare_num2, g.fare_num3,
         g.promotion_no, g.color_no, g.cm_no, g.color_name, g.cm_name, g.unit_type, g.unit_factor, g.pack_pricetype,
         g.item_ispackselect, g.item_ispackfirst_nums, g.item_ispacksecond_nums, g.softid,
         IFNULL(b.csprn_flag, '0') AS csprn_flag, g.wx_cookflag, g.cls_no,
         IFNULL(g.foodprint, '0') AS foodprint, IFNULL(g.foodcook, '0') AS foodcook, g.phone, g.openid, g.group_no,
         IFNULL(c.flow_no, '') AS flow_no
    FROM wshop_t_order_goods g
    LEFT JOIN (SELECT order_no, flow_no, item_no, group_no, softid, MAX(cook_qty) AS cook_qty, MAX(fare_num1) AS fare_num1
                 FROM wshop_t_order_goodscook
                WHERE order_no = p_order_no AND softid = p_softid
                GROUP BY order_no, flow_no, item_no, group_no, softid) c
           ON c.order_no = g.order_no AND c.item_no = g.item_no AND c.group_no = g.group_no AND c.softid = g.softid
    LEFT JOIN bi_item b ON b.softid = g.softid AND b.item_id = g.item_no
   WHERE g.order_no = p_order_no AND g.softid = p_softid AND g.foodprint = p_foodprint
   ORDER BY g.id, flow_no;
END$$

-- BizWeCharOrder.GetPageLst via DalCommand.GetPageDataByProc, and DalWeCharOrder.Select_OrderList (OrderInfo):
-- the branch's orders with lines at the foodprint; foodprint '4' lists the cancelled orders and those
-- with returned lines. Bill number, time, operator and pay state come from the order's pos_master bill.
CREATE PROCEDURE `pr_ctx_get_order_master`(p_branch_no varchar(20), p_softid int, p_foodprint varchar(2))
BEGIN
  SELECT o.order_no, m.sheet_no, o.add_time, o.order_amount, o.payable_amount, o.desk_no,
         d.dr_name, d.dr_name AS desk_name, o.abolish_time, o.remark, o.message,
         m.oper_date, m.oper_id, o.peoplenum, TIMESTAMPDIFF(MINUTE, o.add_time, NOW()) AS nimuteTime,
         m.pay_status, o.kc_dr_no, o.kc_tablet_no, o.isPrintPay, o.softid, o.order_status, o.payment_status
    FROM wshop_t_order o
    LEFT JOIN bi_deskroom d ON d.softid = o.softid AND d.dr_no = o.desk_no AND d.branch_jg = o.branch_no
    LEFT JOIN (SELECT softid, order_no, MAX(sheet_no) AS sheet_no FROM pos_master
                WHERE softid = p_softid AND order_no <> '' GROUP BY softid, order_no) x
           ON x.softid = o.softid AND x.order_no = o.order_no
    LEFT JOIN pos_master m ON m.softid = x.softid AND m.sheet_no = x.sheet_no
   WHERE o.softid = p_softid AND o.branch_no = p_branch_no
     AND ((p_foodprint = '4' AND (o.order_status = '4'
            OR EXISTS (SELECT 1 FROM wshop_t_order_goods g WHERE g.order_no = o.order_no AND g.softid = o.softid AND g.foodprint = '4')))
       OR (p_foodprint <> '4' AND o.order_status <> '4'
            AND EXISTS (SELECT 1 FROM wshop_t_order_goods g WHERE g.order_no = o.order_no AND g.softid = o.softid AND g.foodprint = p_foodprint)))
   ORDER BY o.add_time DESC;
END$$

-- WeCharOrder/DalWeCharOrder.cs Select_OrderList (ListOrderDetails, OrderDetailsInfo): the sub-dishes of the
-- order's set and practice lines, from the set's bi_itemcs composition: quantity per set times the line
-- quantity, price the composition's add_prc, print flag the sub-dish's own.
CREATE PROCEDURE `pr_ctx_get_order_packlist`(p_order_no varchar(40), p_softid int)
BEGIN
  SELECT l.id AS mId, cs.child_id AS cId, l.item_no, cs.child_id AS packitem_no, b.item_name,
         cs.add_prc AS sale_price, cs.cs_qty * l.line_qty AS sale_qnty, l.order_no, l.group_no, l.openid, l.flow_no,
         IFNULL(b.print_flag, '0') AS print_flag, l.softid
    FROM (SELECT g.id, g.softid, g.order_no, g.item_no, g.group_no, g.openid, IFNULL(c.flow_no, '') AS flow_no,
                 CASE WHEN IFNULL(c.cook_qty, 0) > 0 THEN c.cook_qty ELSE g.sale_qnty END AS line_qty
            FROM wshop_t_order_goods g
            LEFT JOIN (SELECT order_no, flow_no, item_no, group_no, softid, MAX(cook_qty) AS cook_qty
                         FROM wshop_t_order_goodscook
                        WHERE order_no = p_order_no AND softid = p_softid
                        GROUP BY order_no, flow_no, item_no, group_no, softid) c
                   ON c.order_no = g.order_no AND c.item_no = g.item_no AND c.group_no = g.group_no AND c.softid = g.softid
           WHERE g.order_no = p_order_no AND g.softid = p_softid) l
    JOIN bi_itemcs cs ON cs.softid = l.softid AND cs.item_id = l.item_no
    JOIN bi_item b ON b.softid = cs.softid AND b.item_id = cs.child_id
   ORDER BY l.id, l.flow_no, cs.sort_id;
END$$

-- WeCharOrder/DalWeCharOrder.cs BackGoods (退品): a placed line (foodprint 1) is returned (4).
CREATE PROCEDURE `pr_ctx_update_order_food`(as_openid varchar(200), as_orderno varchar(200), p_deskno varchar(50),
  p_branch_no varchar(100), p_group_no varchar(100), p_item_no varchar(100), p_flow_no varchar(100), p_item_qty int, as_softid varchar(50))
BEGIN
  CALL pr_ctx_cut_order_food(as_openid, as_orderno, p_branch_no, p_group_no, p_item_no, p_flow_no, p_item_qty, as_softid, '1', '4');
END$$

-- PosSale/DalHCManager.cs GetHC_Number: "call pr_get_hcmaxflow('',@max_value)": the next kitchen-serving
-- flow of the day (yyyyMMdd; '' = today), 1 first, as SrvCommand.GetLastChg counts; kept in sys_autokey.
CREATE PROCEDURE `pr_get_hcmaxflow`(p_oper_date varchar(10), OUT max_value int)
BEGIN
  INSERT INTO sys_autokey (softid, table_id, max_flow)
  VALUES (0, CONCAT('pos_hcflow/', IF(IFNULL(p_oper_date, '') = '', DATE_FORMAT(CURDATE(), '%Y%m%d'), p_oper_date)), LAST_INSERT_ID(1))
  ON DUPLICATE KEY UPDATE max_flow = LAST_INSERT_ID(max_flow + 1);
  SET max_value = LAST_INSERT_ID();
END$$

-- PosSale/DetailManager.cs GetsheetSort, PosSale/DalPosSale.WeCharInsert.cs: the next sheet_sort of a new dish for
-- the branch and business day (oper_txt yyyyMMdd), 1 first, one number per call; kept in sys_autokey.
CREATE PROCEDURE `pr_get_sheetsort_maxflow`(p_softid int, p_branch_no varchar(20), p_oper_txt varchar(20), OUT max_value int)
BEGIN
  INSERT INTO sys_autokey (softid, table_id, max_flow)
  VALUES (p_softid, CONCAT('pos_detail/', IFNULL(p_branch_no, ''), '/', IFNULL(p_oper_txt, '')), LAST_INSERT_ID(1))
  ON DUPLICATE KEY UPDATE max_flow = LAST_INSERT_ID(max_flow + 1);
  SET max_value = LAST_INSERT_ID();
END$$

-- PosSale/SellClearManager.cs ItemNothing (CommandType.StoredProcedure; the parameter names are the
-- ones it sends): a sale (+qty) or return (-qty) moves the sold-out stock as DalItemNothing.Update does.
CREATE PROCEDURE `pr_itemnothing`(softid int, branch_no varchar(20), item_id int, sub_qty decimal(16,4))
BEGIN
  UPDATE bi_itemnothing t SET t.use_qty = t.use_qty + sub_qty, t.odd_qty = t.odd_qty - sub_qty
   WHERE t.softid = softid AND t.branch_jg = branch_no AND t.item_id = item_id;
END$$

-- 065 DalItemInfo.UpdateBranchPrc() after a download of bi_item/bi_distprc: the store's branch prices
-- (bi_distprc of the branch in sys_system 1016) onto bi_item, one column per prc_type as UpdateBranchPrc(softid, branch) writes them.
CREATE PROCEDURE `pr_update_item_prc`()
BEGIN
  DECLARE v_branch varchar(20);
  SELECT sys_value INTO v_branch FROM sys_system WHERE softid = 0 AND sys_id = '1016' LIMIT 1;
  UPDATE bi_item i JOIN bi_distprc d ON d.softid = i.softid AND d.item_id = i.item_id
     SET i.in_prc = d.item_prc WHERE d.branch_no = v_branch AND d.prc_type = 'AI';
  UPDATE bi_item i JOIN bi_distprc d ON d.softid = i.softid AND d.item_id = i.item_id
     SET i.sale_prc = d.item_prc WHERE d.branch_no = v_branch AND d.prc_type = 'AS';
  UPDATE bi_item i JOIN bi_distprc d ON d.softid = i.softid AND d.item_id = i.item_id
     SET i.vipdesk_prc = d.item_prc WHERE d.branch_no = v_branch AND d.prc_type = 'AV';
  UPDATE bi_item i JOIN bi_distprc d ON d.softid = i.softid AND d.item_id = i.item_id
     SET i.house_prc = d.item_prc WHERE d.branch_no = v_branch AND d.prc_type = 'AH';
  UPDATE bi_item i JOIN bi_distprc d ON d.softid = i.softid AND d.item_id = i.item_id
     SET i.viphouse_prc = d.item_prc WHERE d.branch_no = v_branch AND d.prc_type = 'AO';
  UPDATE bi_item i JOIN bi_distprc d ON d.softid = i.softid AND d.item_id = i.item_id
     SET i.big_inprc = d.item_prc WHERE d.branch_no = v_branch AND d.prc_type = 'BI';
  UPDATE bi_item i JOIN bi_distprc d ON d.softid = i.softid AND d.item_id = i.item_id
     SET i.big_saleprc = d.item_prc WHERE d.branch_no = v_branch AND d.prc_type = 'BS';
  UPDATE bi_item i JOIN bi_distprc d ON d.softid = i.softid AND d.item_id = i.item_id
     SET i.big_vipprc = d.item_prc WHERE d.branch_no = v_branch AND d.prc_type = 'BV';
  UPDATE bi_item i JOIN bi_distprc d ON d.softid = i.softid AND d.item_id = i.item_id
     SET i.togo_prc = d.item_prc WHERE d.branch_no = v_branch AND d.prc_type = 'AT';
END$$

-- 065 DalItemInfo.UpdateBranchPrc() after a download of bi_distsize: the branch's size prices onto bi_size,
-- with the prc_type codes of pr_update_item_prc (bi_size has no big-unit prices).
CREATE PROCEDURE `pr_update_size_prc`()
BEGIN
  DECLARE v_branch varchar(20);
  SELECT sys_value INTO v_branch FROM sys_system WHERE softid = 0 AND sys_id = '1016' LIMIT 1;
  UPDATE bi_size s JOIN bi_distsize d ON d.softid = s.softid AND d.item_id = s.item_id AND d.item_size = s.item_size
     SET s.in_prc = d.item_prc WHERE d.branch_no = v_branch AND d.prc_type = 'AI';
  UPDATE bi_size s JOIN bi_distsize d ON d.softid = s.softid AND d.item_id = s.item_id AND d.item_size = s.item_size
     SET s.sale_prc = d.item_prc WHERE d.branch_no = v_branch AND d.prc_type = 'AS';
  UPDATE bi_size s JOIN bi_distsize d ON d.softid = s.softid AND d.item_id = s.item_id AND d.item_size = s.item_size
     SET s.vipdesk_prc = d.item_prc WHERE d.branch_no = v_branch AND d.prc_type = 'AV';
  UPDATE bi_size s JOIN bi_distsize d ON d.softid = s.softid AND d.item_id = s.item_id AND d.item_size = s.item_size
     SET s.house_prc = d.item_prc WHERE d.branch_no = v_branch AND d.prc_type = 'AH';
  UPDATE bi_size s JOIN bi_distsize d ON d.softid = s.softid AND d.item_id = s.item_id AND d.item_size = s.item_size
     SET s.viphouse_prc = d.item_prc WHERE d.branch_no = v_branch AND d.prc_type = 'AO';
  UPDATE bi_size s JOIN bi_distsize d ON d.softid = s.softid AND d.item_id = s.item_id AND d.item_size = s.item_size
     SET s.togo_prc = d.item_prc WHERE d.branch_no = v_branch AND d.prc_type = 'AT';
END$$

-- 065 DalUpdata.ClearDB (032 BizSystem.ClearDataDB: the opening clear, 开业清库, before a full download).
-- As the retail twin 035 DalSystem.ClearDB does for its files: every row of the softid goes, in every
-- table of this database with a softid column, except the settings (sys_system, sys_system_branch) and
-- the rows the twin keeps (operator 1001, role 1, brand/supplier 0000, class 00, member types 000/wx0);
-- the kitchen-serving flows (pos_hcflow*, no softid) go too; the softid's download list (cm_trans) is
-- dropped and the templates (softid 0/-1) start again from down_flag -1.
CREATE PROCEDURE `prRe_data_clear`(p_softid int)
BEGIN
  DECLARE v_done int DEFAULT 0;
  DECLARE v_table varchar(64);
  DECLARE cur CURSOR FOR
    SELECT c.table_name FROM information_schema.columns c
      JOIN information_schema.tables t ON t.table_schema = c.table_schema AND t.table_name = c.table_name
     WHERE c.table_schema = DATABASE() AND c.column_name = 'softid' AND t.table_type = 'BASE TABLE'
       AND c.table_name NOT IN ('sys_system', 'sys_system_branch', 'cm_trans');
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;
  OPEN cur;
  tables: LOOP
    FETCH cur INTO v_table;
    IF v_done = 1 THEN LEAVE tables; END IF;
    SET @prre_sql = CONCAT('DELETE FROM `', v_table, '` WHERE softid = ?',
      CASE v_table
        WHEN 'sys_oper' THEN ' AND oper_id <> ''1001'''
        WHEN 'sys_role' THEN ' AND role_id <> 1'
        WHEN 'bi_brand' THEN ' AND brand_no <> ''0000'''
        WHEN 'bi_sup' THEN ' AND sup_no <> ''0000'''
        WHEN 'bi_cls' THEN ' AND cls_no <> ''00'''
        WHEN 'vip_typeinfo' THEN ' AND viptype_no NOT IN (''000'', ''wx0'')'
        ELSE '' END);
    SET @prre_softid = p_softid;
    PREPARE prre_stmt FROM @prre_sql;
    EXECUTE prre_stmt USING @prre_softid;
    DEALLOCATE PREPARE prre_stmt;
  END LOOP;
  CLOSE cur;
  DELETE FROM pos_hcflow;
  DELETE FROM pos_hcflow_unionbak;
  DELETE FROM cm_trans WHERE softid = p_softid;
  UPDATE cm_trans SET down_flag = -1 WHERE softid = 0 OR softid = -1;
END$$

-- Calculation/DalDiscount.cs DeskCost (table mode): the desk's charges from its desk type, in the order
-- the callers split them (service | minimum-spend shortfall | cover | overtime), worked out as the
-- client does it (070 FrmUnfInishedInfo): service a percentage of the amount when service_type is 2,
-- cover and minimum per guest when their type is 1, overtime in started blocks of `overtime` minutes past
-- most_hour when use_flag is 1; desks merged into another (main_flag 2 or 3) carry no charges.
CREATE PROCEDURE `wx_deskcost`(p_softid int, p_dr_no varchar(20), p_sheet_no varchar(40), p_now datetime)
BEGIN
  DECLARE v_amt decimal(16,4) DEFAULT 0;
  SELECT IFNULL(MAX(real_amt), 0) INTO v_amt FROM pos_master WHERE softid = p_softid AND sheet_no = p_sheet_no;
  CALL wx_deskcost_calc(p_softid, p_dr_no, p_sheet_no, p_now, v_amt);
END$$

-- Calculation/DalDiscount.cs DeskCost (bar mode): as wx_deskcost on the amount the till passes; the
-- amounts come as text ('' when the till has none).
CREATE PROCEDURE `wx_deskcost_bar`(p_softid int, p_dr_no varchar(20), p_sheet_no varchar(40), p_now datetime,
  p_real_amt varchar(30), p_discount varchar(30), p_order_amt varchar(30))
BEGIN
  CALL wx_deskcost_calc(p_softid, p_dr_no, p_sheet_no, p_now, CAST(IF(IFNULL(p_real_amt, '') = '', '0', p_real_amt) AS DECIMAL(16,4)));
END$$

-- The calculation shared by wx_deskcost and wx_deskcost_bar.
CREATE PROCEDURE `wx_deskcost_calc`(p_softid int, p_dr_no varchar(20), p_sheet_no varchar(40), p_now datetime, p_amt decimal(16,4))
BEGIN
  DECLARE v_branch varchar(20);
  DECLARE v_main_flag varchar(20);
  DECLARE v_open datetime;
  DECLARE v_man int DEFAULT 1;
  DECLARE v_drtype varchar(20);
  DECLARE v_found int DEFAULT 0;
  DECLARE v_service_type varchar(20);
  DECLARE v_cover_type varchar(20);
  DECLARE v_mincons_type varchar(20);
  DECLARE v_use_flag varchar(20);
  DECLARE v_service decimal(16,4) DEFAULT 0;
  DECLARE v_cover decimal(16,4) DEFAULT 0;
  DECLARE v_mincons decimal(16,4) DEFAULT 0;
  DECLARE v_over decimal(16,4) DEFAULT 0;
  DECLARE v_most_hour decimal(16,4) DEFAULT 0;
  DECLARE v_overtime decimal(16,4) DEFAULT 0;
  DECLARE v_overmoney decimal(16,4) DEFAULT 0;
  DECLARE v_minutes decimal(16,4);
  SELECT s.branch_jg, s.main_flag, s.open_time, IF(IFNULL(s.man_nums, 0) = 0, 1, s.man_nums), d.drtype_no
    INTO v_branch, v_main_flag, v_open, v_man, v_drtype
    FROM bi_deskroom_status s
    LEFT JOIN bi_deskroom d ON d.softid = s.softid AND d.dr_no = s.dr_no AND d.branch_jg = s.branch_jg
   WHERE s.softid = p_softid AND s.dr_no = p_dr_no AND s.sheet_no = p_sheet_no
   LIMIT 1;
  IF IFNULL(v_main_flag, '') NOT IN ('2', '3') THEN
    SELECT 1, t.service_type, IFNULL(t.service_amt, 0), t.cover_type, IFNULL(t.cover_amt, 0), t.mincons_type, IFNULL(t.mincons_amt, 0),
           t.use_flag, IFNULL(t.most_hour, 0), IFNULL(t.overtime, 0), IFNULL(t.overmoney, 0)
      INTO v_found, v_service_type, v_service, v_cover_type, v_cover, v_mincons_type, v_mincons,
           v_use_flag, v_most_hour, v_overtime, v_overmoney
      FROM bi_deskroom_type t
     WHERE t.softid = p_softid AND t.drtype_no = v_drtype AND (t.branch_jg = v_branch OR t.branch_jg = '*')
     ORDER BY t.branch_jg = v_branch DESC
     LIMIT 1;
  END IF;
  IF v_found = 1 THEN
    IF v_service_type = '2' THEN SET v_service = p_amt * (v_service / 100); END IF;
    IF v_cover_type = '1' THEN SET v_cover = v_cover * v_man; END IF;
    IF v_mincons_type = '1' THEN SET v_mincons = v_mincons * v_man; END IF;
    SET v_mincons = IF(v_mincons > p_amt + v_cover + v_service, v_mincons - p_amt - v_cover - v_service, 0);
    IF v_use_flag = '1' AND v_open IS NOT NULL AND v_overtime > 0 THEN
      SET v_minutes = TIMESTAMPDIFF(SECOND, v_open, p_now) / 60;
      IF v_minutes > v_most_hour THEN
        SET v_over = CEILING((v_minutes - v_most_hour) / v_overtime) * v_overmoney;
      END IF;
    END IF;
  ELSE
    SET v_service = 0, v_cover = 0, v_mincons = 0;
  END IF;
  SELECT v_service AS service_amt, v_mincons AS mincons_amt, v_cover AS cover_amt, v_over AS overmoney_amt;
END$$

DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- Seed: the install's own identity and version rows (plain values; no licence/trial/grant rows)
-- ---------------------------------------------------------------------------------------------
INSERT IGNORE INTO `sys_system` (softid, sys_id, sys_name, sys_value, sys_default, is_disp) VALUES
  (0, '1006', '企业ID', '1', '', '0'),
  (0, '1015', '机构编号', '0001', '', '0'),
  (0, '1016', '机构编号', '0001', '', '0'),
  (0, '11111', '数据库版本号', '0', '0', '0'),
  (1, '1007', '清库版本', '0', '0', '0'),
  (1, '11111', '数据库版本号', '0', '0', '0');

-- The menu template (softid 0, branch '0000', jh '00') that 040 BizSysOper.InsertMenu copies to each till at login and
-- 070's FrmSysMenu lists: one row per function of 070's ShowMainFrom (code_key its ShowWindow name, code_grant the
-- grant it checks), in the code_type of its panel ('10' tables, '20' ordering, '30' payment) and menu_type '01', which
-- BizSysMenu gives 070's trades; more_flag '1' for the nine slots of the menu bar, '0' for the 更多 panel.
INSERT IGNORE INTO `sys_menu_code` (softid, branch_no, jh_no, code_no, code_type, menu_type, code_key, code_name, code_value, code_model, code_hotkey, more_flag, code_grant, last_change) VALUES
  (0, '0000', '00', '1', '10', '01', 'KaiTai', '开台', '1', NULL, '1', '1', 'KaiTai', 0),
  (0, '0000', '00', '2', '10', '01', 'PagRDesk', '并桌', '2', NULL, '2', '1', 'PagRDesk', 0),
  (0, '0000', '00', '3', '10', '01', 'ChaiDesk', '拆桌', '3', NULL, '3', '1', 'ChaiDesk', 0),
  (0, '0000', '00', '4', '10', '01', 'ChangeDesk', '变更桌台', '4', NULL, '4', '1', 'ChangeDesk', 0),
  (0, '0000', '00', '5', '10', '01', 'ChangeFoodDesk', '转菜', '5', NULL, '5', '1', 'ChangeFoodDesk', 0),
  (0, '0000', '00', '6', '10', '01', 'UnLockDesk', '解锁台', '6', NULL, '6', '1', 'UnLockDesk', 0),
  (0, '0000', '00', '7', '10', '01', 'DeskBooking', '预定台', '7', NULL, '7', '1', 'DeskBooking', 0),
  (0, '0000', '00', '8', '10', '01', 'GuQing', '沽清', '8', NULL, '8', '1', 'GuQing', 0),
  (0, '0000', '00', '9', '10', '01', 'Cashbox', '开钱箱', '9', NULL, '9', '1', 'Cashbox', 0),
  (0, '0000', '00', '10', '10', '01', 'AutoJoinDesk', '点菜宝自动并桌', '10', NULL, '', '0', 'AutoJoinDesk', 0),
  (0, '0000', '00', '11', '10', '01', 'OpenDeskSafeCode', '开台防伪码', '11', NULL, '', '0', 'OpenDeskSafeCode', 0),
  (0, '0000', '00', '12', '10', '01', 'She', '设置', '12', NULL, '', '0', 'She', 0),
  (0, '0000', '00', '13', '10', '01', 'KitchenDisplay', '厨显', '13', NULL, '', '0', 'KitchenDisplay', 0),
  (0, '0000', '00', '14', '10', '01', 'DealOrder', '处理订单', '14', NULL, '', '0', 'DealOrder', 0),
  (0, '0000', '00', '15', '10', '01', 'SendAdministration', '宅配-管理', '15', NULL, '', '0', 'SendAdministration', 0),
  (0, '0000', '00', '16', '20', '01', 'ShanChu', '删除', '1', NULL, '1', '1', 'ShanChu', 0),
  (0, '0000', '00', '17', '20', '01', 'XiuGaiSL', '修改数量', '2', NULL, '2', '1', 'XiuGaiSL', 0),
  (0, '0000', '00', '18', '20', '01', 'JianShaoSL', '减数量', '3', NULL, '3', '1', 'JianShaoSL', 0),
  (0, '0000', '00', '19', '20', '01', 'JiaKouWei', '加口味', '4', NULL, '4', '1', 'JiaKouWei', 0),
  (0, '0000', '00', '20', '20', '01', 'AddRemark', '添加备注', '5', NULL, '5', '1', 'AddRemark', 0),
  (0, '0000', '00', '21', '20', '01', 'Give', '送', '6', NULL, '6', '1', 'Give', 0),
  (0, '0000', '00', '22', '20', '01', 'Ret', '退', '7', NULL, '7', '1', 'Ret', 0),
  (0, '0000', '00', '23', '20', '01', 'TD', '退菜', '8', NULL, '8', '1', 'TD', 0),
  (0, '0000', '00', '24', '20', '01', 'ChangeItem', '换菜', '9', NULL, '9', '1', 'ChangeItem', 0),
  (0, '0000', '00', '25', '20', '01', 'ShanChuSuoYouPinXiang', '删除所有品项', '10', NULL, '', '0', 'ShanChuSuoYouPinXiang', 0),
  (0, '0000', '00', '26', '20', '01', 'SubItem', '减少数量', '11', NULL, '', '0', 'SubItem', 0),
  (0, '0000', '00', '27', '20', '01', 'XiuGaiJia', '改价', '12', NULL, '', '0', 'XiuGaiJia', 0),
  (0, '0000', '00', '28', '20', '01', 'ZheKou', '折扣', '13', NULL, '', '0', 'ZheKou', 0),
  (0, '0000', '00', '29', '20', '01', 'XiuGaiMingChen', '修改品项名称', '14', NULL, '', '0', 'XiuGaiMingChen', 0),
  (0, '0000', '00', '30', '20', '01', 'Reminder', '提醒', '15', NULL, '', '0', 'Reminder', 0),
  (0, '0000', '00', '31', '20', '01', 'SaleMan', '营业员', '16', NULL, '', '0', 'SaleMan', 0),
  (0, '0000', '00', '32', '20', '01', 'Size', '规格', '17', NULL, '', '0', 'Size', 0),
  (0, '0000', '00', '33', '20', '01', 'WeighItem', '称重确认', '18', NULL, '', '0', 'WeighItem', 0),
  (0, '0000', '00', '34', '20', '01', 'SendOrder', '宅配-下单', '19', NULL, '', '0', 'SendOrder', 0),
  (0, '0000', '00', '35', '20', '01', 'FetchGoods', '取货', '20', NULL, '', '0', 'FetchGoods', 0),
  (0, '0000', '00', '36', '20', '01', 'JiaoQiQiJiao', '叫起／起叫', '21', NULL, '', '0', 'JiaoQiQiJiao', 0),
  (0, '0000', '00', '37', '20', '01', 'AddName', '改名', '22', NULL, '', '0', 'AddName', 0),
  (0, '0000', '00', '38', '20', '01', 'OrderSave', '订单保存', '23', NULL, '', '0', 'OrderSave', 0),
  (0, '0000', '00', '39', '30', '01', 'ZhengDanZhekou', '整单折扣', '1', NULL, '1', '1', 'ZhengDanZhekou', 0),
  (0, '0000', '00', '40', '30', '01', 'MianDan', '免单', '2', NULL, '2', '1', 'MianDan', 0),
  (0, '0000', '00', '41', '30', '01', 'ML', '抹零', '3', NULL, '3', '1', 'ML', 0),
  (0, '0000', '00', '42', '30', '01', 'Print', '打印', '4', NULL, '4', '1', 'Print', 0),
  (0, '0000', '00', '43', '30', '01', 'AddVip', '会员登录', '5', NULL, '5', '1', 'AddVip', 0),
  (0, '0000', '00', '44', '30', '01', 'HuiYuKa', '刷卡会员', '6', NULL, '6', '1', 'HuiYuKa', 0),
  (0, '0000', '00', '45', '30', '01', 'LiPinQuan', '礼品券', '7', NULL, '7', '1', 'LiPinQuan', 0),
  (0, '0000', '00', '46', '30', '01', 'IntegralExChange', '积分兑换', '8', NULL, '8', '1', 'IntegralExChange', 0),
  (0, '0000', '00', '47', '30', '01', 'YaJin', '押金', '9', NULL, '9', '1', 'YaJin', 0),
  (0, '0000', '00', '48', '30', '01', 'ZDHuiYuan', '智鼎会员', '10', NULL, '', '0', 'ZDHuiYuan', 0),
  (0, '0000', '00', '49', '30', '01', 'ZDPrintSeal', '智鼎印章', '11', NULL, '', '0', 'ZDPrintSeal', 0),
  (0, '0000', '00', '50', '30', '01', 'RfidCard', '拖入会员卡', '12', NULL, '', '0', 'RfidCard', 0),
  (0, '0000', '00', '51', '30', '01', 'FullRePrint', '完全重打', '13', NULL, '', '0', 'FullRePrint', 0);

-- The 套打 (template print) layout that 032 BizTDPrint and 076 pnlTDPrint's 设计 read through 041 TDInfo, for every bill
-- type ('all'): the bill number and table, each dish's name, quantity, price and amount, and the bill's amount due and paid.
INSERT IGNORE INTO `tdPrintSet` (reportType, tableName, fieldName, fieldDesc, display_flag, field_order, data_type) VALUES
  ('all', 'desk', 'sheet_no', '单号', '1', 1, 'string'),
  ('all', 'desk', 'dr_name', '台位', '1', 2, 'string'),
  ('all', 'pos_detail', 'item_name', '菜品', '1', 1, 'string'),
  ('all', 'pos_detail', 'qty', '数量', '1', 2, 'string'),
  ('all', 'pos_detail', 'real_prc', '单价', '1', 3, 'string'),
  ('all', 'pos_detail', 'real_amt', '金额', '1', 4, 'string'),
  ('all', 'pos_master', 'real_amt', '应收', '1', 1, 'string'),
  ('all', 'pos_master', 'pay_amt', '实收', '1', 2, 'string');
