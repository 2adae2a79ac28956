/*
 * Builds, in a fixed order, lists of SQL migration statements for the POS SQLite databases,
 * pairing each statement with a version tag taken from the class-level `ver` member at the moment
 * it is added. GetUpLst covers the sales-side schema: master and detail tables with their _bak
 * twins, payment, log and hardware tables, and the summary views over them. GetDownLst covers a
 * few columns on another set of tables. Both methods overwrite `ver` as they go, so when either
 * returns, `ver` holds the last tag set on the path it took. Nothing here runs SQL: the returned
 * lists are plain data, and later entries often depend on earlier ones, so list order is the order
 * they have to run in. A few GetUpLst entries are included only for particular SysPara.Trade
 * values read at call time.
 */
using System.Collections.Generic;
using System.Linq;
using Dapper;
using System.Data.SQLite;
using MILELOR.Cloud.POS.Model;
using Newtonsoft.Json;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.DAL
{
  public partial class DalUpgrade
    {
      /// <summary>
      /// Returns a fresh list on each call, built by appending top to bottom. Several statements
      /// share one tag, and the tags do not rise steadily along the list: the 20160906.01 block
      /// comes before 20160504.01, and 20161108.03 comes before 20160831.01. The order that matters
      /// is the append order.
      /// </summary>
      private List<bi_upsql> GetUpLst()
      {
          List<bi_upsql> _lst = new List<bi_upsql>();
          // `sql` is scratch text that is reassigned before each Add. Strings are immutable, so
          // each bi_upsql keeps the text it was given, and later reassignments do not change
          // entries already added.
          string sql = string.Empty;
          // Writes the shared class-level tag. Every bi_upsql created after this line, up to the
          // next assignment, carries this value.
          ver = "20160906.01";
          // Two statements in one string: drop, then a plain CREATE VIEW, which would fail if the
          // view already existed. The view sums pay_amt per deal_no, softid and pay_way, joining
          // master and pay rows on both sheet_no and softid.
          _lst.Add(new bi_upsql("drop view if exists pos_v_deal_sum; CREATE VIEW pos_v_deal_sum  as   select sum(b.pay_amt) as pay_amt,pay_way,deal_no,a.softid from pos_v_master a,pos_v_pay b where a.sheet_no=b.sheet_no and a.softid=b.softid group by  deal_no,a.softid,pay_way; ", ver));
          // The composite key (softid, sys_id) allows one value per setting name per softid. IF
          // NOT EXISTS turns the statement into a no-op on databases that already have the table.
          sql = @"CREATE TABLE IF NOT EXISTS sys_param(
                               softid               int not null,
                               sys_id               varchar(20) not null,
                               sys_value            varchar(254),
                               is_disp              varchar(1),
                               primary key (softid, sys_id)
                            );";
          _lst.Add(new bi_upsql(sql, ver));
          // First shape of pos_down_hotKey, keyed on (softid, item_id). The 20170712.03 block
          // below rebuilds it so that down_id becomes part of the key.
          sql = @"create table IF NOT EXISTS pos_down_hotKey(softid int,item_id int,hot_key varchar(10),primary key (softid,item_id));";
          _lst.Add(new bi_upsql(sql, ver));
          // SQLite's ALTER TABLE ADD adds one column per statement and has no IF NOT EXISTS form,
          // so running any of these entries a second time fails with a duplicate-column error.
          // Each pos_master and pos_detail change is repeated on its _bak table, which keeps both
          // column lists identical.
          sql = @"alter table pos_master add sect_no varchar(2) null ;";
          _lst.Add(new bi_upsql(sql, ver));
          sql = @"alter table pos_master add desk_no varchar(10) null ;";
          _lst.Add(new bi_upsql(sql, ver));
          // Because of default('0'), rows already in the table read '0' in the new column rather
          // than NULL.
          sql = @"alter table pos_detail add  is_itemcs varchar(1) null default('0');";
          _lst.Add(new bi_upsql(sql, ver));
          sql = @"alter table pos_detail add  is_print varchar(1) null default('0');";
          _lst.Add(new bi_upsql(sql, ver));
          sql = @"alter table pos_master_bak add sect_no varchar(2) null ; ";
          _lst.Add(new bi_upsql(sql, ver));
          sql = @"alter table pos_master_bak add desk_no varchar(10) null ; ";
          _lst.Add(new bi_upsql(sql, ver));
          sql = @"alter table pos_detail_bak add  is_itemcs varchar(1) null default('0');";
          _lst.Add(new bi_upsql(sql, ver));
          sql = @"alter table pos_detail_bak add  is_print varchar(1) null default('0');";
          _lst.Add(new bi_upsql(sql, ver));

          // One row per taste per detail line, keyed down to taste_no and item_id. Its add_range
          // values are summed per line by the pos_v_dealdetail_sum view defined under 20170428.01.
          sql = @"  create table  IF NOT EXISTS  pos_detailtaste
                        (
                           softid               int not null,
                           sheet_no             varchar(20) not null,
                           sheet_sort           int not null,
                           taste_no             varchar(3) not null,
                           add_range            numeric(24, 8),
                           item_id                int not null,
                           primary key (softid, sheet_no, sheet_sort, taste_no, item_id)
                        );";
          _lst.Add(new bi_upsql(sql, ver));
          // cs_qty defaults to 1. In pos_v_dealdetail_sum each add_range is multiplied by cs_qty,
          // so a row with add_range 0.5 and no quantity given contributes 0.5.
          sql = @" create table  IF NOT EXISTS  pos_detailcs
                        (
                           softid               int not null,
                           sheet_no            varchar(20) not null,
                           sheet_sort           int not null,
                           child_id             int not null,
                           cs_qty               numeric(24, 8) default 1,
                           cost_prc             numeric(24, 8) default 0,
                           primary key (softid, sheet_no, sheet_sort, child_id)
                        );";
          _lst.Add(new bi_upsql(sql, ver));

          // The table holds only its key columns, so a row records just that a given (softid,
          // sheet_no) pair is present.
          sql = @"  create table if not exists pos_print(softid int,sheet_no varchar(30),primary key(softid,sheet_no))";
          _lst.Add(new bi_upsql(sql, ver));
          // SQLite accepts int(11) and datetime as declared types and maps them by type affinity.
          // The length in int(11) is ignored.
          sql = @"     alter table    bi_printinfo add last_date  datetime NULL DEFAULT NULL ;";
          _lst.Add(new bi_upsql(sql, ver));
          sql = @"     alter table    bi_printinfo add last_change  int(11) NULL DEFAULT 0 ;";
          _lst.Add(new bi_upsql(sql, ver));
 
       
          // Adds add_range to the live table. The _bak table created next already has add_range in
          // the same position after cost_prc, so both tables end up with the same column order.
          sql = @" alter table pos_detailcs add add_range numeric(24, 8);";
          _lst.Add(new bi_upsql(sql, ver));
          sql = @"  create table  IF NOT EXISTS pos_detailcs_bak
                        (
                           softid               int not null,
                           sheet_no            varchar(20) not null,
                           sheet_sort           int not null,
                           child_id             int not null,
                           cs_qty               numeric(24, 8) default 1,
                           cost_prc             numeric(24, 8) default 0,
                           add_range numeric(24, 8),
                           primary key (softid, sheet_no, sheet_sort, child_id) );";
          _lst.Add(new bi_upsql(sql, ver));
          sql = @"     create table if not exists  pos_detailtaste_bak
                        (
                           softid               int not null,
                           sheet_no             varchar(20) not null,
                           sheet_sort           int not null,
                           taste_no             varchar(3) not null,
                           add_range            numeric(24, 8),
                           item_id                int not null,
                           primary key (softid, sheet_no, sheet_sort, taste_no, item_id)
                        );";
          _lst.Add(new bi_upsql(sql, ver));

          ver = "20160504.01";
            sql = @" alter table pos_detailcs add item_name varchar(50);";
            _lst.Add(new bi_upsql(sql, ver));

            sql = @" alter table pos_detailcs_bak add item_name varchar(50);";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_detailtaste add taste_name varchar(50);";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_detailtaste add taste_type varchar(10);";
            _lst.Add(new bi_upsql(sql, ver));

            sql = @" alter table pos_detailtaste_bak add taste_name varchar(50);";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_detailtaste_bak add taste_type varchar(10);";
            _lst.Add(new bi_upsql(sql, ver));
            // A UNION of SELECT * requires both sides to have the same number of columns. Every
            // later ALTER on pos_detailcs, and likewise on pos_detailtaste, is paired with the
            // same ALTER on its _bak table, which keeps the counts and order aligned. UNION also
            // removes rows that are identical in both tables.
            sql = @"create view  IF NOT EXISTS pos_v_detailcs
                        as
                        select * from pos_detailcs
                        union
                        select * from pos_detailcs_bak";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @"create view  IF NOT EXISTS pos_v_detailtaste
                        as
                        select * from pos_detailtaste
                        union
                        select * from pos_detailtaste_bak";
            _lst.Add(new bi_upsql(sql, ver));


            // Paired with the _bak ALTER on the next entry, so pos_v_detailcs still lines up
            // column by column.
            sql = @"  alter table pos_detailcs add item_subno varchar(50);";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @"alter table pos_detailcs_bak add item_subno varchar(50);";
            _lst.Add(new bi_upsql(sql, ver));
            // Each insert first deletes any row with the same softid and item_id, so an insert
            // acts as a replace instead of being rejected by the primary key. Example: with (1,
            // 100, 'F1') stored, inserting (1, 100, 'F2') leaves only the 'F2' row.
            sql = @"  CREATE  TRIGGER   IF NOT EXISTS tg_insert_pos_down_hotkey
                              BEFORE INSERT ON pos_down_hotKey
                              FOR EACH ROW
                              BEGIN
                                 delete from pos_down_hotKey where softid = new.softid and item_id = new.item_id  ;
                              END;";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20160628.01";
            // ADD COLUMN with the optional COLUMN keyword; SQLite treats it the same as the form
            // without it.
            sql = @" alter table pos_detail add column item_size varchar(30) null; ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_detail_bak add column item_size varchar(30) null;";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20160824.01";
            sql = @" alter table pos_detail add column cls_no varchar(30) null; ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_detail_bak add column  cls_no varchar(30) null;";
            _lst.Add(new bi_upsql(sql, ver));


            ver = "20161108.03";

            // After these drops, the IF NOT EXISTS on the following creates always applies, so
            // each view is rebuilt with the new definition.
            sql = @" drop view if exists pos_v_deal_sum;";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" drop view if exists pos_v_dealdetail_sum;";
            _lst.Add(new bi_upsql(sql, ver));

            // Totals real_amt and org_amt per deal_no, softid and sheet_type, limited to sheet
            // types '11' and '31'. This definition is replaced under 20170428.01.
            sql = @"CREATE VIEW if not exists pos_v_dealdetail_sum
                            as
                            select a.softid,a.deal_no,
                            a.sheet_type, sum(b.real_amt) as realamt ,
                            sum(b.org_amt) as orgamt
                            from pos_v_master a,pos_v_detail b
                            where a.softid=b.softid
                            and a.sheet_no=b.sheet_no
                            and a.sheet_type  in('11','31')
                            group by  a.deal_no,a.softid,a.sheet_type;";
            _lst.Add(new bi_upsql(sql, ver));

            sql = @" drop view if exists pos_v_dealpay_sum;";
            _lst.Add(new bi_upsql(sql, ver));

            // Same grouping as pos_v_dealdetail_sum, with pay_way added and only pay_type '00' or
            // '01' counted. ifnull turns a group whose pay_amt values are all NULL into 0 instead
            // of NULL.
            sql = @"CREATE VIEW if not exists pos_v_dealpay_sum
                            as
                            select a.softid,a.deal_no, a.sheet_type, b.pay_way ,
                            ifnull(sum(b.pay_amt),0) as payamt
                            from pos_v_master a,pos_v_pay b
                            where a.softid=b.softid
                            and a.sheet_no=b.sheet_no
                            and a.sheet_type  in('11','31')
                            and b.pay_type in('00','01')
                            group by  a.deal_no,a.softid,a.sheet_type,b.pay_way;";
            _lst.Add(new bi_upsql(sql, ver));
            ver = "20160831.01";


            // color_id and cm_id are added here; their name columns follow under 20160928.01. All
            // four are paired with _bak.
            sql = @"  alter table pos_detail add   color_id  int   ;";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_detail_bak add   color_id  int   ;";
            _lst.Add(new bi_upsql(sql, ver));

            sql = @"  alter table pos_detail add   cm_id  int   ;";
            _lst.Add(new bi_upsql(sql, ver));

            sql = @" alter table pos_detail_bak add   cm_id  int   ;";
            _lst.Add(new bi_upsql(sql, ver));
            ver = "20160928.01";
            sql = @"  alter table pos_detail add   color_name  varchar(30)   ;";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_detail_bak add   color_name  varchar(30)   ;";
            _lst.Add(new bi_upsql(sql, ver));

            sql = @"  alter table pos_detail add   cm_name  varchar(30)   ;";
            _lst.Add(new bi_upsql(sql, ver));

            sql = @" alter table pos_detail_bak add   cm_name  varchar(30)   ;";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20161015.01";
            // pack_no is added as a plain int with no default, so existing rows read NULL.
            sql = @"  alter table pos_detail add   pack_no  int   ;";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_detail_bak add   pack_no  int   ;";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20161018.01";


            sql = @"drop view  pos_v_deal_sum";
            // This is the only statement added under 20161018.01. Its CREATE VIEW has no IF NOT
            // EXISTS, so it succeeds only because the 20161108.03 entry earlier in the list has
            // already dropped pos_v_deal_sum. Compared with the line-19 version, it adds the
            // sheet_type filter.
            sql = @"create VIEW pos_v_deal_sum  as
                  select sum(b.pay_amt) as pay_amt,pay_way,deal_no,a.softid from pos_v_master a,pos_v_pay b
                   where a.sheet_no=b.sheet_no
                   and a.softid=b.softid
                   and sheet_type in('11','31')
                   group by  deal_no,a.softid,pay_way;";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20161019.01";
            // chg_id is added to both combo tables in the same position, which keeps
            // pos_v_detailcs aligned.
            sql = @"  alter table pos_detailcs add  chg_id int";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @"  alter table pos_detailcs_bak add  chg_id int";
            _lst.Add(new bi_upsql(sql, ver));
            ver = "20161206.01";

            // Removes the replace-on-insert trigger. Until the 20170712.03 rebuild recreates it,
            // an insert with an existing (softid, item_id) is rejected by the primary key instead
            // of replacing the old row.
            sql = @" drop trigger tg_insert_pos_down_hotkey ";
            _lst.Add(new bi_upsql(sql, ver));

            // The two new columns are carried through the 20170712.03 copy-out and copy-back
            // below.
            sql = @" alter table pos_down_hotKey add date_type varchar(2);";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_down_hotKey add val_date datetime NULL ;";
            _lst.Add(new bi_upsql(sql, ver));

            //对账文档没有修改销售金额
            ver = "20170428.01";
            sql = @" drop trigger tg_insert_pos_down_hotkey ";
            _lst.Add(new bi_upsql(sql, ver));
            // The plain CREATE VIEW below has no IF NOT EXISTS, so this drop is what lets it
            // succeed on a database that already has the view.
            sql = @"   drop  VIEW if exists pos_v_dealdetail_sum; ";
            _lst.Add(new bi_upsql(sql, ver));
            // Per sheet, b adds org_amt and real_amt to the summed taste add_range, and c adds the
            // combo add_range × cs_qty. Both inner queries are grouped per detail line and then
            // per sheet. Example: one line with org 10, real 9, a taste worth 1 and a combo part
            // of 0.5 × 2 gives orgamt 12 and realamt 11. Sheets without detail rows drop out of
            // the inner joins.
            sql = @"CREATE VIEW pos_v_dealdetail_sum
                            as
                            select a.softid,a.deal_no, a.sheet_type ,
       sum(ifnull(b.org_amt,0))+sum(ifnull(b.add_range,0))+sum(ifnull(c.add_range1,0)) orgamt,
       sum(ifnull(b.real_amt,0))+sum(ifnull(b.add_range,0))+sum(ifnull(c.add_range1,0))  realamt
       from pos_v_master a
            ,
            (select b1.softid,b1.sheet_no,sum(ifnull(b1.org_amt,0)) org_amt,sum(ifnull(b1.real_amt,0)) real_amt,sum(ifnull(b1.add_range,0)) add_range from
                    (select aa.softid,aa.sheet_no,aa.org_amt,aa.real_amt,sum(ifnull(bb.add_range,0)) add_range
                            from pos_v_detail aa left join pos_v_detailtaste bb
                             on aa.softid=bb.softid and aa.sheet_no=bb.sheet_no  and aa.sheet_sort=bb.sheet_sort
                            group by aa.sheet_no,aa.sheet_sort,aa.sell_way
                     ) as  b1  group by b1.sheet_no
            ) as b
            ,
            (select c1.softid,c1.sheet_no,sum(ifnull(c1.add_range1,0)) add_range1 from

                     (select aa.softid,aa.sheet_no,sum(ifnull(bb.add_range,0)*bb.cs_qty) add_range1
                             from pos_v_detail aa left join pos_v_detailcs bb
                             on aa.softid=bb.softid and aa.sheet_no =bb.sheet_no  and aa.sheet_sort=bb.sheet_sort
                             group by aa.sheet_no,aa.sheet_sort,aa.sell_way
                     ) as c1  group by c1.sheet_no
            ) as c
            where a.softid=b.softid and a.sheet_no=b.sheet_no and a.softid=c.softid and a.sheet_no=c.sheet_no and
              a.sheet_type  in('11','31')
            group by  a.deal_no,a.softid,a.sheet_type";
            _lst.Add(new bi_upsql(sql, ver));


            ver = "20170711.04";

            // One row per (softid, down_id). The down_id column added to pos_down_hotKey next uses
            // the same name.
            sql = @"CREATE TABLE IF NOT EXISTS   pos_down_master
                (
                    softid int not null,
                    down_id int not null,
                    ip_addr varchar(30),
                    down_name varchar(255),
                    primary key(softid,down_id)
                ) ";
               _lst.Add(new bi_upsql(sql, ver));


            // Existing hot-key rows get NULL here. The 20170712.03 copy below overwrites every
            // row's down_id with 1 regardless of this column.
            sql = @"alter table pos_down_hotKey add   down_id int null ";
             _lst.Add(new bi_upsql(sql, ver));
            ver = "20170712.01";
            // In SQLite, NUMERIC(18,4) sets numeric affinity only. The precision and scale are not
            // enforced.
            sql = @"   alter TABLE pos_detail add     round_amt NUMERIC(18,4) NULL";
            _lst.Add(new bi_upsql(sql, ver));

            sql = @"alter TABLE pos_detail_bak add     round_amt NUMERIC(18,4) NULL";
            _lst.Add(new bi_upsql(sql, ver));
            ver = "20170712.03";

            // The rebuild runs in six steps whose order matters: create the temporary table, copy
            // the rows in, drop the original, recreate it with down_id in the key, recreate the
            // trigger, copy the rows back, then drop the temporary table. SQLite cannot change a
            // primary key with ALTER.
            sql = @" CREATE TABLE pos_down_hotKey_tmp(softid int,item_id int,hot_key varchar(10), 
                        date_type varchar(2), val_date datetime NULL, down_id int null,primary key (softid,item_id,down_id));";

            _lst.Add(new bi_upsql(sql, ver));

            // Takes every row with down_id set to the literal '1', which INT affinity stores as
            // integer 1. Example: (5, 200, 'A', …, NULL) becomes (5, 200, 'A', …, 1).
            sql = @"insert into pos_down_hotKey_tmp
                       SELECT softid,item_id,hot_key,date_type,val_date,'1' as down_id FROM pos_down_hotKey;";

            _lst.Add(new bi_upsql(sql, ver));


            // Dropping a table in SQLite also drops its indexes and triggers, so nothing from the
            // old table survives past this point apart from the copy.
            sql = @" drop table pos_down_hotKey; ";

            _lst.Add(new bi_upsql(sql, ver));

            sql = @"CREATE TABLE pos_down_hotKey(softid int,item_id int,hot_key varchar(10), 
                       date_type varchar(2), val_date datetime NULL, down_id int null,primary key (softid,item_id,down_id));";
            _lst.Add(new bi_upsql(sql, ver));

            // The trigger now also matches down_id, so the same item can keep one hot key per
            // down_id. It is created before the copy-back; since the temporary table's keys are
            // unique and the new table starts empty, the trigger deletes nothing during that copy.
            // The tag is written literally but equals `ver` at this point.
            sql = @"CREATE TRIGGER  IF NOT EXISTS tg_insert_pos_down_hotkey
                                                  BEFORE INSERT ON pos_down_hotKey
                                                  FOR EACH ROW
                                                  BEGIN
                                                     delete from pos_down_hotKey where softid = new.softid and item_id = new.item_id  and down_id=new.down_id ;
                                                  END;";
            _lst.Add(new bi_upsql(sql, "20170712.03"));

            // Copies the rows back column by column from the temporary table. This must run before
            // the drop on the next entry, which discards the only remaining copy.
            sql = @"insert into pos_down_hotKey
                    SELECT softid,item_id,hot_key,date_type,val_date,  down_id FROM pos_down_hotKey_tmp;";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @"drop table pos_down_hotKey_tmp;";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20180531.01";
            // One row per (softid, flow_no, order_no). Later tags add pay_type, transaction_id,
            // card_no, settle_amt and pay_name, and this table has no _bak twin in this list.
            sql = @"   CREATE TABLE IF NOT EXISTS pos_t_vpay_sheet (
                          softid int NOT NULL,
                          flow_no varchar(30) NOT NULL,
                          order_no varchar(50) NOT NULL,
                          platorderno varchar(50) DEFAULT NULL,
                          other1 varchar(255) DEFAULT NULL,
                          status_flag varchar(2) DEFAULT NULL,
                          pay_amt decimal(19,2) DEFAULT NULL,
                          oper_date datetime DEFAULT NULL,
                          pay_way varchar(2) DEFAULT NULL,
                          PRIMARY KEY (softid,flow_no,order_no)
                        )";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20180904.01";
            // Keyed one row per sheet. The index below leads with id_card, so lookups by id_card
            // alone can use it.
            sql = @"   CREATE TABLE IF NOT EXISTS pos_poison (
                          softid               int not null,
                          sheet_no             varchar(20) not null,
                          id_card              varchar(20) not null,
                          sale_date            datetime,
                          cust_name            varchar(100),
                          cust_addr            varchar(200),
                          sex                  varchar(2),
                          nation               varchar(30),
                          birth_date           date,
                          dept_name            varchar(200),
                          start_date           datetime,
                          end_date             datetime,
                          pic_addr1            varchar(500),
                          pic_addr2            varchar(500),
                          memo1                varchar(200),
                          memo2                varchar(200),
                          memo3                varchar(200),
                          memo4                varchar(200),
                          memo5                varchar(200),
                          primary key (softid, sheet_no)

                        )";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @"  CREATE INDEX if not exists idx_pos_poison_idcard  on pos_poison(
                        id_card,
                        softid,
                        sheet_no
                        );";
            _lst.Add(new bi_upsql(sql, ver));


            ver = "20180914.01";
            // Same columns and key as pos_poison, but created under a later tag and without the
            // id_card index.
            sql = @"   CREATE TABLE IF NOT EXISTS pos_poison_bak (
                          softid               int not null,
                          sheet_no             varchar(20) not null,
                          id_card              varchar(20) not null,
                          sale_date            datetime,
                          cust_name            varchar(100),
                          cust_addr            varchar(200),
                          sex                  varchar(2),
                          nation               varchar(30),
                          birth_date           date,
                          dept_name            varchar(200),
                          start_date           datetime,
                          end_date             datetime,
                          pic_addr1            varchar(500),
                          pic_addr2            varchar(500),
                          memo1                varchar(200),
                          memo2                varchar(200),
                          memo3                varchar(200),
                          memo4                varchar(200),
                          memo5                varchar(200),
                          primary key (softid, sheet_no)
                        )";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20181107.02";
            sql = @" drop view if exists pos_v_dealyfpay_sum;";
            _lst.Add(new bi_upsql(sql, ver));

            // Same shape as pos_v_dealpay_sum, except that only pay_type '06' is summed.
            sql = @"CREATE VIEW if not exists pos_v_dealyfpay_sum
                            as
                            select a.softid,a.deal_no, a.sheet_type, b.pay_way ,
                            ifnull(sum(b.pay_amt),0) as payamt
                            from pos_v_master a,pos_v_pay b
                            where a.softid=b.softid
                            and a.sheet_no=b.sheet_no
                            and a.sheet_type  in('11','31')
                            and b.pay_type ='06'
                            group by  a.deal_no,a.softid,a.sheet_type,b.pay_way;";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20190418.02";
            // tmpitem_flag and tmpitem_name are added as a pair on both detail tables, and both
            // default to NULL.
            sql = @" alter table pos_detail add column tmpitem_flag varchar(1) null; ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_detail_bak add column tmpitem_flag varchar(1) null;";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_detail add column tmpitem_name varchar(50) null; ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_detail_bak add column tmpitem_name varchar(50) null;";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20190603.02";
            sql = @"   CREATE TABLE IF NOT EXISTS pos_t_vip_pay (
                          softid int NOT NULL,
                          deal_no varchar(20) NOT NULL,
                          pay_type varchar(2) NOT NULL,
                          pay_way varchar(3) NOT NULL,
                          pay_amt decimal(19,2) DEFAULT NULL,
                          pay_count int DEFAULT(1),
                          pay_name varchar(60) DEFAULT NULL,
                          PRIMARY KEY (softid,deal_no,pay_type,pay_way)
                        )";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20190909.01";
            sql = @" alter table pos_detail add column item_flag varchar(2) null; ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_detail_bak add column item_flag varchar(2) null;";
            _lst.Add(new bi_upsql(sql, ver));
            ver = "20190919.01";
            sql = @" alter table pos_detail add column brand_no varchar(15) null ; ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_detail_bak add column brand_no varchar(15) null ;";
            _lst.Add(new bi_upsql(sql, ver));
            ver = "20200319.01";
            // SQLite does not enforce varchar lengths, so the 2000 and 200 declarations below
            // store text the same way. Existing rows read '' because of the default.
            sql = @" alter table pos_detail add column oper_handle varchar(2000) default '' ; ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_detail_bak add column oper_handle varchar(200) default '' ;";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20200911.02";
            // vip_prc has no default, so lines saved before this entry read NULL.
            sql = @" alter table pos_detail add column  vip_prc decimal(24,8) NULL; ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_detail_bak add column  vip_prc decimal(24,8) NULL;";
            _lst.Add(new bi_upsql(sql, ver));
            ver = "20200921.01";
            sql = @" alter table pos_detail add column item_barcode varchar(30) null; ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_detail_bak add column item_barcode varchar(30) null;";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20200914.01";
            sql = @" alter table pos_t_vpay_sheet add column pay_type varchar(30) null; ";
            _lst.Add(new bi_upsql(sql, ver));
            // VACUUM rebuilds the whole database file. SQLite rejects it while a transaction is
            // open, so this entry can only succeed if it runs outside one.
            sql = @"   vacuum";
            _lst.Add(new bi_upsql(sql, ver));


            //云POS 支付退款订单号
            ver = "20210313.01";
            // Unlike most creates in this list, these two have no IF NOT EXISTS, so each succeeds
            // only when the table does not yet exist. Each single text key is declared ASC.
            sql = @" CREATE TABLE up_sheet_no(sheet_no  varchar(20) NOT NULL,PRIMARY KEY(sheet_no ASC)); ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @"CREATE TABLE up_log (flow_id varchar(100) NOT NULL,PRIMARY KEY(flow_id ASC));";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20210402.01";
            // Dropping both payment tables discards any rows they held, along with their indexes.
            // That is why the plain CREATE INDEX entries below do not collide with older ones.
            sql = @" drop table IF EXISTS pos_payment ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" drop table IF EXISTS pos_payment_bak ";
            _lst.Add(new bi_upsql(sql, ver));
            //--银联支付流水明细
            sql = @" CREATE TABLE IF NOT EXISTS  pos_payment(
                        softid  int not null, 
                        sheet_no  varchar(30) not null,
                        paysheet_no  varchar(50) not null,
                        branch_no  varchar(6) not null,
                        jh_no varchar(2) not null,
                        oper_date datetime, 
                        tpc_no  varchar(10), 
                        pay_way  varchar(3),
                        oper_type varchar(10),
                        sheet_type  varchar(2),
                        pay_amt  numeric(24,8),
                        oper_id  varchar(4),
                        primary key (softid, sheet_no, paysheet_no));";
            _lst.Add(new bi_upsql(sql, ver));
            //--银联支付流水明细备份
            sql = @" CREATE TABLE IF NOT EXISTS  pos_payment_bak( softid  int not null, 
                        sheet_no  varchar(30) not null,
                        paysheet_no  varchar(50) not null,
                        branch_no  varchar(6) not null,
                        jh_no varchar(2) not null,
                        oper_date datetime, 
                        tpc_no  varchar(10), 
                        pay_way  varchar(3),
                        oper_type varchar(10),
                        sheet_type  varchar(2),
                        pay_amt  numeric(24,8),
                        oper_id  varchar(4),
                        primary key (softid, sheet_no, paysheet_no));";
            _lst.Add(new bi_upsql(sql, ver));
            //--索引
            sql = @"create index idx_payment_paysheet on pos_payment(softid, paysheet_no);";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @"create index idx_payment_date on pos_payment(softid, oper_date);";
            _lst.Add(new bi_upsql(sql, ver));
            ver = "20220414.1";
            // @ 副机号
            sql = @" CREATE TABLE IF NOT EXISTS  pos_ycdata( flow_id integer primary key autoincrement, 
                        softid  int not null,
                        oper_date  datetime not null,
                        yc_type  tinyint not null,
                        sheet_no  varchar(30) not null,
                        sheet_sort  int not null,
                        jh_id int not null,
                        branch_jg varchar(4),
                        branch_no  varchar(6),
                        oper_id varchar(4),
                        deal_no varchar(25), 
                        work_id  varchar(25), 
                        vip_id  varchar(30),
                        item_id int,
                        unit_id  varchar(30),
                        unit_name  varchar(30),
                        unit_factor  numeric(19,8),
                        sale_qty  numeric(19,8),
                        org_prc  numeric(19,8),
                        org_amt  numeric(19,2),
                        real_prc  numeric(19,8),
                        real_amt  numeric(19,8),
                        zk_amt  numeric(19,2),
                        power_man  varchar(4),
                        chg_stamp  varchar(20));";
            _lst.Add(new bi_upsql(sql, ver));

            //20231116
            ver = "20231116.01";
            // The same column is added to pos_master and pos_master_bak, as with sect_no and
            // desk_no earlier.
            sql = @"alter table pos_master add dalnenia_mobile varchar(255) null ;";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @"alter table pos_master_bak add dalnenia_mobile varchar(255) null ;";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20240118.01";
            // The same column is added to three tables. The two payment ADDs are paired, so the
            // live and _bak payment tables keep matching columns.
            sql = @" alter table pos_t_vpay_sheet add column transaction_id varchar(50) DEFAULT null; ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_payment add column transaction_id varchar(50) DEFAULT null; ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @" alter table pos_payment_bak add column transaction_id varchar(50) DEFAULT null;";
            _lst.Add(new bi_upsql(sql, ver));


            ver = "20240407.01";
            // One row per detail line (softid, sheet_no, sheet_sort). It records quantity, rate
            // and original versus real price and amount for that line.
            sql = @"create table IF NOT EXISTS pos_zksale(
