/*
 * Brings two local SQLite databases up to one schema version by replaying fixed lists of table,
 * view, trigger, index and seed statements. UpdataLocalDb reads the version stored in each
 * database through GetDbVer. When that version differs from the constant dbVer, it calls DoUpdata,
 * which takes GetDownLst for the BackOffice database or GetUpLst for the POS database and runs
 * each statement in order on one connection, ignoring any single failure. The lists are built to
 * be replayed against databases that already hold some of their objects, using IF NOT EXISTS, NOT
 * EXISTS guards, drop-and-recreate, or simply a swallowed error. After the run, dbVer is saved
 * under sys_id '1015' through DalSysParam.
 */
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Collections.Generic;
using MILELOR.Printer.Model;
namespace MILELOR.Printer.DAL
{
    /// <summary>
    /// Holds no instance state. The one shared value is dbVer: UpdataLocalDb compares against it
    /// and DoUpdata saves it afterwards, so changing it makes the next call to UpdataLocalDb replay
    /// the whole list on both databases.
    /// </summary>
    public class DalUpgrade
    {
        /// <summary>
        /// Compared by exact string equality with the stored text, not by order. Any change to this
        /// string triggers a full replay, including a change to a value that sorts lower. The lists
        /// carry no per-step version, so any statement added later must be harmless on a database
        /// that already ran all the earlier ones.
        /// </summary>
        public const string dbVer = "20170411.01";

        /// <summary>
        /// Builds the statement list run against the POS database. Order matters here: each table
        /// is created before the ALTERs that extend it. Each ALTER on a main table is followed by
        /// the same ALTER on its _bak twin, so the two UNION views near the end see the same
        /// columns in the same positions. On a replay, ALTER TABLE ADD COLUMN on a column that
        /// already exists raises an error in SQLite; DoUpdata swallows it and moves on.
        /// </summary>
        List<string> GetUpLst()
        {
            List<string> lst = new List<string>();
            string sSql = "";

            // The only view that is dropped and rebuilt on every run, so its stored definition
            // always follows this text; the two statements share one list entry. It joins
            // pos_v_master and pos_v_pay on sheet_no and softid and totals pay_amt per deal_no,
            // softid and pay_way. For example, payments of 10 and 5 with the same pay_way in one
            // deal give a single row with pay_amt 15, while a third payment of 3 by another
            // pay_way gives its own row.
            sSql = "drop view if exists pos_v_deal_sum; CREATE VIEW pos_v_deal_sum  as   select sum(b.pay_amt) as pay_amt,pay_way,deal_no,a.softid from pos_v_master a,pos_v_pay b where a.sheet_no=b.sheet_no and a.softid=b.softid group by  deal_no,a.softid,pay_way; ";
            lst.Add(sSql);

            // Holds the row that GetDbVer reads (softid 0, sys_id '1015'); the primary key on
            // (softid, sys_id) allows one value per id and softid. On a POS database that predates
            // this statement, the table is absent, so GetDbVer's query throws and returns an empty
            // string, and the upgrade runs.
            sSql = @"CREATE TABLE IF NOT EXISTS sys_param(
                               softid               int not null,
                               sys_id               varchar(20) not null,
                               sys_value            varchar(254),
                               is_disp              varchar(1),
                               primary key (softid, sys_id)
                            );";
            lst.Add(sSql);
            // Allows one hot_key per (softid, item_id). This list gives the table no replacing
            // trigger, so a second plain INSERT for the same pair is rejected by the primary key.
            sSql = @"create table IF NOT EXISTS pos_down_hotKey(softid int,item_id int,hot_key varchar(10),primary key (softid,item_id));";
            lst.Add(sSql);
            // sect_no and desk_no are nullable with no default, so existing pos_master rows read
            // NULL after the columns are added; pos_master_bak gets the same two columns a few
            // steps below.
            sSql = "alter table pos_master add sect_no varchar(2) null ;";
            lst.Add(sSql);

            sSql = "alter table pos_master add desk_no varchar(10) null ;";
            lst.Add(sSql);

            // Because the column has a default, SQLite gives every existing pos_detail row '0' for
            // is_itemcs, and for is_print in the next step, rather than NULL.
            sSql = "alter table pos_detail add  is_itemcs varchar(1) null default('0');";
            lst.Add(sSql);

            sSql = "alter table pos_detail add  is_print varchar(1) null default('0');";
            lst.Add(sSql);

            // Repeats the four pos_master and pos_detail ALTERs on the _bak tables with identical
            // types and defaults, keeping each pair aligned column for column.
            sSql = "alter table pos_master_bak add sect_no varchar(2) null ; ";
            lst.Add(sSql);

            sSql = "alter table pos_master_bak add desk_no varchar(10) null ; ";
            lst.Add(sSql);

            sSql = "alter table pos_detail_bak add  is_itemcs varchar(1) null default('0');";
            lst.Add(sSql);

            sSql = "alter table pos_detail_bak add  is_print varchar(1) null default('0');";
            lst.Add(sSql);

            // The key (softid, sheet_no, sheet_sort, taste_no, item_id) lets one sheet line carry
            // several taste_no values, each at most once per item_id. taste_name and taste_type
            // are not declared here. They come from ALTERs further down that run after
            // pos_detailtaste_bak exists, so both tables gain them in the same order.
            sSql = @"  create table  IF NOT EXISTS  pos_detailtaste
                        (
                           softid               int not null,
                           sheet_no             varchar(20) not null,
                           sheet_sort           int not null,
                           taste_no             varchar(3) not null,
                           add_range            numeric(24, 8),
                           item_id                int not null,
                           primary key (softid, sheet_no, sheet_sort, taste_no, item_id)
                        );";
            lst.Add(sSql);

            // One row per child_id under a sheet line; cs_qty defaults to 1 and cost_prc to 0 when
            // an insert leaves them out. add_range is missing from this definition and comes from
            // the ALTER two steps below. pos_detailcs_bak declares add_range inline instead, in
            // seventh position, and both tables end with the same column order only because that
            // ALTER runs before the item_name and later ALTERs.
            sSql = @" create table  IF NOT EXISTS  pos_detailcs
                        (
                           softid               int not null,
                           sheet_no            varchar(20) not null,
                           sheet_sort           int not null,
                           child_id             int not null,
                           cs_qty               numeric(24, 8) default 1,
                           cost_prc             numeric(24, 8) default 0,
                           primary key (softid, sheet_no, sheet_sort, child_id)
                        );";
            lst.Add(sSql);

            // One row per (softid, sheet_no). sheet_no is declared varchar(30) here and
            // varchar(20) in the detail tables, but SQLite does not enforce declared varchar
            // lengths, so both accept the same text.
            sSql = "  create table if not exists pos_print(softid int,sheet_no varchar(30),primary key(softid,sheet_no))";
            lst.Add(sSql);

            // The two ALTERs give bi_printinfo in this POS database a nullable last_date and a
            // last_change that existing rows read as 0.
            sSql = @"     alter table    bi_printinfo add last_date  datetime NULL DEFAULT NULL ;";
            lst.Add(sSql);

            sSql = @"     alter table    bi_printinfo add last_change  int(11) NULL DEFAULT 0 ;";
            lst.Add(sSql);

