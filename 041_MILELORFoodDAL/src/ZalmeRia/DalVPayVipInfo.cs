/*
 * Handles member records linked to an openid: it looks up openid-to-card links, checks whether a
 * card number is taken, issues the next sequential card number, and registers a new member. Insert
 * drives the flow. It validates its input, gets a number from GetCreateVipNo, picks a member type
 * through Manager.VipType, asks GetList whether the openid is already linked, and asks Exists
 * whether the number is free. It then queues three inserts (openid link, flow record, member row)
 * and passes them together to DbHelper.NewExecuteSqlTran. The class has no fields of its own, and
 * each method builds its own DbHelper from softid.
 */
using System.Data;
using System.Text;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using System.Linq;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// softid goes to every DbHelper constructor and into every WHERE clause or inserted row, so
    /// all reads and writes are scoped to one softid.
    /// </summary>
    public class DalVPayVipInfo : BaseCommon, IDalVPayVipInfo
    {

        /// <summary>
        /// Returns true when at least one vip_info row for this softid has vip_no or vipin_id equal
        /// to vipNo; the same value is tested against both columns.
        /// </summary>
        public bool Exists(int softid, string vipNo)
        {
            bool result = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                DbHelper dbHelper = new DbHelper(softid);
                // Null becomes empty, and single quotes are doubled because the value is formatted
                // straight into a quoted SQL literal rather than passed as a parameter; for
                // example O'Neil becomes O''Neil.
                string safeVipNo = (vipNo ?? "").Replace("'", "''");
                // GetCount takes a WHERE fragment, and any count above zero means the number is
                // already present.
                result = dbHelper.GetCount(softid, "vip_info", string.Format(" softid={0} and (vip_no='{1}' or vipin_id='{2}')", softid, safeVipNo, safeVipNo)) > 0;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }



        /// <summary>
        /// Reads pos_t_vip_openid rows whose openid equals condition.querValue, not wx_openid,
        /// within condition.softid. Each row becomes a vip_infoParam with card_id mapped to vip_no
        /// and openid to wx_openid; no match yields an empty list, never null.
        /// </summary>
        public List<vip_infoParam> GetList(vip_infoParam condition)
        {
            List<vip_infoParam> list = new List<vip_infoParam>();
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append("select softid,openid,card_id from pos_t_vip_openid where softid=@softid and openid=@openid;");
                SqlParameter[] parameters ={
                        new SqlParameter("@softid",SqlDbType.Int),   
					    new SqlParameter("@openid", SqlDbType.VarChar,100)};
                parameters[0].Value = condition.softid;
                parameters[1].Value = condition.querValue;
                // Rows are copied into new objects inside the using block, so the returned list
                // does not depend on the table after it is disposed.
                using (DataTable dt = (new DbHelper(condition.softid)).QueryTable(Utils.ToStringEx(sb), parameters))
                {
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            list.Add(new vip_infoParam()
                                     {
                                         softid = Utils.ToIntEx(dr["softid"]),
                                         wx_openid = Utils.ToStringEx(dr["openid"]),
                                         vip_no = Utils.ToStringEx(dr["card_id"])

                                     });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return list;
        }







        /// <summary>
        /// 生成会员流水号
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public string GetCreateVipNo(int softid)
        {
            // Finds the highest numeric vip_no of exactly 5 characters and adds one; only when
            // that sum is exactly 99999 does it move on to 6-character numbers, then 7, then 8,
            // padding with zeros to that width. Examples: a maximum of "00042" gives 43, returned
            // as "00043"; with no 5-character numbers it returns "00001"; a maximum of "99998"
            // gives 99999, so it looks at 6-character numbers and, finding none, returns "000001".
            string result = "00001";
            StringBuilder sb = new StringBuilder();
            try
            {
                DbHelper dbHelper = new DbHelper(softid);
                sb = new StringBuilder();
                sb.Append(" select ");
                // MAX compares text, but the LEN filter fixes the width, so same-length digit
                // strings sort like their numbers; ISNULL turns an empty match into 0 and CAST
                // makes the result an int.
                sb.Append(" CAST(ISNULL(MAX(vip_no), 0) AS INT) as flowid ");
                sb.Append(" from vip_info ");
                sb.Append(string.Format(" where softid={0} ", softid));
                sb.Append(" and LEN(vip_no)=5 ");
                sb.Append(" AND ISNUMERIC(vip_no)=1 ");
                // The initial "00001" default is replaced on every path that does not throw.
                int flowidmax = Utils.ToIntEx(dbHelper.GetSingle(Utils.ToStringEx(sb)));
                flowidmax++;
                // The 5-digit result is kept unless the increment lands exactly on 99999.
                if (flowidmax == 99999)
                {
                    sb = new StringBuilder();
                    sb.Append(" select ");
                    sb.Append(" CAST(ISNULL(MAX(vip_no), 0) AS INT) as flowid ");
                    sb.Append(" from vip_info ");
                    sb.Append(string.Format(" where softid={0} ", softid));
                    sb.Append(" and LEN(vip_no)=6 ");
                    sb.Append(" AND ISNUMERIC(vip_no)=1 ");
                    flowidmax = Utils.ToIntEx(dbHelper.GetSingle(Utils.ToStringEx(sb)));
                    flowidmax++;
                    // Same step for 6-digit numbers: kept unless the increment lands exactly on
                    // 999999.
                    if (flowidmax == 999999)
                    {
                        sb = new StringBuilder();
                        sb.Append(" select ");
                        sb.Append(" CAST(ISNULL(MAX(vip_no), 0) AS INT) as flowid ");
                        sb.Append(" from vip_info ");
                        sb.Append(string.Format(" where softid={0} ", softid));
                        sb.Append(" and LEN(vip_no)=7 ");
                        sb.Append(" AND ISNUMERIC(vip_no)=1 ");
                        flowidmax = Utils.ToIntEx(dbHelper.GetSingle(Utils.ToStringEx(sb)));
                        flowidmax++;
                        if (flowidmax == 9999999)
                        {
                            sb = new StringBuilder();
                            sb.Append(" select ");
                            sb.Append(" CAST(ISNULL(MAX(vip_no), 0) AS INT) as flowid ");
                            sb.Append(" from vip_info ");
                            sb.Append(string.Format(" where softid={0} ", softid));
                            sb.Append(" and LEN(vip_no)=8 ");
                            sb.Append(" AND ISNUMERIC(vip_no)=1 ");
                            flowidmax = Utils.ToIntEx(dbHelper.GetSingle(Utils.ToStringEx(sb)));
                            flowidmax++;
                            // At 8 digits it stops: 99999999 or more throws, and the message says
                            // no card number longer than 8 digits can be made yet.
                            if (flowidmax >= 99999999)
                            {
                                throw new Exception("暂时无法生成超过8位的会员卡号");
                            }
                            // For example, 1234 is returned as "00001234".
                            result = flowidmax.ToString().PadLeft(8, '0');
                        }
                        else
                        {
                            result = flowidmax.ToString().PadLeft(7, '0');
                        }
                    }
                    else
                    {
                        result = flowidmax.ToString().PadLeft(6, '0');
                    }
                }
                else
                {
                    result = flowidmax.ToString().PadLeft(5, '0');
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }





        /// <summary>
        /// 录入会员
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool Insert(vip_infoParam condition)
        {
            bool result = false;
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            try
            {
                // Returns true when the openid already has a link (nothing is written) or when the
                // batch succeeds, and false when the generated number is already in vip_info. It
                // writes vip_no, is_integral, is_spare and viptype_no back onto the caller's
                // condition, so those fields change even when nothing is inserted.
                if (condition == null)
                {
                    throw new Exception("参数不能为空");
                }
                if (condition.softid <= 0)
                {
                    throw new Exception("softid有误");
                }
                if (string.IsNullOrEmpty(condition.wx_openid))
                {
                    throw new Exception("openid不能为空");
                }
                // The number is computed before the type lookup and the openid check, so it is
                // produced even when the method later throws or returns early; this call reserves
                // nothing.
                condition.vip_no = GetCreateVipNo(condition.softid);
                // Type "000" is preferred; if it is absent, the first entry from
                // Manager.VipType.Get is used, and with no types at all the method throws.
                vip_typeinfo vipTypeInfo = Manager.VipType.GetSingle(condition.softid, "000");
                if (vipTypeInfo == null)
                {
                    List<vip_typeinfo> typeList = Manager.VipType.Get(condition.softid);
                    if (typeList != null && typeList.Count > 0)
                    {
                        vipTypeInfo = typeList.FirstOrDefault();
                    }
                    else
                    {
                        throw new Exception("没有找到会员等级");
                    }
                }
                condition.is_integral = vipTypeInfo.is_integral;
                condition.is_spare = vipTypeInfo.is_spare;
                condition.viptype_no = vipTypeInfo.viptype_no;
                vip_infoParam paramVip = new vip_infoParam();
                paramVip.softid = condition.softid;
                paramVip.querValue = condition.wx_openid;
                // GetList matches on querValue, so the openid is copied there rather than into
                // wx_openid.
                List<vip_infoParam> listVip = GetList(paramVip);
                if (listVip == null || listVip.Count <= 0)
                {

                    // Exists tests both vip_no and vipin_id, so a number equal to an existing
                    // vipin_id also blocks the insert.
                    if (!Exists(condition.softid, condition.vip_no))
                    {
                        strSql = new StringBuilder();
                        // The link row ties the openid to the new card number. The profile columns
                        // stay empty and bind_nums is 0.
                        strSql.Append("insert into pos_t_vip_openid (softid,openid,card_id,openid_type,unionid,usersex,nickname,headimgurl,country,province,city,reg_date,phone,bind_nums,basesign) values (@softid,@openid,@card_id,@openid_type,@unionid,@usersex,@nickname,@headimgurl,@country,@province,@city,@reg_date,@phone,@bind_nums,@basesign);");
                        parameters = new SqlParameter[]{
                        new SqlParameter("@softid",SqlDbType.Int),   
					    new SqlParameter("@openid", SqlDbType.VarChar,100),
                        new SqlParameter("@card_id", SqlDbType.VarChar,20),
                        new SqlParameter("@openid_type", SqlDbType.VarChar,10),
                        new SqlParameter("@unionid", SqlDbType.VarChar,30),
                        new SqlParameter("@usersex", SqlDbType.VarChar,2),
                        new SqlParameter("@nickname", SqlDbType.VarChar,100),
                        new SqlParameter("@headimgurl", SqlDbType.VarChar,1000),
                        new SqlParameter("@country", SqlDbType.VarChar,100),
                        new SqlParameter("@province", SqlDbType.VarChar,100),
                        new SqlParameter("@city", SqlDbType.VarChar,100),
                        new SqlParameter("@reg_date", SqlDbType.DateTime),
                        new SqlParameter("@phone", SqlDbType.VarChar,30),
                        new SqlParameter("@bind_nums", SqlDbType.Int),
                         new SqlParameter("@basesign", SqlDbType.VarChar,8000)};
                        parameters[0].Value = condition.softid;
                        parameters[1].Value = condition.wx_openid;
                        parameters[2].Value = condition.vip_no;
                        parameters[3].Value = condition.openid_type;
                        parameters[4].Value = "";
                        parameters[5].Value = "";
                        parameters[6].Value = "";
                        parameters[7].Value = "";
                        parameters[8].Value = "";
                        parameters[9].Value = "";
                        parameters[10].Value = "";
                        parameters[11].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        parameters[12].Value = "";
                        parameters[13].Value = 0;
                        parameters[14].Value = "";
                        // Commands are only collected here; nothing runs until NewExecuteSqlTran.
                        cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                        //记录
                        strSql = new StringBuilder();
                        strSql.Append("insert into vip_flow(");
                        strSql.Append("softid,flow_id,vip_no,branch_no,jh_no,oper_date,oper_id,oper_type,vip_integral,vip_amt,spare_cash,sheet_no,oper_txt,pub_banch)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@flow_id,@vip_no,@branch_no,@jh_no,@oper_date,@oper_id,@oper_type,@vip_integral,@vip_amt,@spare_cash,@sheet_no,@oper_txt,@pub_banch)");
                        parameters = new SqlParameter[]{
                        new SqlParameter("@softid",SqlDbType.Int),   
					    new SqlParameter("@flow_id", SqlDbType.Int),
                        new SqlParameter("@vip_no", SqlDbType.VarChar,30),
                        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                        new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                        new SqlParameter("@oper_date", SqlDbType.DateTime),
                        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                        new SqlParameter("@oper_type", SqlDbType.VarChar,2),
                        new SqlParameter("@vip_integral", SqlDbType.Decimal,8),
                        new SqlParameter("@vip_amt", SqlDbType.Decimal,8),
                        new SqlParameter("@spare_cash", SqlDbType.Decimal,8),
                        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                        new SqlParameter("@oper_txt", SqlDbType.VarChar,200),
                        new SqlParameter("@pub_banch", SqlDbType.VarChar,6)};


                        // Subtracting one and then pre-incrementing gives back the value
                        // GetAutoKey returned; for example 57 becomes 56, then 57 again.
                        int flowid = SrvCommand.GetAutoKey(condition.softid, "vip_flow") - 1;
                        parameters[0].Value = condition.softid;
                        parameters[1].Value = ++flowid;
                        parameters[2].Value = condition.vip_no;
                        parameters[3].Value = condition.branch_no;
                        parameters[4].Value = "";
                        parameters[5].Value = DateTimeEx.GetNowLongDate;
                        parameters[6].Value = condition.oper_id;
                        // A fixed operation type with zero integral, amount and stored cash
                        // records the registration without moving any balance.
                        parameters[7].Value = "60";
                        parameters[8].Value = 0;
                        parameters[9].Value = 0;
                        parameters[10].Value = 0;
                        parameters[11].Value = "";
                        parameters[12].Value = "威支付新增会员";
                        parameters[13].Value = condition.branch_no;

                        cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

                        //新增VIP
                        strSql = new StringBuilder();
                        strSql.Append("insert into vip_info(");
                        strSql.Append("softid,vip_no,viptype_no,vip_name,vip_sex,is_integral,is_spare,py_code,pub_branch,viparea_no,pub_date,vip_status,sale_nums)");
                        strSql.Append(" values (");
                        // vip_status and sale_nums are literals in the SQL text, so they have no
                        // entries in the parameter array.
                        strSql.Append("@softid,@vip_no,@viptype_no,@vip_name,@vip_sex,@is_integral,@is_spare,@py_code,@pub_branch,@viparea_no,@pub_date,'01',0)");
                        // Parameters bind by name, so @viparea_no sitting before @pub_branch here
                        // need not follow the column list. Values are assigned by index, though,
                        // so indexes 8 and 9 must stay aligned with this array.
                        parameters = new SqlParameter[]{
                        new SqlParameter("@softid",SqlDbType.Int,4),
				      	new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					    new SqlParameter("@viptype_no",SqlDbType.VarChar,3),             
					    new SqlParameter("@vip_name",SqlDbType.VarChar,60),
					    new SqlParameter("@vip_sex",SqlDbType.VarChar,1),
					    new SqlParameter("@is_integral",SqlDbType.Decimal,13),
					    new SqlParameter("@is_spare",SqlDbType.VarChar,1),
					    new SqlParameter("@py_code",SqlDbType.VarChar,100),
					    new SqlParameter("@viparea_no",SqlDbType.VarChar,4),
					    new SqlParameter("@pub_branch",SqlDbType.VarChar,6),
					    new SqlParameter("@pub_date",SqlDbType.DateTime)};

                        parameters[0].Value = condition.softid;
                        parameters[1].Value = condition.vip_no;
                        parameters[2].Value = condition.viptype_no;
                        parameters[3].Value = "威支付注册会员";
                        parameters[4].Value = "0";
                        parameters[5].Value = condition.is_integral;
                        parameters[6].Value = condition.is_spare;
                        parameters[7].Value = "WZFZCHY";
                        parameters[8].Value = condition.viparea_no;
                        parameters[9].Value = condition.branch_no;
                        // pub_date is passed as a DateTime value, while reg_date in the link row
                        // was given as a formatted string to seconds.
                        parameters[10].Value = DateTime.Now;
                        cmdList.Add(new CommandInfo(strSql.ToString(), parameters));


                        DbHelper dbHelper = new DbHelper(condition.softid);
                        // result is what NewExecuteSqlTran reports for the three queued commands:
                        // link, flow record, member row, in that order.
                        result = dbHelper.NewExecuteSqlTran(cmdList);
                    }
                    else
                    {
                        // A clashing card number reports failure with nothing written.
                        result = false;
                    }
                }
                else
                {
                    // An existing link counts as success, and the number generated above goes
                    // unused.
                    result = true;
                }





            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

    }
}