softid int not null, 
sheet_no varchar(20) not null, 
sheet_sort int not null,
item_id int not null, 
spec_type varchar(10) null, 
spec_sheet varchar(20) null,
sub_qty NUMERIC(19, 8) null ,
zk_rate numeric(10, 4), 
org_prc numeric(19, 8) null, 
real_prc numeric(19, 8) null,
org_amt numeric(19, 2) null, 
real_amt numeric(19, 2) null,
primary key(softid, sheet_no, sheet_sort));";
            _lst.Add(new bi_upsql(sql, ver));

            // SysPara.Trade is read each time GetUpLst runs. When it is not PosTrade.超市, neither
            // this statement nor the tag 20240717.01 appears in the returned list.
            if (SysPara.Trade == PosTrade.超市)
            {
                ver = "20240717.01";
                // oper_date is a 10-character string that forms part of the key, so an item gets
                // one row per date string. sub_qty starts at 0.
                sql = @"create table IF NOT EXISTS pos_hot(
softid int not null, 
item_id int not null, 
sub_qty NUMERIC(19, 8) default 0 ,
oper_date varchar(10) not null,
primary key(softid, item_id, oper_date));";
                _lst.Add(new bi_upsql(sql, ver));

            }
            ver = "20250113.01";
            // There is no primary key and sheet_no may be NULL, so repeated or empty sheet numbers
            // are accepted.
            sql = @"create table IF NOT EXISTS sheetNoLog(
