/*
 * Business layer for sale orders (pos_master) and their item lines. Most methods forward to
 * DalSale, some as static calls and others through the dal instance created with each
 * BizOrderManage object, so the instance methods need an object while the rest do not.
 * GetMasterList turns the DAL's table into pos_master objects through DtToMold. GetTotalPage takes
 * the same pos_masterparam as GetMasterList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.Printer.DAL;
using MILELOR.Printer.Model;
using MILELOR.Utility;

namespace MILELOR.Printer.BLL
{
    /// <summary>
    /// 订单管理 
    /// </summary>
    public class BizOrderManage
    {
        private DalSale dal = new DalSale();

        public static DataTable SelectMaster(int softid)
        {
            return DalSale.SelectMaster(softid);
        }

        public static DataTable SelectMasterbak(int softid)
        {
            return DalSale.SelectMasterbak(softid);
        }

        public static DataTable SelectPrintMaster(string softid, string sheet_no)
        {
            return DalSale.SelectPrintMaster(softid, sheet_no);
        }

        public DataTable SelectPosDetail(string softid, string sheet_no)
        {
            return dal.SelectPosDetail(softid, sheet_no);
        }

        public DataTable SelectPosDetailNew(string softid, string sheet_no)
        {
            return dal.SelectPosDetailNew(softid, sheet_no);
        }

        public DataTable GetPosDetailcs(string softid, string sheet_no,DataTable dt)
        {
            return dal.GetPosDetailcs(softid, sheet_no,dt);
        }


        public static DataTable SelectPosItems(string softid, string sheet_no)
        {
            return DalSale.SelectPosItems(softid, sheet_no);
        }

        public static DataTable SelectPosItemsbak(string softid, string sheet_no)
        {
            return DalSale.SelectPosItemsbak(softid, sheet_no);
        }


        /// <summary>
        /// Writes the same order_state, order_msg and print_date for the rows in dt; DalSale
        /// decides which rows and columns are updated.
        /// </summary>
        public static void UpdateItemState(DataTable dt, string order_state,string order_msg,string print_date)
        {
            DalSale.UpdateItemState(dt, order_state, order_msg, print_date);
        }

        public static void UpdateOrderState(string softid, string sheet_no, string order_state)
        {
            DalSale.UpdateOrderState(softid, sheet_no, order_state);
            
        }

        public static List<pos_master> GetMasterList(pos_masterparam param)
        {
            List<pos_master> list = null;
            
            list = DtToMold(DalSale.GetMasterList(param));

            return list;
        }

        /// <summary>
        /// Copies four columns of each row into a new pos_master; an empty table gives an empty
        /// list, and a null table throws.
        /// </summary>
        public static List<pos_master> DtToMold(DataTable dts)
        {
            pos_master model = null;

            var list = new List<pos_master>();

            foreach (DataRow dr in dts.Rows)
            {
                model = new pos_master();

                // TryInt and TryStr convert softid, sheet_no and order_state, while oper_date uses
                // Convert.ToDateTime, which throws on DBNull or on text that is not a date;
                // nothing here catches it, so one bad row aborts the whole conversion.
                model.softid = dr["softid"].TryInt();
                model.sheet_no = dr["sheet_no"].TryStr();
                model.oper_date = Convert.ToDateTime(dr["oper_date"]);
                model.order_state = dr["order_state"].TryStr();

                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 修改订单备注
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="remark"></param>
        public static void UpdateOrderRemark(string softid, string sheet_no, string remark)
        {
            DalSale.UpdateOrderRemark(softid, sheet_no, remark);
        }

        public static int GetTotalPage(pos_masterparam param)
        {
            return DalSale.GetTotalPage(param);
        }

    }
}