            // Must run before the item_name ALTER below. That order places add_range seventh in
            // pos_detailcs, the same position pos_detailcs_bak gives it inline, which the
            // positional select * union in pos_v_detailcs relies on.
            sSql = " alter table pos_detailcs add add_range numeric(24, 8);";
            lst.Add(sSql);
            // Declares in one statement the columns that pos_detailcs reaches through its CREATE
            // plus the add_range ALTER; the remaining columns arrive through the paired ALTERs
            // that follow.
            sSql = @"  create table  IF NOT EXISTS pos_detailcs_bak
                        (
                           softid               int not null,
                           sheet_no            varchar(20) not null,
                           sheet_sort           int not null,
                           child_id             int not null,
                           cs_qty               numeric(24, 8) default 1,
                           cost_prc             numeric(24, 8) default 0, 
                           add_range numeric(24, 8),
                           primary key (softid, sheet_no, sheet_sort, child_id) );";
            lst.Add(sSql);
            // Created without IF NOT EXISTS, so on a database that already has it this statement
            // raises an error that DoUpdata ignores. Its columns match pos_detailtaste one for one
            // before the taste_name and taste_type ALTERs, which are then applied to both tables.
            sSql = @"     CREATE TABLE pos_detailtaste_bak
                        (
                           softid               int not null,
                           sheet_no             varchar(20) not null,
                           sheet_sort           int not null,
                           taste_no             varchar(3) not null,
                           add_range            numeric(24, 8),
                           item_id                int not null,
                           primary key (softid, sheet_no, sheet_sort, taste_no, item_id)
                        );";
            lst.Add(sSql);
            // From here the ALTERs alternate between pos_detailcs and pos_detailcs_bak (item_name,
            // order_state, order_msg, print_date, print_num, unit_no). Each column therefore lands
            // at the same index in both tables.
            sSql = " alter table pos_detailcs add item_name varchar(50);";
            lst.Add(sSql);

            sSql = " alter table pos_detailcs_bak add item_name varchar(50);";
            lst.Add(sSql);
            sSql = " alter table pos_detailcs add order_state varchar(1);";
            lst.Add(sSql);

            sSql = " alter table pos_detailcs_bak add order_state varchar(1);";
            lst.Add(sSql);
            sSql = " alter table pos_detailcs add order_msg varchar(1000);";
            lst.Add(sSql);

            sSql = " alter table pos_detailcs_bak add order_msg varchar(1000);";
            lst.Add(sSql);

            sSql = " alter table pos_detailcs add print_date datetime;";
            lst.Add(sSql);

            sSql = " alter table pos_detailcs_bak add print_date datetime;";
            lst.Add(sSql);

            sSql = " alter table pos_detailcs add print_num int; ";
            lst.Add(sSql);

            sSql = " alter table pos_detailcs_bak add print_num int;";
            lst.Add(sSql);

            sSql = " alter table pos_detailcs add unit_no varchar(30);";
            lst.Add(sSql);

            sSql = " alter table pos_detailcs_bak add unit_no varchar(30);";
            lst.Add(sSql);

            // taste_name then taste_type go to pos_detailtaste and then, in the same order, to
            // pos_detailtaste_bak, keeping the positional match for pos_v_detailtaste.
            sSql = " alter table pos_detailtaste add taste_name varchar(50);";
            lst.Add(sSql);

            sSql = " alter table pos_detailtaste add taste_type varchar(10);";
            lst.Add(sSql);

            sSql = " alter table pos_detailtaste_bak add taste_name varchar(50);";
            lst.Add(sSql);

            sSql = " alter table pos_detailtaste_bak add taste_type varchar(10);";
            lst.Add(sSql);
            // Mirrors order_state, order_msg, print_date and print_num across pos_detail and
            // pos_detail_bak; pos_master and pos_master_bak receive only order_state below.
            sSql = " alter table pos_detail add order_state varchar(1);";
            lst.Add(sSql);

            sSql = " alter table pos_detail_bak add order_state varchar(1);";
            lst.Add(sSql);

            sSql = " alter table pos_detail add order_msg varchar(1000);";
            lst.Add(sSql);

            sSql = " alter table pos_detail_bak add order_msg varchar(1000);";
            lst.Add(sSql);

            sSql = " alter table pos_detail add print_date datetime;";
            lst.Add(sSql);

            sSql = " alter table pos_detail_bak add print_date datetime;";
            lst.Add(sSql);

            sSql = " alter table pos_detail add print_num int;";
            lst.Add(sSql);

            sSql = " alter table pos_detail_bak add print_num int;";
            lst.Add(sSql);

            sSql = " alter table pos_master add order_state varchar(1);";
            lst.Add(sSql);

            sSql = " alter table pos_master_bak add order_state varchar(1);";
            lst.Add(sSql);

            // UNION pairs the two select * results by column position, so it needs both tables to
            // have the same column count, which the paired ALTERs above provide. It also drops
            // rows that are identical in both tables, so a line copied unchanged into
            // pos_detailcs_bak appears once. With IF NOT EXISTS, a view created on an earlier run
            // is kept as it was.
            sSql = @"create view  IF NOT EXISTS pos_v_detailcs
                        as
                        select * from pos_detailcs
                        union 
                        select * from pos_detailcs_bak";
            lst.Add(sSql);

            // Same shape as pos_v_detailcs, over pos_detailtaste and pos_detailtaste_bak, whose
            // columns were aligned by the taste ALTERs above.
            sSql = @"create view  IF NOT EXISTS pos_v_detailtaste
                        as
                        select * from pos_detailtaste
                        union 
                        select * from pos_detailtaste_bak";
            lst.Add(sSql);
            // item_subno is added after the views exist, to both tables and in the same position,
            // so the two sides of the pos_v_detailcs union still have equal column counts.
            sSql = @"  alter table pos_detailcs add item_subno varchar(50);";
            lst.Add(sSql);

            sSql = "alter table pos_detailcs_bak add item_subno varchar(50);";
            lst.Add(sSql);

            // Uses the ADD COLUMN spelling, which SQLite treats the same as the plain ADD used
            // above; pos_master_bak gets the same remark column next.
            sSql = " alter table pos_master add column remark varchar(100) null; ";
            lst.Add(sSql);


            sSql = " alter table pos_master_bak add column remark varchar(100) null; ";
            lst.Add(sSql);


            // Placed last so the rebuild compacts the file after all the creates and ALTERs.
            // SQLite refuses VACUUM inside an open transaction; in that case the error is ignored
            // like any other.
            sSql = "   vacuum";
            lst.Add(sSql);


            return lst;
        }

        /// <summary>
        /// Builds the statement list for the BackOffice database. Many tables here get a BEFORE
        /// INSERT trigger that deletes the row with the same key, so a plain INSERT of an existing
        /// key replaces that row instead of failing. Many also get a cm_trans registration row,
        /// added only when none exists for softid -1, branch_no '0' and that table_id. Several
        /// tables are dropped and recreated outright, which discards their rows on each replay.
        /// </summary>
        List<string> GetDownLst()
        {
            List<string> lst = new List<string>();
            string sSql = "";

            // Example: with a row for softid 1, up_ver 'a', up_name 'b' already present, inserting
            // those three values again first deletes the old row and then stores the new one,
            // leaving exactly one row for that triple.
            sSql = @"CREATE TRIGGER IF NOT EXISTS tg_insert_sys_updata 
                          BEFORE INSERT ON sys_updata 
                          FOR EACH ROW  
                          BEGIN  
                             delete from sys_updata where softid = new.softid and up_ver = new.up_ver and up_name=new.up_name; 
                          END;";
            lst.Add(sSql);


            // This trigger goes away when the DROP TABLE sys_code further down removes its table.
            // The rebuilt sys_code then brings its own tg_insert_sys_code, which also matches
            // item_ver.
            sSql = @"CREATE TRIGGER IF NOT EXISTS tg_insert_sys_code
                              BEFORE INSERT ON sys_code
                              FOR EACH ROW 
                              BEGIN 
                                 delete from sys_code where softid = new.softid and code_no = new.code_no and code_type = new.code_type;
                              END;";
            lst.Add(sSql);

            // The column names are written in single quotes, which SQLite accepts as identifiers
            // in CREATE TABLE. The key (softid, sys_id, branch_no) holds one value per id per
            // branch, and the trigger that follows makes re-inserts replace it.
            sSql = @"CREATE TABLE IF NOT EXISTS sys_system_branch (
                              'softid' int(11) NOT NULL,
                              'branch_no' varchar(6) NOT NULL,
                              'sys_id' varchar(20) NOT NULL,
                              'sys_value' varchar(254) DEFAULT NULL,
                              'last_date' datetime DEFAULT NULL,
                              'last_change' int(11) DEFAULT '0',
                              PRIMARY KEY ('softid','sys_id','branch_no'));";
            lst.Add(sSql);