softid int not null, 
sheet_no varchar(20) null,
sheettype varchar(1) not null 
);";
_lst.Add(new bi_upsql(sql, ver));
            ver = "20250114.01";
            // Uses the optional COLUMN keyword; rows written before this entry read NULL in
            // oper_date.
            sql = @" alter table sheetNoLog add column oper_date datetime NULL DEFAULT NULL; ";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20250311.01";
            // There is no key on this table, so each insert adds a row even if the same machine
            // was recorded before. The branch column jg is added under 20250327.01.
            sql = @"create table IF NOT EXISTS hardinfo(
                              softid int not null, 
                              operid varchar(4) null,
                              jh varchar(2) null, 
                              computername varchar(50) null,
                              memory varchar(50) null,
                              systype varchar(50) null,
                              username varchar(50) null,
                              diskid varchar(50) null,
                              ip varchar(50) null,
                              mac varchar(50) null,
                              winver varchar(50) null,
                              appver varchar(50) null,
                              sysfreespace varchar(50) null,
                              freespace varchar(50) null,
                              cpu varchar(50) null, 
                              board varchar(50) null,
                              oper_date datetime                     
                    );";
            _lst.Add(new bi_upsql(sql, ver));
            ver = "20250327.01";
            sql = @"alter table hardinfo add jg varchar(6) null ;";
            _lst.Add(new bi_upsql(sql, ver));


            ver = "20250328.01";
            // Plain CREATE TABLE without IF NOT EXISTS. The "--" notes inside the text are SQL
            // comments that SQLite skips, so they are stored with the schema but do not change the
            // columns.
            sql = @"CREATE TABLE log_hardinfo(
