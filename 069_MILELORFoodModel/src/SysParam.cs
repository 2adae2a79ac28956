/*
 * Holds process-wide POS state as static members: the logged-in operator, branch and station
 * codes, the service address, grant values, the current trade and the menu settings. Any code can
 * read or write these without an instance. Many request and entity classes copy softId and
 * BranchNo from here in their initializers, so both should be set before those objects are built.
 * StockNo derives a stock code from BranchNo on first read and caches it. Company reloads company
 * details from an XML file on every read, and GetMenu picks the active menu number into NewPosMenu
 * from MenuType and ListMenuType.
 */
using System;
using System.Collections.Generic;
using MILELOR.Utility;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 系统参数
    /// </summary>
    public class SysParam
    {
        /// <summary>
        /// 远程服务器或者本地数据库标识
        /// </summary>
        public static bool IsCloudModel = false;
        /// <summary>
        ///  是否从本地读取连接字符串
        /// </summary>
        public static bool IsReadConfig = true;


        /// <summary>
        /// Starts at -1 and stays there until softId is assigned; objects created earlier keep the
        /// -1 they copied.
        /// </summary>
        private static int _softId = -1;//订单系统

        /// <summary>
        /// Plain pass-through to _softId with no validation, so any int, including a negative one,
        /// is accepted.
        /// </summary>
        public static int softId
        {
            get
            {
                return _softId;
            }

            set
            {
                _softId = value;
            }
        }
       
        /// <summary>
        /// 操作员
        /// </summary>
        public static string operId { get; set; }
        /// <summary>
        /// 操作者名称
        /// </summary>
        public static string operName { get; set; }
        /// <summary>
        /// 操作员密码
        /// </summary>
        public static string Pwd { get; set; }
        /// <summary>
        /// 当前站点
        /// </summary>
        public static string DealNo { get; set; }
        /// <summary>
        /// 默认分店号
        /// </summary>
        public static string BranchNo { get; set; }

        /// <summary>
        /// Caches the stock code once it has been derived or assigned.
        /// </summary>
        private static string _stock;
        public static string StockNo
        {
            get {
				
                // Null, empty or whitespace-only values all trigger derivation: BranchNo "0002"
                // gives "000201", and a null BranchNo gives just "01" through string
                // concatenation. The derived value is stored, so later changes to BranchNo do not
                // change StockNo until it is reset to blank.
                if (String.IsNullOrWhiteSpace(_stock))
                    _stock = BranchNo + "01";
                return _stock; }
            // Assigning null or whitespace makes the next read derive the code from BranchNo
            // again.
            set { _stock = value; }
        }
        /// <summary>
        /// Set to true by the Company getter when the company XML file is found; nothing here sets
        /// it back to false.
        /// </summary>
        public static bool Oem { get; set; } = false;
		public static string Jh { get; set; }

        /// <summary>
        /// Instance property, so it is reached through a SysParam object rather than through the
        /// class like the static members.
        /// </summary>
        public bool Tryout { get; set; }=false;
        /// <summary>
        /// Single shared instance that Company fills and returns, so callers holding a reference
        /// see later reloads.
        /// </summary>
        private static CompanyInfo companyInfo = new CompanyInfo();
        public static string roleId { get; set; }

        /// <summary>
        /// 公司信息
        /// </summary>
        /// <returns></returns>
        public static CompanyInfo Company
        {
            get
            {
                // Checked on every read, so a file that appears or changes while running is picked
                // up on the next access.
                string filePath = System.IO.Path.Combine(MILELOR.Utility.Xml.AppPath, "MILELOR.Food.xml");
                // When the file is missing, the current companyInfo is returned untouched, holding
                // either CompanyInfo defaults or values from an earlier successful load.
                if (System.IO.File.Exists(filePath))
                {
                    Oem = true;
                    CompanyInfo config = MILELOR.Utility.Xml.LoadCoinfig<CompanyInfo>("MILELOR.Food.xml");
                    // Only these four fields are copied from the loaded config, each after passing
                    // through DEncrypt.Decrypt.
                    companyInfo.ProName = DEncrypt.Decrypt(config.ProName);
                    companyInfo.Inc = DEncrypt.Decrypt(config.Inc);
                    companyInfo.Tel = DEncrypt.Decrypt(config.Tel);
                    companyInfo.Web = DEncrypt.Decrypt(config.Web);
                }
                return companyInfo;
            }
        }

        /// <summary>
        /// 购物车服务地址 http://localhost:5767
        /// </summary>
        public static string svrAddr { get; set; }

        /// <summary>
        /// 授权码
        /// </summary>
        public static string sGrant { get; set; }
		
        /// <summary>
        /// 授权值
        /// </summary>
        public static string sGrantValue { get; set; }
        /// <summary>
        /// 是否联网
        /// </summary>
        public static bool Net { get; set; }

        /// <summary>
        /// 请求服务器与当前电脑时差
        /// </summary>
        public static double DiffTimeForService { get; set; } = 0;

        /// <summary>
        /// 是否练习打款
        /// </summary>
        public static bool IsExercisePay { get; set; }
        /// <summary>
        ///0：关闭套菜 1：开搭配
        /// </summary>
        public static int setTaoCai { get; set; }

        /// <summary>
        /// 菜单样式（基础设置）：0旧版菜单栏目，1新版菜单栏目
        /// </summary>
        public static string PosMenu { get; set; }
        /// <summary>
        /// 当前会员(电子秤专用)
        /// </summary>
        public static string vip_no { get; set; }
        /// <summary>
        /// 当前会员等级(电子秤专用)
        /// </summary>
        public static string vip_type { get; set; }
        /// <summary>
        /// 当前交易
        /// </summary>
        public static PosTrade Trade { get; set; }
        /// <summary>
        /// 分店名称
        /// </summary>
        public static string branch_name { get; set; }
        /// <summary>
        /// 分店地址
        /// </summary>
        public static string branch_addr { get; set; }
        /// <summary>
        /// 分店电话
        /// </summary>
        public static string branch_tel { get; set; }
        /// <summary>
        /// pos 点菜菜单类型集合
        /// </summary>
        public static List<pos_menu_type> ListMenuType { get; set; }
        /// <summary>
        /// pos 点菜菜单类型
        /// </summary>
        public static string MenuType { get; set; }
        /// <summary>
        /// 新菜单栏目
        /// </summary>
        public static string NewPosMenu { get; set; }

        /// <summary>
        /// 获取pos 点菜菜单类型
        /// </summary>
        /// <param name="GetPosMenuType">1 新获取 0,旧获取</param>
        /// <param name="sect_no"></param>
        /// <param name="salearea_no"></param>
        /// <returns></returns>
        public static void GetMenu(string GetPosMenuType, string sect_no, string salearea_no)
        {
            // Stays empty when no rule matches, so NewPosMenu is set to an empty string rather
            // than left at its old value.
            string MenuNo = string.Empty;
            // Only the exact string "1" selects the lookup path; "0", null or anything else copies
            // PosMenu.
            if (GetPosMenuType == "1")
            {
                if (!string.IsNullOrEmpty(MenuType))
                {
                    if (ListMenuType != null && ListMenuType.Count > 0)
                    {
                        // List.Find returns the first matching entry, so among duplicate rows for
                        // the same key the earliest wins; a MenuType other than "01", "02" or "03"
                        // leaves MenuNo empty.
                        switch (MenuType)
                        {
                            case "01":
                                // Matches on menu_type alone, ignoring both sect_no and
                                // salearea_no.
                                var M_item1 = ListMenuType.Find(x => x.menu_type == MenuType);
                                if (M_item1 != null)
                                {
                                    MenuNo = M_item1.menu_no;
                                }
                                break;
                            case "02"://营业区
                                // Example: MenuType "02", salearea_no "A1" and a row {menu_type
                                // "02", salearea_no "A1", menu_no "M5"} give NewPosMenu "M5";
                                // sect_no is ignored here.
                                var M_item2 = ListMenuType.Find(x => x.menu_type == MenuType && x.salearea_no == salearea_no);
                                if (M_item2 != null)
                                {
                                    MenuNo = M_item2.menu_no;
                                }
                                break;
                            case "03"://品类
                                // Matches on sect_no instead; salearea_no plays no part in this
                                // case.
                                var M_item3 = ListMenuType.Find(x => x.menu_type == MenuType && x.sect_no == sect_no);
                                if (M_item3 != null)
                                {
                                    MenuNo = M_item3.menu_no;
                                }
                                break;
                        }
                    }
                }
                NewPosMenu = MenuNo;
            }
            else
            {
                // The old path takes the basic setting as is, including null.
                NewPosMenu = PosMenu;
            }
        }
        /// <summary>
        /// pos 当前的小票号   
        /// </summary>
        public static string ZDSaleNo { get; set; }
    }
}