            sSql = @"CREATE TRIGGER IF NOT EXISTS tg_insert_sys_system_branch
                          BEFORE INSERT ON sys_system_branch 
                          FOR EACH ROW  
                          BEGIN  
                             delete from sys_system_branch where softid = new.softid and sys_id = new.sys_id and branch_no = new.branch_no; 
                          END;";
            lst.Add(sSql);

            // The INSERT ... SELECT ... WHERE NOT EXISTS form adds the row only when cm_trans has
            // none for softid -1, branch_no '0' and this table_id, so a replay inserts nothing.
            // Every registration in this list writes the same values in this column order: softid
            // -1, branch_no 0, IsBranch 0, up_flag 0, down_flag -1, can_up 0, can_down 1.
            sSql = @"insert into cm_trans (softid,branch_no,table_id,IsBranch,up_flag,down_flag,can_up,can_down)  
                            select -1,0,'sys_system_branch',0,0,-1,0,1 
                            where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='sys_system_branch')";
            lst.Add(sSql);

            sSql = @"insert into cm_trans (softid,branch_no,table_id,IsBranch,up_flag,down_flag,can_up,can_down)
                            select -1,0,'sys_code',0,0,-1,0,1
                            where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='sys_code')";
            lst.Add(sSql);


            //加barcode表 和触发器
            sSql = @"   CREATE TABLE IF NOT EXISTS  bi_itembar  (softid  int(11) NOT NULL ,item_id  int(11) NOT NULL ,item_barcode  varchar(30)  NOT NULL ,unit_type  varchar(1)   
                                        DEFAULT 'A' ,bar_memo  varchar(100) DEFAULT NULL ,last_date  datetime   DEFAULT NULL ,last_change  int(11)   DEFAULT 0 ,PRIMARY KEY (softid, item_id, item_barcode));";
            lst.Add(sSql);
            // bi_itembar is keyed by (softid, item_id, item_barcode), so one item may hold several
            // barcodes. This trigger makes re-inserting an existing barcode for the same item
            // replace its unit_type, bar_memo and change fields. bi_itembar_bak below repeats the
            // same layout, trigger and cm_trans registration.
            sSql = @"     CREATE TRIGGER if not exists tg_insert_bi_bi_itembar
                          BEFORE INSERT ON bi_itembar
                          FOR EACH ROW  
                          BEGIN  
                             delete from bi_itembar where softid = new.softid and item_id = new.item_id and item_barcode=new.item_barcode; 
                          END; ";
            lst.Add(sSql);


            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_itembar',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_itembar'); ";
            lst.Add(sSql);

            sSql = @"   CREATE TABLE IF NOT EXISTS  bi_itembar_bak  (softid  int(11) NOT NULL ,item_id  int(11) NOT NULL ,item_barcode  varchar(30)  NOT NULL ,unit_type  varchar(1)   
                                        DEFAULT 'A' ,bar_memo  varchar(100) DEFAULT NULL ,last_date  datetime   DEFAULT NULL ,last_change  int(11)   DEFAULT 0 ,PRIMARY KEY (softid, item_id, item_barcode));";
            lst.Add(sSql);

            sSql = @"     CREATE TRIGGER if not exists tg_insert_bi_itembar_bak
                          BEFORE INSERT ON bi_itembar_bak
                          FOR EACH ROW  
                          BEGIN  
                             delete from bi_itembar_bak where softid = new.softid and item_id = new.item_id and item_barcode=new.item_barcode; 
                          END; ";
            lst.Add(sSql);


            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_itembar_bak',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_itembar_bak'); ";
            lst.Add(sSql);


            //加表索引
            sSql = @"   CREATE INDEX if not exists index_bi_item_bigbarcode  on bi_item(big_barcode);";
            lst.Add(sSql);
            sSql = @"   CREATE INDEX if not exists index_bi_item_pycode  on bi_item(py_code);";
            lst.Add(sSql);

            // Keyed by (softid, branch_no, jh_no, code_no). The -- fragments inside the SQL are
            // SQLite line comments that end at the newline, which is why the separating commas sit
            // before them and still split the columns.
            sSql = @"    CREATE TABLE IF NOT EXISTS sys_menu_code  (
                                 softid int(11) NOT NULL, --企业Id
                                 branch_no varchar(10),
                                 jh_no varchar(10),
                                 code_no varchar(20) NOT NULL,--id
                                 code_type varchar(10) not null, --类型
                                 code_key varchar(10) not null,--键值
                                 code_name varchar(100) DEFAULT NULL,--值
                                 code_value varchar(100) null, 
                                 last_date datetime DEFAULT NULL, 
                                 last_change int(11) DEFAULT '0',
                                  PRIMARY KEY (softid,branch_no,jh_no,code_no) );";
            lst.Add(sSql);
            // Empties sys_menu_code before the seed rows, so each replay rebuilds the table from
            // the INSERTs below. Rows not listed here, or values changed since the last run, do
            // not survive. With the table emptied, each guarded INSERT that follows adds its row.
            sSql = @"   delete from sys_menu_code ";
            lst.Add(sSql);

            // Each seed row uses softid 0, branch_no '0000' and jh_no '00'. The code_type '10'
            // rows run code_no 1 to 18 with code_value equal to code_no, code_key holding a short
            // text key and code_name its label text.
            sSql = @"INSERT INTO  [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])
select 0,'0000','00','1','10','discount','菜品折扣','1',0 where not exists(select * from sys_menu_code  where softid='0' and softid='0000' and jh_no='00' and code_no='1'); ";
            lst.Add(sSql);

            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change]) 
select  0,'0000','00','2','10','orderDiscount','整单折扣','2',0   where not exists(select * from sys_menu_code  where softid='0' and softid='0000' and jh_no='00' and code_no='2'); ";
            lst.Add(sSql);

            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])  
select 0,'0000','00','3','10','free','免单','3',0 
where not exists(select * from sys_menu_code  where softid='0' and softid='0000' and jh_no='00' and code_no='3') ;  ";
            lst.Add(sSql);

            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])  
select 0,'0000','00','4','10','setup','系统参数','4',0 
where not exists(select * from sys_menu_code  where softid='0' and softid='0000' 
and jh_no='00' and code_no='4') ;  ";
            lst.Add(sSql);

            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])  
select 0,'0000','00','5','10','queryitem','查询菜品','5',0 
where not exists(select * from sys_menu_code  
where softid='0' and softid='0000' and jh_no='00' and code_no='5') ; ";
            lst.Add(sSql);

            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change]) 
