using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Food.Model.WeCharOrderModel;

namespace MILELOR.Food.DAL.Interface
{
    /// <summary>
    /// 微信点菜订单操作类
    /// </summary>
    public interface IDalWeCharOrder
    {
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="order_No">订单号</param>
        /// <param name="operid"></param>
        /// <returns></returns>
        bool IsExist(int softid, string branch_jg, string order_No, out string operid);

        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="sheet_no">订单号</param>
        /// <returns></returns>
        string getStatus(int softid, string branch_jg, string sheet_no);

        /// <summary>
        /// 更新订单打印 ID字符号分割
        /// </summary>
        void updatefoodprint(int softid, string ids);

        /// <summary>
        /// 更新订单打印 ID字符号分割 【isprint】已打印(1) ,已打印(2:预订金单)
        /// </summary>
        void updatefoodprint(int softid, string ids, string orderno, string model = "");

        /// <summary>
        /// 根据台位号取得台位信息
        /// </summary>
        /// <param name="dr_no">台位号</param>
        /// <returns></returns>
        bi_deskroom_statusParam GetDeskInfo(int softid, string branch_jg, string dr_no);

        /// <summary>
        /// 通过台位编号获取机构编号
        /// </summary>
        /// <param name="dr_no"></param>
        /// <param name="softId"></param>
        /// <param name="branch_jg"></param>
        /// <returns></returns>
        DataTable JudgeDeskInfo(string dr_no, string softId, string branch_jg);

        /// <summary>
        /// 根据订单号获取菜口味
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="Order_no"></param>
        /// <returns></returns>
        DataTable GetPosTastes(int softid, string Order_no);

        /// <summary>
        /// 根据订单号和明细ID获取菜口味
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="Order_no"></param>
        /// <returns></returns>
        DataTable GetPosTastes(int softid, string Order_no, string flow_no, string group_no, string item_id);

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="softid">系统标识</param>
        /// <param name="branch_jg">机构号</param>
        /// <param name="Order_no">订单号</param>
        /// <param name="ids">订单明细ids</param>
        bool Update(int softid, string branch_jg, string Order_no, string ids);

        /// <summary>
        ///  更新订单状态
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="Order_no"></param>
        /// <param name="neworder_status"></param>
        /// <param name="oldorder_status"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        bool Update_bak(int softid, string branch_no, string Order_no, string neworder_status, string oldorder_status, string ids);

        /// <summary>
        /// 拒绝菜品
        /// </summary>
        /// <param name="condition">校验和解析用</param>
        /// <returns></returns>
        string RefuseGoods(WeCharOrderParam condition);

        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="condition">校验和解析用</param>
        /// <returns></returns>
        string BackGoods(WeCharOrderParam condition);

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="softid">系统标识</param>
        void Delete(int softid);

        /// <summary>
        /// 根据时间参数 手机编号 订单号 台位编号查询出数据
        /// </summary>
        /// <param name="foodprint">时间参数</param>
        /// <param name="order_no">订单号</param>
        /// <param name="dr_no">台位编号</param>
        /// <param name="softid">系统编码</param>
        /// <returns></returns>
        List<WeCharOrderParam> Select_OrderDate(string foodprint, string order_no, string dr_no, int softid);

        /// <summary>
        /// wshop_t_order订单列表中查询wshop_t_order_detail表信息
        /// 返回微信点菜订单列表信息
        /// </summary>
        /// <param name="foodprint"></param>
        /// <param name="order_no"></param>
        /// <param name="dr_no"></param>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        List<WeCharOrderParam> Select_OrderList(string foodprint, string order_no, string dr_no, int softid, string branchNo);

        /// <summary>
        /// 判断是否有未处理单
        /// </summary>
        /// <param name="count"></param>
        /// <param name="softid"></param>
        bool GetUntreated(int softid, ref int count);

        /// <summary>
        /// 是否有操作权限
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        BizResult IsOperate(WeCharOrderParam condition);

        /// <summary>
        /// 更新打印付款标识
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="orderNo"></param>
        bool UpdatePrintPayState(int softid, string orderNo);

        /// <summary>
        /// 获取台位号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="orderNo"></param>
        string GetDeskNo(int softid, string branch_jg, string orderNo);

        /// <summary>
        /// Reads the settings that decide whether a payment slip is printed for the branch.
        /// </summary>
        OrderInfo GetKCIsPrintPay(int softid, string branch_jg);

        /// <summary>
        /// 获取下一个DCNO
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <returns></returns>
        string GetSheetNo(int softid, string branch_jg);

        /// <summary>
        /// Loads the sale data of an order by system id and order number.
        /// </summary>
        PosSaleParam GetSale(int softId, string sheetNo);

        /// <summary>
        /// Maps an online order number to the order number it produced; callers go from the online
        /// order to pos_master through it.
        /// </summary>
        string GetSheetNOFromOrderNO(int softId, string branch_jg, string orderNo);

        /// <summary>
        /// 整单下单
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="condition"></param>
        /// <param name="sheet_no"></param>
        /// <param name="isFirst">true 第一次落单 false 第二次落单</param>
        /// <returns></returns>
        bool BeAlone(out string msg, WeCharOrderParam condition, string sheet_no, bool isFirst, ref List<PosSaleParam> SaleList, bool isKC = false);
    }
}