guid varchar(100) not null,
item_id int not null,          --产品ID 关联bi_item.item_id
device_type varchar(50) not null,--终端类型 PC PL ZZ Android 
softid int not null,           --企业ID
branch_no varchar(6) not null, --机构
oper_id varchar(4) not null,   --操作员
jh_no varchar(2) not null,     --机号
computername varchar(50) null, --电脑名称
memory varchar(50) null,       --物理内存大小(字节)
systype varchar(50) null,      --PC类型(64位或32位)
user_name varchar(50) null,    --windows登录用户
diskid varchar(50) null,       --硬盘序列号
ip varchar(50) null,           --IP地址
mac varchar(50) null,          --物理地址
winver varchar(50) null,       --windows版本
appver varchar(50) null,       --程序版本(POS版本)
sysfreespace varchar(50) null, --系统盘（C盘）可用空间(MB)
freespace varchar(50) null,    --POS所在盘可用空间(MB)
cpu varchar(50) null,          --CPU序列号
board varchar(50) null,        --主板序列号
oper_date datetime not null,   --操作时间
memo varchar(2000)             --备注
);";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20250329.01";
            // The text after the semicolon is only a "--" comment, so a single ALTER is executed.
            sql = @"alter table log_hardinfo add compile_date datetime ; --编译时间 ;";
            _lst.Add(new bi_upsql(sql, ver));

            ver = "20250428.01";
            // All four pr_ tables use the same tag, so reassigning `ver` to the same value before
            // each one changes nothing. None of them has IF NOT EXISTS. New masters start with
            // approve_flag '0' and use_status '00'.
            sql = @"CREATE TABLE pr_master (
  softid int(11) NOT NULL,           
  sheet_no varchar(20) NOT NULL,   
  branch_no varchar(6) DEFAULT NULL, 
  oper_id varchar(4) DEFAULT NULL,
  oper_date datetime DEFAULT NULL,	
  approve_date datetime DEFAULT NULL,	
  approve_flag varchar(2) DEFAULT '0',
  m_memo varchar(200) DEFAULT NULL,
  use_sheet varchar(200) DEFAULT NULL,
  use_status varchar(2) DEFAULT '00',
  PRIMARY KEY (softid,sheet_no))";
            _lst.Add(new bi_upsql(sql, ver));
            ver = "20250428.01";
            sql = @"CREATE TABLE pr_master_bak (
  softid int(11) NOT NULL,           
  sheet_no varchar(20) NOT NULL,   
  branch_no varchar(6) DEFAULT NULL, 
  oper_id varchar(4) DEFAULT NULL,
  oper_date datetime DEFAULT NULL,	
  approve_date datetime DEFAULT NULL,	
  approve_flag varchar(2) DEFAULT '0',
  m_memo varchar(200) DEFAULT NULL,
  use_sheet varchar(200) DEFAULT NULL,
  use_status varchar(2) DEFAULT '00',
  PRIMARY KEY (softid,sheet_no))";
            _lst.Add(new bi_upsql(sql, ver));
            ver = "20250428.01";
            // in_qty defaults to 1, so a detail row inserted without a quantity counts as one.
            sql = @"CREATE TABLE pr_detail (
  softid int(11) NOT NULL,			
  sheet_no varchar(20) NOT NULL,	
  sheet_sort int(11) NOT NULL,		
  item_id int(11) DEFAULT NULL,		
  input_bar varchar(30) DEFAULT NULL,	
  in_qty int(11) DEFAULT 1,          
  PRIMARY KEY (softid,sheet_no,sheet_sort)
)";
            _lst.Add(new bi_upsql(sql, ver));
            ver = "20250428.01";
            sql = @"CREATE TABLE pr_detail_bak (
  softid int(11) NOT NULL,			
  sheet_no varchar(20) NOT NULL,	
  sheet_sort int(11) NOT NULL,		
  item_id int(11) DEFAULT NULL,		
  input_bar varchar(30) DEFAULT NULL,	
  in_qty int(11) DEFAULT 1,          
  PRIMARY KEY (softid,sheet_no,sheet_sort)
)";
            _lst.Add(new bi_upsql(sql, ver));
            ver = "20250805.01";
            //@消费积分兑换
            sql = @"   CREATE TABLE IF NOT EXISTS pos_t_vip_repay (
                          softid int NOT NULL,
                          vip_no varchar(30) NOT NULL,
                          deal_no varchar(20) NOT NULL,
                          pay_type varchar(2) NOT NULL,
                          pay_way varchar(3) NOT NULL,
                          pay_amt decimal(19,2) DEFAULT NULL,
                          pay_count int DEFAULT(1),
                          pay_name varchar(60) DEFAULT NULL,
                          PRIMARY KEY (softid,deal_no,vip_no,pay_type,pay_way)
                        )";
            _lst.Add(new bi_upsql(sql, ver));


            ver = "20251015.01";
            // Each pos_payment column is mirrored on pos_payment_bak under the same tag. str_memo2
            // and pay_way2 follow the same pattern later on.
            sql = @"alter table pos_payment add str_memo1 varchar(100) ; ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @"alter table pos_payment add amt_memo1 decimal(24,8) ; ";
            _lst.Add(new bi_upsql(sql, ver));

            sql = @"alter table pos_payment_bak add str_memo1 varchar(100) ; ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @"alter table pos_payment_bak add amt_memo1 decimal(24,8) ; ";
            _lst.Add(new bi_upsql(sql, ver));

            // These two columns are added to pos_t_vpay_sheet alone, since that table has no _bak
            // counterpart here.
            sql = @"alter table pos_t_vpay_sheet add card_no varchar(100); ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @"alter table pos_t_vpay_sheet add settle_amt decimal(24,8); ";
            _lst.Add(new bi_upsql(sql, ver));
            ver = "20251016.01";
            sql = @"alter table pos_t_vpay_sheet add pay_name varchar(100); ";
            _lst.Add(new bi_upsql(sql, ver));
            ver = "20251017.01";
            sql = @"alter table pos_payment add str_memo2 varchar(100) ; ";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @"alter table pos_payment_bak add str_memo2 varchar(100) ; ";
            _lst.Add(new bi_upsql(sql, ver));
            ver = "20260129.01";
            sql = @"alter table pos_payment add column pay_way2 varchar(10) null;";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @"alter table pos_payment_bak add column pay_way2 varchar(10) null;";
            _lst.Add(new bi_upsql(sql, ver));
            

            ver = "20260304.01";
            // Existing detail lines get 0 rather than NULL. add_amt is also the last column
            // declared in pos_spec_detail below.
            sql = @"alter table pos_detail add column add_amt numeric(24, 8) default 0";
            _lst.Add(new bi_upsql(sql, ver));
            sql = @"alter table pos_detail_bak add column add_amt numeric(24, 8) default 0";
            _lst.Add(new bi_upsql(sql, ver));


            ver = "20260413.01";
            // One barcode per detail line, keyed on (softid, sheet_no, sheet_sort). Created
            // without IF NOT EXISTS.
            sql = @"CREATE TABLE pos_zkbarcode (  softid int(11) NOT NULL, sheet_no varchar(20) NOT NULL,sheet_sort int(11) NOT NULL,zk_barcode VARCHAR(30) NOT NULL, PRIMARY KEY (softid,sheet_no,sheet_sort) )";
            _lst.Add(new bi_upsql(sql, ver));

            // 20260527 代销增加包装字段
            if (SysPara.Trade == PosTrade.百货 )
            {
                // Included only when SysPara.Trade equals PosTrade.百货 at call time. Otherwise tag
                // 20260527.01 is absent from the list, and pos_detail never gains ispack through
                // it.
                ver = "20260527.01";
                sql = "alter table pos_detail add column ispack varchar(1) default '0'";
                _lst.Add(new bi_upsql(sql, ver));
                sql = "alter table pos_detail_bak add column ispack varchar(1) default '0'";
                _lst.Add(new bi_upsql(sql, ver));
            }

            // 20260608 增加销售价1
            ver = "20260608.01";
            // No default, so existing lines read NULL in sale_prc1. Unlike ispack above, this pair
            // is added for every trade.
            sql = "alter table pos_detail add column sale_prc1 decimal(24,8)";
            _lst.Add(new bi_upsql(sql, ver));
            sql = "alter table pos_detail_bak add column sale_prc1 decimal(24,8)";
            _lst.Add(new bi_upsql(sql, ver));



            // 存储销售面料长度信息
            if (SysPara.Trade == PosTrade.百货)
            {
                ver = "20260626.01";
                // The column list follows pos_detail with the columns added over the years, ending
                // at add_amt. There is no primary key, so repeated (softid, sheet_no, sheet_sort)
                // rows are accepted. item_subno has no declared type, which SQLite allows.
                sql = @"CREATE TABLE pos_spec_detail ( softid int NOT NULL, sheet_no varchar(20) NOT NULL, oper_date datetime, sheet_sort int, item_id int, input_bar varchar(30), sell_way varchar(2), unit_type varchar(1), unit_no varchar(30), unit_pack numeric(24,8) DEFAULT 1, sub_qty numeric(24,8) DEFAULT 0, org_prc numeric(24,8) DEFAULT 0, real_prc numeric(24,8) DEFAULT 0, org_amt numeric(24,8) DEFAULT 0, real_amt numeric(24,8) DEFAULT 0, spec_type varchar(2), spec_sheet varchar(20), vip_integral numeric(24,8) DEFAULT 0, sale_man varchar(4), ml_amt numeric(24,8) DEFAULT 0, power_id varchar(4), cost_prc numeric(24,8) DEFAULT 0, cost_amt numeric(24,8) DEFAULT 0, sale_memo varchar(100), item_subno, item_name varchar(50), is_itemcs varchar(1) DEFAULT ('0'), is_print varchar(1) DEFAULT ('0'), item_size varchar(30), cls_no varchar(30), color_id int, cm_id int, color_name varchar(30), cm_name varchar(30), pack_no int, round_amt NUMERIC(18,4), tmpitem_flag varchar(1), tmpitem_name varchar(50), item_flag varchar(2), brand_no varchar(15), oper_handle varchar(2000) DEFAULT '', vip_prc decimal(24,8), item_barcode varchar(30), add_amt numeric(24,8) DEFAULT 0);";
                _lst.Add(new bi_upsql(sql, ver));

                ver = "20260629.01";
                // The _bak copy uses its own later tag, 20260629.01. Both creates sit inside the
                // same 百货 check, so either both appear in the list or neither does.
                sql = @"CREATE TABLE pos_spec_detail_bak ( softid int NOT NULL, sheet_no varchar(20) NOT NULL, oper_date datetime, sheet_sort int, item_id int, input_bar varchar(30), sell_way varchar(2), unit_type varchar(1), unit_no varchar(30), unit_pack numeric(24,8) DEFAULT 1, sub_qty numeric(24,8) DEFAULT 0, org_prc numeric(24,8) DEFAULT 0, real_prc numeric(24,8) DEFAULT 0, org_amt numeric(24,8) DEFAULT 0, real_amt numeric(24,8) DEFAULT 0, spec_type varchar(2), spec_sheet varchar(20), vip_integral numeric(24,8) DEFAULT 0, sale_man varchar(4), ml_amt numeric(24,8) DEFAULT 0, power_id varchar(4), cost_prc numeric(24,8) DEFAULT 0, cost_amt numeric(24,8) DEFAULT 0, sale_memo varchar(100), item_subno, item_name varchar(50), is_itemcs varchar(1) DEFAULT ('0'), is_print varchar(1) DEFAULT ('0'), item_size varchar(30), cls_no varchar(30), color_id int, cm_id int, color_name varchar(30), cm_name varchar(30), pack_no int, round_amt NUMERIC(18,4), tmpitem_flag varchar(1), tmpitem_name varchar(50), item_flag varchar(2), brand_no varchar(15), oper_handle varchar(2000) DEFAULT '', vip_prc decimal(24,8), item_barcode varchar(30), add_amt numeric(24,8) DEFAULT 0);";
                _lst.Add(new bi_upsql(sql, ver));
            }


            // The caller receives the entries in append order, with the tags shown above. `ver` is
            // left at 20260629.01 for 百货 and at 20260608.01 otherwise.
            return _lst;
          }

      /// <summary>
      /// 下载表数据库的升级语句
      /// </summary>
      private List<bi_upsql> GetDownLst()
      {
          // Builds a separate list with the same entry type and the same shared `ver` member. Its
          // four ALTERs touch bi_item, pos_specresult and sys_oper, none of which are created in
          // GetUpLst.
          List<bi_upsql> _lst = new List<bi_upsql>();
          string sql = string.Empty;

          ver = "20231127.01";
          // Existing items read valid_flag '0' and valid_days 0 rather than NULL.
          sql = " alter table bi_item add column valid_flag varchar(1) DEFAULT '0'; ";
          _lst.Add(new bi_upsql(sql, ver));
          sql = " alter table bi_item add column valid_days int(11) DEFAULT 0; ";
          _lst.Add(new bi_upsql(sql, ver));

          ver = "20240307.01";
          // Added with an explicit NULL default, so existing rows read NULL in month_str.
          sql = " alter table pos_specresult add column month_str varchar(31) DEFAULT null; ";
          _lst.Add(new bi_upsql(sql, ver));

          ver = "20240511.01";
          // char(1) is stored with text affinity, and existing operators read '0'.
          sql = @"ALTER table sys_oper add column notrptsup char(1) DEFAULT '0';";
          _lst.Add(new bi_upsql(sql, ver));
          // Leaves `ver` at 20240511.01. A caller reading `ver` after GetDownLst sees this tag,
          // not one from GetUpLst.
          return _lst;
      }
      
    }
}