select 0,'0000','00','6','10','give','赠送','6',0 where not exists(select * from sys_menu_code  where softid='0' and softid='0000' and jh_no='00' and code_no='6'); ";
            lst.Add(sSql);

            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])  
select 0,'0000','00','7','10','lockscreen','锁屏','7',0 
where not exists(select * from sys_menu_code  
where softid='0' and softid='0000' and jh_no='00' and code_no='7') ; ";
            lst.Add(sSql);

            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])  
select 0,'0000','00','8','10','integralexchange','积分兑换','8',0 
where not exists(select * from sys_menu_code  
where softid='0' and softid='0000' and jh_no='00' and code_no='8') ; ";
            lst.Add(sSql);

            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])
select  0,'0000','00','9','10','allDel','清单','9',0 where not exists(select * from sys_menu_code  where softid='0' and softid='0000' and jh_no='00' and code_no='9'); ";
            lst.Add(sSql);

            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])  
select 0,'0000','00','10','10','openMgr','打开后台','10',0 
where not exists(select * from sys_menu_code  
where softid='0' and softid='0000' and jh_no='00' and code_no='10') ; ";
            lst.Add(sSql);

            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change]) 
select 0,'0000','00','11','10','changeDeal','当/交班','11',0 where not exists(select * from sys_menu_code  where softid='0' and softid='0000' and jh_no='00' and code_no='11'); ";
            lst.Add(sSql);

            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])  
select 0,'0000','00','12','10','downdata','下载数据','12',0 
where not exists(select * from sys_menu_code  
where softid='0' and softid='0000' and jh_no='00' and code_no='12') ; ";
            lst.Add(sSql);

            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])  
select 0,'0000','00','13','10','updata','上传数据','13',0 
where not exists(select * from sys_menu_code  
where softid='0' and softid='0000' and jh_no='00' and code_no='13') ; ";
            lst.Add(sSql);

            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change]) 
select 0,'0000','00','14','10','saleQuery','销售查询','14',0 
where not exists(select * from sys_menu_code  
where softid='0' and softid='0000' and jh_no='00' and code_no='14'); ";
            lst.Add(sSql);

            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change]) 
select 0,'0000','00','15','10','memo','单注','15',0 where not exists(select * from sys_menu_code  where softid='0' and softid='0000' and jh_no='00' and code_no='15'); ";
            lst.Add(sSql);

            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])  
select 0,'0000','00','16','10','saleret','销售退货','16',0 
where not exists(select * from sys_menu_code  
where softid='0' and softid='0000' and jh_no='00' and code_no='16') ; ";
            lst.Add(sSql);

            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])  
select 0,'0000','00','17','10','saleman','营业员','17',0 
where not exists(select * from sys_menu_code  
where softid='0' and softid='0000' and jh_no='00' and code_no='17') ; ";
            lst.Add(sSql);

            // Last of the code_type '10' rows. The code_type '20' rows appended later in this list
            // use code_no 22 to 27.
            sSql = @"INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change]) 
select 0,'0000','00','18','10','cashbox','开钱箱','18',0 where not exists(select * from sys_menu_code  where softid='0' and softid='0000' and jh_no='00' and code_no='18'); ";
            lst.Add(sSql);



            // One row per (softid, taste_no); taste_sort defaults to 0 and addchg_flag to '0'.
            // py_code is added by an ALTER later in the list, and its replacing trigger is created
            // further down with IF NOT EXISTS.
            sSql = @"    CREATE TABLE IF NOT EXISTS bi_taste(
                                   softid               int not null,
                                   taste_no             varchar(3) not null,
                                   taste_name           varchar(60),
                                   taste_type           varchar(2),
                                   qty_dou              varchar(1),
                                   add_type             varchar(2),
                                   add_range            numeric(24, 8),
                                   taste_sort           int default 0,
                                   addchg_flag          varchar(1) default '0',
                                   last_date            datetime,
                                    last_change          int default 0,
                                    primary key (softid, taste_no))";
            lst.Add(sSql);

            // Links item_id to taste_no with one row per pair. The trigger created later makes
            // re-inserting a pair replace its change fields rather than fail.
            sSql = @"    CREATE TABLE IF NOT EXISTS bi_itemtaste(
                               softid               int not null,
                               item_id              int not null,
                               taste_no             varchar(3) not null,
                               last_date            datetime,
                               last_change          int default 0,
                               primary key (softid, item_id, taste_no))";
            lst.Add(sSql);


            // One row per (softid, sect_no), holding a name and a start_time kept as text up to 10
            // characters.
            sSql = @"    CREATE TABLE IF NOT EXISTS bi_sect(
                                   softid               int not null,
                                   sect_no              varchar(2) not null,
                                   sect_name            varchar(60),
                                   start_time           varchar(10),
                                   last_date            datetime,
                                   last_change          int default 0,
                                   primary key (softid, sect_no))";
            lst.Add(sSql);


            // One row per (softid, item_id, child_id), with cs_qty defaulting to 1 and sort_id to
            // 0. bi_itemcs_detail below adds a chg_id level under each child, so one child can
            // carry several chg_id rows, each with its own cs_qty and add_amt.
            sSql = @"    CREATE TABLE IF NOT EXISTS bi_itemcs(
                                   softid               int not null,
                                   item_id              int not null,
                                   child_id             int not null,
                                   tcchg_flag           varchar(1),
                                   sort_id              int default 0,
                                   cs_qty               numeric(24, 8) default 1,
                                   last_date            datetime,
                                   last_change          int default 0,
                                   primary key (softid, item_id, child_id))";
            lst.Add(sSql);

            sSql = @"    CREATE TABLE IF NOT EXISTS bi_itemcs_detail(
                                       softid               int not null,
                                       item_id              int not null,
                                       child_id             int not null,
                                       chg_id               int not null,
                                       sort_id              int,
                                       cs_qty               numeric(24, 8) default 1,
                                       add_amt              numeric(24, 8) default 0,
                                       last_date            datetime,
                                       last_change          int default 0,
                                       primary key (softid, item_id, child_id, chg_id))";
            lst.Add(sSql);

            // bi_cookroom, bi_cookroom_setup and bi_printinfo are dropped on each replay and
            // rebuilt just below, so their rows do not survive an upgrade. Dropping a table also
            // removes its triggers, which is why their tg_insert_ triggers are created with IF NOT
            // EXISTS only after the new tables exist. On a database that lacks one of them, the
            // DROP errors and is skipped.
            sSql = " drop table bi_cookroom ";
            lst.Add(sSql);

            sSql = " drop table bi_cookroom_setup ";
            lst.Add(sSql);

            sSql = " drop table bi_printinfo ";
            lst.Add(sSql);

            // Sets down_flag to -1 on the cm_trans rows of the three dropped tables. The rows
            // themselves stay, so the NOT EXISTS registrations for these tables further down add
            // nothing when a row is already present.
            sSql = " update cm_trans set down_flag=-1 where table_id in ('bi_cookroom','bi_cookroom_setup','bi_printinfo')";
            lst.Add(sSql);
            //打印机配置更改表
            sSql = @"    CREATE TABLE bi_printinfo  (
                            softid  int(11) NOT NULL ,
                            print_no  varchar(3)  NOT NULL DEFAULT '' ,
                            print_name  varchar(100)  NULL DEFAULT NULL ,
                            print_text  varchar(8000)  NULL DEFAULT NULL ,
                            print_status  varchar(2)  NULL DEFAULT '01' ,
                            temp_type  varchar(10)  NULL DEFAULT NULL ,
                            temp_len  int(11) NOT NULL ,
                            PRIMARY KEY (softid, print_no) ) ";
            // bi_printinfo is rebuilt without IF NOT EXISTS, which succeeds because the DROP above
            // removed it. temp_len is NOT NULL with no default, so every insert must supply it,
            // while print_status falls back to '01'.
            lst.Add(sSql);

             // Rebuilt right after its DROP. cookroom_rule, print_num and print_type are NOT NULL
             // without defaults, so inserts must give them, while databits and stopbits default to
             // 0. print_model is not declared here; the ALTER at the end of the list adds it after
             // each rebuild.
             sSql = @"     CREATE TABLE IF NOT EXISTS   bi_cookroom  (
				                                softid  int(11) NOT NULL ,
				                                cookroom_no  varchar(3)  NOT NULL ,
				                                cookroom_name  varchar(100)  DEFAULT NULL ,
				                                branch_no  varchar(6)  DEFAULT NULL ,
				                                print_no  varchar(3)  DEFAULT NULL ,
				                                cookroom_memo  varchar(200)  DEFAULT NULL ,
				                                last_date  datetime NULL DEFAULT NULL ,
				                                last_change  int(11) NULL DEFAULT 0 ,
				                                cookroom_rule  varchar(2)  NOT NULL ,
				                                print_num  int(11) NOT NULL ,
				                                cookroom_no2  varchar(3)  DEFAULT NULL ,
				                                print_line  int(11) NULL DEFAULT NULL ,
				                                print_type  varchar(2)  NOT NULL ,
				                                cut_cmd  varchar(20)  DEFAULT NULL ,
				                                print_name  varchar(50)  DEFAULT NULL ,
				                                print_id  varchar(50)  DEFAULT NULL ,
				                                print_port  varchar(10)  DEFAULT NULL ,
				                                baud_rate  varchar(10)  DEFAULT NULL ,
				                                print_agreement  varchar(10)  DEFAULT NULL ,
				                                other_agreement  varchar(10)  DEFAULT NULL ,
				                                databits int default(0) ,
				                                stopbits int default(0),
                                             PRIMARY KEY (softid, cookroom_no)
                                ) ";
            lst.Add(sSql);

             // Keyed by (softid, sect_no, cls_no, cookroom_no), so one sect_no and cls_no pair can
             // map to several cookroom_no rows. Like bi_printinfo, it is created without IF NOT
             // EXISTS right after its DROP.
             sSql = @"   CREATE TABLE bi_cookroom_setup (
                                softid  int(11) NOT NULL ,
                                sect_no  varchar(2)  NOT NULL ,
                                cls_no  varchar(15)  NOT NULL ,
                                cookroom_no  varchar(3)  NOT NULL ,
                                last_date  datetime NULL DEFAULT NULL ,
                                last_change  int(11) NULL DEFAULT 0 ,
                                PRIMARY KEY (softid, sect_no, cls_no, cookroom_no)) ";
            lst.Add(sSql);

            // First definition of bi_size, without vip_prc. A later CREATE TABLE IF NOT EXISTS
            // bi_size that includes vip_prc only takes effect where this one never ran; everywhere
            // else, the ALTER adding vip_prc supplies the column.
            sSql = @"    CREATE TABLE IF NOT EXISTS   bi_size ( 
                                   softid               int not null, 
                                   item_id              int not null,              
                                   item_size            varchar(30) not null,      
                                   sale_prc             numeric(24, 8),            
                                   togo_prc             numeric(24, 8) default 0, 
                                   size_memo            varchar(200),             
                                   last_date            datetime, 
                                   last_change          int default 0, 
                                   primary key (softid, item_id, item_size) ); ";
            lst.Add(sSql);

            // Registers the tables created above in cm_trans with the same guarded pattern, one
            // row per table_id, so replays add nothing for tables already listed.
            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_itemtaste',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_itemtaste'); ";
            lst.Add(sSql);

            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_taste',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_taste'); ";
            lst.Add(sSql);

            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_sect',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_sect'); ";
            lst.Add(sSql);

            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_itemcs',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_itemcs'); ";
            lst.Add(sSql);

            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_itemcs_detail',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_itemcs_detail'); ";
            lst.Add(sSql);

            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_printinfo',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_printinfo'); ";
            lst.Add(sSql);

            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_cookroom',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_cookroom'); ";
            lst.Add(sSql);

            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_cookroom_setup',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_cookroom_setup'); ";
            lst.Add(sSql);

            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_size',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_size'); ";
            lst.Add(sSql);

            // Each bi_item ALTER adds its column on the first run and errors, ignored, on later
            // ones. Existing rows read togo_prc and big_togoprc as 0, print_flag as '1' and
            // itemcs_flag as '0'.
            sSql = @" alter table bi_item add column togo_prc decimal(24,8) DEFAULT 0; ";
            lst.Add(sSql);

            sSql = @"alter table bi_item add column print_flag varchar(1) DEFAULT '1';";
            lst.Add(sSql);

            sSql = @"alter table bi_item add column itemcs_flag varchar(1) DEFAULT '0';";
            lst.Add(sSql);

            sSql = @"alter table bi_item add column big_togoprc decimal(24,8) DEFAULT '0.00000000';";
            lst.Add(sSql);

            sSql = @"alter table bi_taste add column py_code varchar(100) DEFAULT NULL;";
            lst.Add(sSql);

            // The replacing triggers come after every DROP and CREATE above, so the ones for
            // bi_printinfo, bi_cookroom and bi_cookroom_setup attach to the freshly rebuilt
            // tables. Each deletes on exactly the primary-key columns of its table.
            sSql = @"CREATE TRIGGER IF NOT EXISTS tg_insert_bi_taste
                          BEFORE INSERT ON bi_taste
                          FOR EACH ROW  
                          BEGIN  
                             delete from bi_taste where softid = new.softid and taste_no = new.taste_no; 
                          END; ";
            lst.Add(sSql);

            sSql = @"CREATE TRIGGER IF NOT EXISTS tg_insert_bi_itemtaste
                          BEFORE INSERT ON bi_itemtaste
                          FOR EACH ROW  
                          BEGIN  
                             delete from bi_itemtaste where softid = new.softid and item_id = new.item_id and taste_no=new.taste_no; 
                          END; ";
            lst.Add(sSql);

            sSql = @"CREATE TRIGGER IF NOT EXISTS tg_insert_bi_sect
                          BEFORE INSERT ON bi_sect
                          FOR EACH ROW  
                          BEGIN  
                             delete from bi_sect where softid = new.softid and sect_no = new.sect_no; 
                          END; ";
            lst.Add(sSql);

            sSql = @"CREATE TRIGGER IF NOT EXISTS tg_insert_bi_itemcs
                          BEFORE INSERT ON bi_itemcs
                          FOR EACH ROW  
                          BEGIN  
                             delete from bi_itemcs where softid = new.softid and item_id = new.item_id  and child_id = new.child_id; 
                          END; ";
            lst.Add(sSql);

            sSql = @"CREATE TRIGGER IF NOT EXISTS tg_insert_bi_itemcs_detail
                          BEFORE INSERT ON bi_itemcs_detail
                          FOR EACH ROW  
                          BEGIN  
                             delete from bi_itemcs_detail where softid = new.softid and item_id = new.item_id  and child_id = new.child_id and chg_id=new.chg_id; 
                          END; ";
            lst.Add(sSql);

            sSql = @"CREATE TRIGGER IF NOT EXISTS tg_insert_bi_printinfo
                          BEFORE INSERT ON bi_printinfo
                          FOR EACH ROW  
                          BEGIN  
                             delete from bi_printinfo where softid = new.softid and print_no= new.print_no; 
                          END; ";
            lst.Add(sSql);

            sSql = @"CREATE TRIGGER IF NOT EXISTS tg_insert_bi_cookroom
                          BEFORE INSERT ON bi_cookroom
                          FOR EACH ROW  
                          BEGIN  
                             delete from bi_cookroom where softid = new.softid and cookroom_no= new.cookroom_no; 
                          END; ";
            lst.Add(sSql);

            sSql = @"CREATE TRIGGER IF NOT EXISTS tg_insert_bi_cookroom_setup
                          BEFORE INSERT ON bi_cookroom_setup
                          FOR EACH ROW  
                          BEGIN  
                             delete from bi_cookroom_setup where softid = new.softid and sect_no= new.sect_no and cls_no= new.cls_no and cookroom_no= new.cookroom_no; 
                          END; ";
            lst.Add(sSql);

            sSql = @"CREATE TRIGGER IF NOT EXISTS tg_insert_bi_size
                          BEFORE INSERT ON bi_size
                          FOR EACH ROW  
                          BEGIN  
                             delete from bi_size where softid = new.softid and item_id= new.item_id and item_size= new.item_size; 
                          END; ";
            lst.Add(sSql);

            // Indexes on bi_item lookup columns, each a no-op after the first run because of IF
            // NOT EXISTS; the itemcs_flag index follows the ALTER that creates that column.
            sSql = @"  CREATE INDEX if not exists  index_bi_item_item_barcode on bi_item(item_barcode);";
            lst.Add(sSql);

            sSql = @"CREATE INDEX if not exists index_bi_item_item_name on bi_item(item_name);";
            lst.Add(sSql);

            sSql = @"CREATE INDEX if not exists index_bi_item_item_status on bi_item(item_status);";
            lst.Add(sSql);

            sSql = @"CREATE INDEX if not exists index_bi_item_item_subno on bi_item(item_subno);";
            lst.Add(sSql);

            sSql = @"CREATE INDEX  if not exists  index_bi_item_itemcs_flag on bi_item(itemcs_flag);";
            lst.Add(sSql);

            //加菜码设定
            sSql = @"    INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])  
                           select 0,'0000','00','22','20','dissetup1','1','60',0 
                           where not exists(select * from sys_menu_code  
                           where softid='0' and softid='0000' and jh_no='00' and code_no='22') ;";
            // code_type '20' rows with code_no 22 to 27. code_name runs '1' to '6' and code_value
            // holds 60, 70, 80, 85, 90 and 95 as text. They are inserted after the delete at the
            // top of the list, so they are rebuilt on each replay too.
            lst.Add(sSql);

            sSql = @"     INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])  
                               select 0,'0000','00','23','20','dissetup2','2','70',0 
                               where not exists(select * from sys_menu_code  
                               where softid='0' and softid='0000' and jh_no='00' and code_no='23') ; ";
            lst.Add(sSql);


            sSql = @"    INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])  
                               select 0,'0000','00','24','20','dissetup3','3','80',0 
                               where not exists(select * from sys_menu_code  
                               where softid='0' and softid='0000' and jh_no='00' and code_no='24') ;   ";
            lst.Add(sSql);

            sSql = @"   INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])  
                           select 0,'0000','00','25','20','dissetup4','4','85',0 
                           where not exists(select * from sys_menu_code  
                           where softid='0' and softid='0000' and jh_no='00' and code_no='25'); ";
            lst.Add(sSql);

            sSql = @"    INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])  
                           select 0,'0000','00','26','20','dissetup4','5','90',0 
                           where not exists(select * from sys_menu_code  
                           where softid='0' and softid='0000' and jh_no='00' and code_no='26') ;";
            lst.Add(sSql);

            sSql = @"    INSERT INTO [sys_menu_code] ([softid],[branch_no],[jh_no],[code_no],[code_type],[code_key],[code_name],[code_value],[last_change])  
                           select 0,'0000','00','27','20','dissetup4','6','95',0 
                           where not exists(select * from sys_menu_code  
                           where softid='0' and softid='0000' and jh_no='00' and code_no='27') ;";
            lst.Add(sSql);

            //增加几个表
            sSql = @" drop table sys_code";
            // sys_code, sys_system and sys_role are dropped and rebuilt with item_ver added to
            // their primary keys, so rows whose keys differ only in item_ver can coexist. The
            // rebuild discards their rows on each replay, and dropping sys_code also drops the
            // tg_insert_sys_code trigger created earlier in this list.
            lst.Add(sSql);

            sSql = @" drop table sys_system";
            lst.Add(sSql);

            sSql = @" drop table sys_role";
            lst.Add(sSql);

            // Marks the three dropped tables in cm_trans by setting down_flag to -1; the same
            // value is set again, one table at a time, further down.
            sSql = @" update cm_trans set down_flag=-1 where table_id in ('sys_code','sys_system','sys_role')";
            lst.Add(sSql);


            // Table and trigger share one list entry, so a failure anywhere in it is swallowed as
            // a single step. The trigger deletes by softid, code_no, code_type and item_ver,
            // matching the new key. It is created without IF NOT EXISTS, which works because the
            // DROP above removed the old table together with its old trigger.
            sSql = @" CREATE TABLE sys_code (
                         softid int(11) NOT NULL,
                         code_type int(11) NOT NULL,
                         code_no varchar(20) NOT NULL,
                         code_value varchar(250) DEFAULT NULL,
                         is_system varchar(1) DEFAULT '1',
                         last_date datetime DEFAULT NULL,
                         last_change int(11) DEFAULT '0', 
                         item_ver varchar(30) not null default('1'),
                          PRIMARY KEY (softid,code_type,code_no,item_ver) );

                        CREATE TRIGGER tg_insert_sys_code
                          BEFORE INSERT ON sys_code
                          FOR EACH ROW 
                          BEGIN 
                             delete from sys_code where softid = new.softid and code_no = new.code_no and code_type = new.code_type
                             and item_ver=new.item_ver;
                          END;";

            lst.Add(sSql);
            // Besides the table, the entry creates index sys_system_chg on (last_change, softid)
            // and a trigger that replaces rows by softid, sys_id and item_ver. change_flag
            // defaults to '1' and item_ver to '1'.
            sSql = @" CREATE TABLE sys_system
                        (
                           softid               int not null,
                           sys_id               varchar(20) not null,
                           module_id            smallint,
                           sys_name             varchar(100),
                           value_type           varchar(1),
                           sys_value            varchar(254),
                           sys_default          varchar(254),
                           sys_sort             int,
                           is_disp              varchar(1),
                           value_min            varchar(30),
                           value_max            varchar(30),
                           change_flag          varchar(1) default '1',
                           last_date            datetime,
                           last_change          int default 0, 
                           item_ver varchar(30) not null default('1'),
                           primary key (softid, sys_id,item_ver)
                        ); 
                        CREATE INDEX sys_system_chg on sys_system
                        (
                           last_change,
                           softid
                        );

                        CREATE TRIGGER tg_insert_sys_system 
                          BEFORE INSERT ON sys_system 
                          FOR EACH ROW  
                          BEGIN  
                             delete from sys_system where softid = new.softid and sys_id = new.sys_id and item_ver=new.item_ver; 
                          END;";

            lst.Add(sSql);
            // sys_role keeps pos_grant as one text value up to 254 characters per role and
            // item_ver. Its trigger replaces rows by softid, role_id and item_ver.
            sSql = @" CREATE TABLE sys_role (
                          softid int(11) NOT NULL,
                          role_id int(11) NOT NULL,
                          role_name varchar(60) DEFAULT NULL,
                          pos_grant varchar(254) DEFAULT NULL,
                           item_ver varchar(30) not null default('1'),
                          PRIMARY KEY (softid,role_id,item_ver) );

                        CREATE TRIGGER tg_insert_sys_role
                          BEFORE INSERT ON sys_role
                          FOR EACH ROW 
                          BEGIN 
                             delete from sys_role where softid = new.softid and role_id = new.role_id and item_ver=new.item_ver ;
                          END;";
            lst.Add(sSql);
            //加图片表
            sSql = @"
            CREATE TABLE if not exists   bi_otherpic (
                     softid int(11) NOT NULL,               
                     pic_type varchar(10) NOT NULL,          
                     data_no varchar(20) NOT NULL,          
                     pic_sort int(11) NOT NULL DEFAULT '0',  
                     pic_path varchar(200) DEFAULT NULL,    
                     last_date datetime DEFAULT NULL,        
                     last_change int(11) DEFAULT '0',        
                      PRIMARY KEY (softid,pic_type,data_no,pic_sort)) ;";
            // bi_otherpic keeps several pictures per (pic_type, data_no), ordered by pic_sort,
            // which is part of the key. pic_path is a varchar(200), so it holds a path string
            // rather than image data.
            lst.Add(sSql);

            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_otherpic',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_otherpic'); ";
            lst.Add(sSql);

            sSql = @"   CREATE TRIGGER if not exists tg_insert_bi_otherpic
                          BEFORE INSERT ON bi_otherpic
                          FOR EACH ROW  
                          BEGIN  
                             delete from bi_otherpic where softid = new.softid and pic_type = new.pic_type  and data_no = new.data_no and pic_sort = new.pic_sort; 
                          END;";
            lst.Add(sSql);
            // Sets down_flag to -1 again for sys_role, sys_code and sys_system one table at a
            // time. After the combined UPDATE above, the rows end with the same value.
            sSql = @"  update cm_trans set down_flag =-1 where table_id='sys_role'";
            lst.Add(sSql);

            sSql = @"  update cm_trans set down_flag =-1 where table_id='sys_code'";
            lst.Add(sSql);


            sSql = @" update cm_trans set down_flag=-1 where table_id='sys_system'";
            lst.Add(sSql);

            // IF NOT EXISTS makes each pos_specresult index a no-op on later runs. If this
            // database has no pos_specresult table, the statement errors and DoUpdata moves on.
            sSql = @"     CREATE INDEX if not exists index_pos_specresult_unit  on pos_specresult(unit_type); ";
            lst.Add(sSql);


            sSql = @"  CREATE INDEX if not exists index_pos_specresult_sheet_type  on pos_specresult(sheet_type); ";
            lst.Add(sSql);

            sSql = @"  CREATE INDEX if not exists index_pos_specresult_start_date  on pos_specresult(start_date);     ";
            lst.Add(sSql);


            sSql = @"  CREATE INDEX if not exists index_pos_specresult_end_date  on pos_specresult(end_Date);     ";
            lst.Add(sSql);

            sSql = @" CREATE INDEX if not exists index_pos_specresult_end_time  on pos_specresult(end_time); ";
            lst.Add(sSql);

            sSql = @" CREATE INDEX if not exists index_pos_specresult_start_time  on pos_specresult(start_time); ";
            lst.Add(sSql);

            // Same guarded registration as the earlier one for bi_printinfo, so by this point the
            // NOT EXISTS finds the row and nothing is inserted.
            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_printinfo',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_printinfo'); ";
            lst.Add(sSql);


            // Declares bi_size with vip_prc. Because of IF NOT EXISTS, this only creates the table
            // where the earlier definition did not run; otherwise it is skipped and vip_prc comes
            // from the ALTER below.
            sSql = @"   CREATE TABLE if not exists  bi_size (
		                    softid  int(11) NOT NULL ,
		                    item_id  int(11) NOT NULL ,
		                    item_size  varchar(30)  NOT NULL ,
		                    sale_prc  decimal(24,8) NULL DEFAULT NULL ,
		                    togo_prc  decimal(24,8) NULL DEFAULT 0.00000000 ,
		                    size_memo  varchar(200)  NULL DEFAULT NULL ,
		                    last_date  datetime NULL DEFAULT NULL ,
		                    last_change  int(11) NULL DEFAULT 0 ,
		                    vip_prc  decimal(24,8) NULL DEFAULT NULL ,
		                    PRIMARY KEY (softid, item_id, item_size)) ";
            lst.Add(sSql);

            sSql = @" CREATE TABLE if not exists  bi_size_bak (
		                        softid  int(11) NOT NULL ,
		                        item_id  int(11) NOT NULL ,
		                        item_size  varchar(30)  NOT NULL ,
		                        sale_prc  decimal(24,8) NULL DEFAULT NULL ,
		                        togo_prc  decimal(24,8) NULL DEFAULT 0.00000000 ,
		                        size_memo  varchar(200)  NULL DEFAULT NULL ,
		                        last_date  datetime NULL DEFAULT NULL ,
		                        last_change  int(11) NULL DEFAULT 0 ,
		                        vip_prc  decimal(24,8) NULL DEFAULT NULL ,
		                        PRIMARY KEY (softid, item_id, item_size)) ";
            lst.Add(sSql);
            // tg_insert_bi_size already exists from the IF NOT EXISTS statement earlier in this
            // list, so this CREATE TRIGGER without that clause errors and is ignored. The
            // bi_size_bak trigger below succeeds on its first run and errors on replays.
            sSql = @"   CREATE TRIGGER tg_insert_bi_size
                          BEFORE INSERT ON bi_size
                          FOR EACH ROW 
                          BEGIN 
                             delete from bi_size where softid = new.softid and item_id = new.item_id and item_size = new.item_size;
                          END;";
            lst.Add(sSql);
            sSql = @"  CREATE TRIGGER tg_insert_bi_size_bak
                              BEFORE INSERT ON bi_size_bak
                              FOR EACH ROW 
                              BEGIN 
                                 delete from bi_size_bak where softid = new.softid and item_id = new.item_id and item_size = new.item_size;
                              END;";
            lst.Add(sSql);
            // Both registrations are guarded; the bi_size one finds the row added earlier in the
            // list and inserts nothing, while bi_size_bak is registered on its first run only.
            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_size',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_size'); ";
            lst.Add(sSql);

            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_size_bak',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_size_bak'); ";
            lst.Add(sSql);

            // Adds vip_prc where bi_size came from the first definition. vip_prc2 and vip_prc3
            // then read as 0 on existing rows. Each of these ALTERs errors, ignored, once its
            // column exists.
            sSql = @"alter table bi_size add column vip_prc decimal(24,8) ";
            lst.Add(sSql);

            sSql = @"ALTER TABLE bi_size ADD COLUMN vip_prc2 decimal(24,8) DEFAULT 0; ";
            lst.Add(sSql);

            sSql = @"ALTER TABLE bi_size ADD COLUMN vip_prc3 decimal(24,8) DEFAULT 0; ";
            lst.Add(sSql);
            // Holds only the key and change columns of bi_itemcs_detail, without sort_id, cs_qty
            // or add_amt. Its trigger and cm_trans row follow the same pattern as the main table.
            sSql = @"   CREATE TABLE IF NOT EXISTS bi_itemcs_detail_bak (
	                                softid  int(11) NOT NULL ,
	                                item_id  int(11) NOT NULL ,
	                                child_id  int(11) NOT NULL ,
	                                chg_id  int(11) NOT NULL ,
	                                last_date  datetime NULL DEFAULT NULL ,
	                                last_change  int(11) NULL DEFAULT 0 ,
                                PRIMARY KEY (softid, item_id, child_id, chg_id)) ";
            lst.Add(sSql);

            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_itemcs_detail_bak',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_itemcs_detail_bak'); ";
            lst.Add(sSql);

            sSql = @" CREATE TRIGGER  IF NOT EXISTS  tg_insert_bi_itemcs_detail_bak
                          BEFORE INSERT ON bi_itemcs_detail_bak
                          FOR EACH ROW  
                          BEGIN  
                             delete from bi_itemcs_detail_bak where softid = new.softid and item_id = new.item_id  and child_id = new.child_id and chg_id=new.chg_id; 
                          END;";
            lst.Add(sSql);
            // bi_cookroom_bak keeps just softid, cookroom_no and the change fields, keyed like
            // bi_cookroom, and unlike bi_cookroom it is not dropped, so its rows survive replays.
            sSql = @"   create table if not exists  bi_cookroom_bak (
                            softid int(11) NOT NULL,
                            cookroom_no varchar(3) NOT NULL,
                            last_date datetime DEFAULT NULL,
                            last_change int(11) DEFAULT '0',
                            PRIMARY KEY (softid,cookroom_no) )   ";
            lst.Add(sSql);

            sSql = @"  CREATE TRIGGER   IF NOT EXISTS tg_insert_bi_cookroom_bak
                          BEFORE INSERT ON bi_cookroom_bak
                          FOR EACH ROW  
                          BEGIN  
                             delete from bi_cookroom_bak where softid = new.softid and cookroom_no= new.cookroom_no; 
                          END;";
            lst.Add(sSql);

            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_cookroom_bak',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_cookroom_bak'); ";
            lst.Add(sSql);

            // bi_cookroom_setup_bak mirrors the bi_cookroom_setup key with only the change fields.
            // It is created with IF NOT EXISTS and never dropped, so it keeps its rows across
            // replays.
            sSql = @" create table if not exists  bi_cookroom_setup_bak (
                      softid int(11) NOT NULL,
                      sect_no varchar(2) NOT NULL,
                      cls_no varchar(15) NOT NULL,
                      cookroom_no varchar(3) NOT NULL,
                      last_date datetime DEFAULT NULL,
                      last_change int(11) DEFAULT '0',
                      PRIMARY KEY (softid,sect_no,cls_no,cookroom_no))  ";
            lst.Add(sSql);

            sSql = @"CREATE TRIGGER   IF NOT EXISTS tg_insert_bi_cookroom_setup_bak
                          BEFORE INSERT ON bi_cookroom_setup_bak
                          FOR EACH ROW  
                          BEGIN  
                             delete from bi_cookroom_setup_bak where softid = new.softid and sect_no= new.sect_no and cls_no= new.cls_no and cookroom_no= new.cookroom_no; 
                          END;";
            lst.Add(sSql);

            sSql = @"  insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down) 
                                select  -1,0,'bi_cookroom_setup_bak',0,0,-1,0,1  where not exists( select * from  cm_trans where softid=-1 and branch_no='0' and table_id='bi_cookroom_setup_bak'); ";
            lst.Add(sSql);
            // Runs after bi_cookroom is dropped and rebuilt without print_model. Because that
            // rebuild happens on each replay, this ALTER succeeds each time rather than only on
            // the first run.
            sSql = "  alter table bi_cookroom add  print_model varchar(50) null;";
            lst.Add(sSql);


            // Last step, so the file is compacted after all the drops, rebuilds and deletes above.
            // As in the POS list, an error here is ignored.
            sSql = "   vacuum";
            lst.Add(sSql);

            return lst;
        }

        /// <summary>
        /// 升级本地sqlite数据库
        /// </summary>
        public void UpdataLocalDb()
        {
            // Checks BackOffice first, then POS, and upgrades each one on its own. A failure
            // reading a version leaves dbver empty, which never equals dbVer, so that database is
            // upgraded. GetDbVer opens and closes its own connection before DoUpdata opens
            // another.
            string dbver = string.Empty;

            dbver = GetDbVer(DbOperate.Sqlite_BackOffice);
            // A stored version that is newer than dbVer also differs, so it also triggers a replay
            // of this list. An exception escaping DoUpdata here stops the method before the POS
            // database is checked.
            if (dbver != dbVer) DoUpdata(DbOperate.Sqlite_BackOffice);

            dbver = string.Empty;
            dbver = GetDbVer(DbOperate.Sqlite_POS);
            if (dbver != dbVer) DoUpdata(DbOperate.Sqlite_POS);
        }


        /// <summary>
        /// Runs the list for one database on a single connection, then records dbVer. Every
        /// statement's exception is swallowed, so the version is saved even when some or all
        /// statements failed, and that database is not retried until dbVer changes. Only an
        /// exception from the helper's constructor or OpenConnection escapes, and it skips the
        /// save.
        /// </summary>
        private void DoUpdata(DbOperate dbOperate)
        {
            DalSysParam lbsys = new DalSysParam();
            List<string> lst = new List<string>();


            // Any DbOperate value other than these two leaves lst empty. No statement then runs,
            // but the connection is still opened and dbVer is still saved for that value.
            switch (dbOperate)
            {
                case DbOperate.Sqlite_BackOffice:

                    lst = GetDownLst();
                    break;
                case DbOperate.Sqlite_POS:
                    lst = GetUpLst();
                    break;
            }
            // Constructed before the try, so a constructor failure escapes without reaching the
            // finally or the save below.
            DbHelperSQLite localpos = new DbHelperSQLite(dbOperate);
            try
            {
                localpos.OpenConnection();
                foreach (string sSql in lst)
                {
                    try
                    {
                        // Statements run one at a time in list order. The empty catch turns each
                        // failure into a skip, for example ADD COLUMN on an existing column, a
                        // CREATE without IF NOT EXISTS on an existing object, or a DROP of an
                        // absent table, so later steps still run.
                        localpos.ExecuteNonQuery(sSql);
                    }
                    catch //忽略
                    {

                    }
                }
            }
            finally
            {
                if (localpos != null)
                    localpos.Dispose();
            }
            // Runs only after the connection is disposed and every statement was attempted.
            // DalSysParam gets the target database as the string form of dbOperate, and the value
            // is written for softid 0 and sys_id '1015', the same pair that GetDbVer queries.
            lbsys.SaveValue(new Sys_systemParam { softid = 0, sys_id = "1015", sys_value = dbVer }, dbOperate.ToStringEx());


        }


        /// <summary>
        /// Returns the sys_value text for sys_id '1015' and softid '0', or an empty string when
        /// creating the helper, opening it or running the query throws, for example before
        /// sys_param exists. The using block disposes the connection on both paths.
        /// </summary>
        private string GetDbVer(DbOperate dbOper)
        {
            string ver = string.Empty;

            try
            {
                using (var localpos = new DbHelperSQLite(dbOper))
                {
                    localpos.OpenConnection();
                    // softid is compared with the text '0'. Where softid is declared int, as in
                    // the sys_param created by GetUpLst, SQLite converts the literal to a number
                    // before comparing, so the row with softid 0 matches.
                    ver = localpos.GetSingle(@"select sys_value from sys_param where sys_id='1015' and softid='0'")
                   .ToStringEx();
                }
            }
            catch
            { }


            return ver;
        }
    }
}
