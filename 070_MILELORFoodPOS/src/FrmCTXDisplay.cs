/*
 * Runs a customer-facing second-screen display. The constructor registers this form's methods on
 * StaticDelegate, so other code can push sale, member, QR-code and cart updates, and it embeds a
 * shopping-cart control in pnlSaleDetail. On load the form moves past the right edge of the
 * primary screen and takes the size of the first non-primary screen. It then clears every field
 * and starts a background thread that cycles advertisement images, first from a remote query and
 * then from local files. The cart control reports its page counts back, and those drive the page
 * button text.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using ThoughtWorks.QRCode.Codec;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 描　　述：后台LED客显
    /// </summary>
    public partial class FrmCTXDisplay : Form
    {
        //开启广告自动播放图片线程
        private Thread th = null;
        //广告图片路径
        private string ImgUrl = string.Empty;
        /// <summary>
        /// Ad playlist shared by GetAliSrvImg, GetLocalImg and the ad thread. A successful remote
        /// query replaces it as a whole, and local files are then appended to it.
        /// </summary>
        private List<add_metaParam> listMeta = new List<add_metaParam>();
        /// <summary>
        /// Seconds each local image stays on screen. GetLocalImg uses 5 instead when this is zero
        /// or below.
        /// </summary>
        private int LocalImgDate = 5;
        /// <summary>
        /// When false, GetLocalImg adds nothing, so only remotely supplied ads play.
        /// </summary>
        private bool isLocalImg = true;
        private UCtrlShoppingCart uCtrlShoppingCart = new UCtrlShoppingCart(false);

        /// <summary>
        /// Holds the total page count reported by the cart control, and is used to clamp
        /// saleIndexPage.
        /// </summary>
        int pageSize = 1;//购物车PageSize
        int saleIndexPage = 1;//购物车当前第几页

        /// <summary>
        /// 后台LED客显
        /// </summary>
        public FrmCTXDisplay(int Date, bool isLocalImg, string imgUrl)
        {
            // InitializeComponent must run first because the cart sizing below reads
            // pnlSaleDetail, which it creates.
            InitializeComponent();
            //刷新客显
            StaticDelegate._StaRefreshDisplay = new StaticDelegate.StaRefreshDisplay(Refresh);
            //清空客显
            StaticDelegate._StaClearDisplay = new StaticDelegate.StaClearDisplay(Clear);
            //刷新会员
            StaticDelegate._StaRefreshVip = new StaticDelegate.StaRefreshVip(Refresh);
            //刷新二维码信息
            StaticDelegate._StaRefreshQCcode = new StaticDelegate.StaRefreshQCcode(RefreshQCcode);

            // Each of these assignments replaces whatever handler was registered before, so the
            // most recently constructed display receives all pushed updates.
            StaticDelegate._StaRefreshShoppingCart = RefreshShoppingCart;
            // Date ends up as file_length for every local image, which the ad loop multiplies by
            // 1000 for Thread.Sleep.
            LocalImgDate = Date;
            this.isLocalImg = isLocalImg;
            this.ImgUrl = imgUrl;

            // The cart control is sized once from the panel's current size and placed at its
            // top-left, and no Dock is set on it here.
            uCtrlShoppingCart.Height = pnlSaleDetail.Height;
            uCtrlShoppingCart.Width = pnlSaleDetail.Width;
            uCtrlShoppingCart.Location = new Point(0, 0);
            // Page-count changes from the cart flow into uCtrlShoppingCart_EventResultPageSize,
            // which rewrites btnSalePage's text.
            uCtrlShoppingCart.EventResultPageSize += uCtrlShoppingCart_EventResultPageSize;
            uCtrlShoppingCart.ItemClick += uCtrlShoppingCar_ItemClick;
            pnlSaleDetail.Controls.Add(uCtrlShoppingCart);
        }

        private void uCtrlShoppingCar_ItemClick(object sender, EventArgs e)
        {

        }

        //窗体加载事件
        private void FrmDisplay_Load(object sender, EventArgs e)
        {
            //设置客显屏幕位置
            var rScreen = Screen.PrimaryScreen.Bounds;
            // Setting the left edge to the primary screen's width moves the form just past the
            // right edge of the primary screen.
            var Width = rScreen.Width;
            Location = new Point(Width, 0);

            //设置客显屏幕位置
            int ScreenCount = Screen.AllScreens.Count();
            // Takes the size of the first non-primary screen in enumeration order. With a single
            // screen no match is found and the designer size of 1024x768 stays.
            for (int i = 0; i < ScreenCount; i++)
            {
                if (!Screen.AllScreens[i].Primary)
                {
                    this.Height = Screen.AllScreens[i].Bounds.Height;
                    this.Width = Screen.AllScreens[i].Bounds.Width;
                    break;
                }
            }

            picAdvertisement.Height = panelEx2.Height;
            picAdvertisement.Width = panelEx2.Width;
            picAdvertisement.Location = new Point(0, 0);

            // Clear wipes the design-time sample texts before any real sale or member data
            // arrives.
            Clear();

            // Ads run on their own thread so the sleeps between images don't block the UI.
            // IsBackground lets the process exit without waiting for this endless loop.
            th = new Thread(BandAdvertisement);
            th.IsBackground = true;
            th.Start();

            // When the QR setup flag is off, both QR images and both captions are hidden at load.
            if (!PosConfig.PosInstance.adSetup.bQRcode)
            {
                picWXQRCode.Visible = false;
                lblWX.Visible = false;
                picZFBQRCode.Visible = false;
                lblZFB.Visible = false;
            }

            this.TopLevel = true;

        }

        #region 播放广告

        /// <summary>
        /// 播放广告图片
        /// </summary>
        public void BandAdvertisement()
        {
            // Remote ads load first and, when any come back, replace the list. Local files are
            // appended afterwards, so remote entries play before local ones in each cycle.
            GetAliSrvImg();
            GetLocalImg();

            while (true)
            {

                // An empty playlist ends the thread, and nothing in this form starts it again.
                if (listMeta == null || listMeta.Count <= 0)
                {
                    return;
                }
                string Picpath = string.Empty;
                for (int j = 0; j < listMeta.Count; j++)
                {

                    // An entry whose meta_path exists as a local file is shown from disk. Any
                    // other entry is treated as a path relative to the ad server.
                    if (File.Exists(listMeta[j].meta_path))
                    {
                        Picpath = listMeta[j].meta_path;
                    }
                    else
                    {
                        string aliSrv = ConfigurationManager.AppSettings["aliSrv"];
                        string[] parts = string.IsNullOrEmpty(aliSrv) ? null : aliSrv.Split(':');
                        string host = "http://foodpos.example";
                        if (parts != null && parts.Length > 1)
                        {
                            host = parts[0] + ":" + parts[1];
                        }
                        // Backslashes become forward slashes so that stored Windows-style paths
                        // form a URL path.
                        Picpath = host + listMeta[j].meta_path.Replace("\\", "/");
                    }

                    // ImageLocation must be set through Invoke because this code runs on the ad
                    // thread. The PictureBox then loads the file or URL itself.
                    picAdvertisement.Invoke(new ThreadStart(() =>
                    {
                        picAdvertisement.ImageLocation = Picpath;

                    }));
                    // file_length is in seconds, so a value of 0 moves straight on to the next
                    // entry.
                    Thread.Sleep(listMeta[j].file_length * 1000);
                }
            }
        }
        #endregion

        private void FrmDisplay_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Aborting the thread when the form closes ends the ad loop along with the form.
            if (th != null)
            {
                th.Abort();
            }
        }

        #region 界面清空
        /// <summary>
        /// Resets every order, member and payment field, drops both QR images and captions, and
        /// empties the cart. It is called at load and is also registered as the clear-display
        /// delegate.
        /// </summary>
        private void Clear()
        {
            lblSheet_no.Text = string.Empty;
            lblDr_no.Text = string.Empty;
            lbldr_num.Text = string.Empty;
            lblVip_no.Text = string.Empty;
            lblVip_name.Text = string.Empty;
            lblVip_balance.Text = string.Empty;
            lblVip_integral.Text = string.Empty;
            lblPayment_money.Text = string.Empty;
            picWXQRCode.Image = null;
            picZFBQRCode.Image = null;
            lblWX.Visible = false;
            lblZFB.Visible = false;
            uCtrlShoppingCart.LoadingSaleDetail(null, null, null, null, false);
        }
        #endregion

        /// <summary>
        /// The playlist is replaced only when the query succeeds with a non-empty list. On failure,
        /// an empty result or an exception it stays as it was, and exceptions are only logged.
        /// </summary>
        private void GetAliSrvImg()
        {
            var result = new PageQueryResult<add_metaParam>();
            try
            {
                var queryParam = new add_metaParam();
                queryParam.softid = SysParam.softId;
                queryParam.branch_no = SysParam.BranchNo;
                queryParam.bizType = BizType.相片视频广告;

                result = AliSrvProxy.WebRequestQuery<add_metaParam>(pubQueryModel.获取广告资源, queryParam);
                if (result.bResult)
                {
                    if (result.LstResult != null && result.LstResult.Count > 0)
                    {
                        listMeta = result.LstResult;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "网络广告图获取数据失败，失败原因：" + ex.Message);
            }
        }
        private void GetLocalImg()
        {
            // Guards against a null list before appending, since the ad loop also tolerates null.
            if (listMeta == null)
            {
                listMeta = new List<add_metaParam>();
            }
            if (isLocalImg)
            {
                if (Directory.Exists(ImgUrl))
                {
                    // GetFiles reads only the top level of ImgUrl, so images in subfolders are
                    // never added.
                    var allFile = new DirectoryInfo(ImgUrl).GetFiles();

                    if (allFile != null && allFile.Length > 0)
                    {
                        for (int i = 0; i < allFile.Length; i++)
                        {
                            var m = new add_metaParam();
                            // Every local image gets the same display time, for example 5 seconds
                            // when Date is 0.
                            m.file_length = LocalImgDate > 0 ? LocalImgDate : 5;
                            m.meta_path = allFile[i].DirectoryName + "\\" + allFile[i].Name;

                            // Only .png, .jpeg and .jpg are kept, and ToLower makes ".JPG" match
                            // too. Every other file is skipped.
                            switch (allFile[i].Extension.ToLower())
                            {
                                case ".png":
                                    listMeta.Add(m);
                                    break;
                                case ".jpeg":
                                    listMeta.Add(m);
                                    break;
                                case ".jpg":
                                    listMeta.Add(m);
                                    break;
                            }
                        }
                    }

                }
                else
                {
                    // A missing folder is only logged, and any remote ads still play.
                    Log.WriteLog(this.GetType(), "本地广告图获取数据失败，失败原因不存在" + ImgUrl + "文件夹！");
                }
            }
        }

        #region 刷新客显
        /// <summary>
        /// 刷新客显
        /// </summary>
        /// <param name="saleParam"></param>
        /// <param name="pay"></param>
        private void Refresh(PosSaleParam saleParam, string pay)
        {
            // With the Pad trade type, missing sale, master or desk data blanks the matching
            // fields. Other trade types keep the previous sheet and desk text when master is null
            // and always show "1" as the guest count.
            try
            {
                if (SysParam.Trade == PosTrade.餐饮零售业Pad)
                {
                    if (saleParam != null)
                    {
                        if (saleParam.master != null)
                        {
                            lblSheet_no.Text = saleParam.master.sheet_no;
                            lblDr_no.Text = saleParam.master.dr_name;
                        }
                        else
                        {
                            lblSheet_no.Text = string.Empty;
                            lblDr_no.Text = string.Empty;
                        }
                        if (saleParam.deskStatus != null)
                        {
                            lbldr_num.Text = saleParam.deskStatus.man_nums.ToStringEx();
                        }
                        else
                        {
                            lbldr_num.Text = string.Empty;
                        }
                    }
                    else
                    {
                        lblSheet_no.Text = string.Empty;
                        lblDr_no.Text = string.Empty;
                        lbldr_num.Text = string.Empty;
                    }
                    // pay is shown exactly as passed, in both branches.
                    lblPayment_money.Text = pay;
                }
                else
                {
                    if (saleParam != null && saleParam.master != null)
                    {
                        this.lblSheet_no.Text = saleParam.master.sheet_no;
                        this.lblDr_no.Text = saleParam.master.dr_name;
                    }
                    lbldr_num.Text = "1";
                    lblPayment_money.Text = pay;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex.Message);
            }
        }
        #endregion

        #region 刷新会员信息
        private void Refresh(vip_infoParam vipInfo, MILELOR.Food.Model.ShopMall.ZDVipInfo zdvipInfo)
        {
            // This overload takes member data. vipInfo takes precedence over zdvipInfo, and with
            // neither of them every member field is blanked.
            try
            {
                if (vipInfo != null)
                {
                    lblVip_no.Text = vipInfo.vip_no;
                    lblVip_name.Text = vipInfo.vip_name;
                    lblVip_integral.Text = vipInfo.vip_integral.ToStringEx();
                    // The balance shown is spare_amt plus totalgive_amt, so 80 and 20 are summed
                    // to 100 before formatting. Non-numeric text makes Convert.ToDecimal throw,
                    // which the catch logs, while the fields set above keep their new values.
                    lblVip_balance.Text = (Convert.ToDecimal(vipInfo.spare_amt) + Convert.ToDecimal(vipInfo.totalgive_amt)).ToStringEx();
                }
                else if (zdvipInfo != null)
                {
                    lblVip_no.Text = zdvipInfo.card_id;
                    lblVip_name.Text = zdvipInfo.vip_name;
                    // The zdvipInfo path formats both integral and balance with ToStringAmtEx,
                    // whereas the vipInfo path formats integral with ToStringEx.
                    lblVip_integral.Text = zdvipInfo.vip_integral.ToStringAmtEx();
                    lblVip_balance.Text = zdvipInfo.spare_cash.ToStringAmtEx();
                }
                else
                {
                    lblVip_no.Text = string.Empty;
                    lblVip_name.Text = string.Empty;
                    lblVip_integral.Text = string.Empty;
                    lblVip_balance.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex.Message);
            }
        }
        #endregion

        #region 刷新二维码信息
        private void RefreshQCcode(string WXQCcodeUrl, string ZFBQCcodeUrl)
        {
            // Marshals onto the UI thread so callers on any thread can push codes. If both URLs
            // are empty, both codes are cleared. Otherwise each non-empty URL is encoded and
            // shown, and an empty one leaves its previous image in place.
            this.Invoke(new ThreadStart(() =>
            {
                if (string.IsNullOrEmpty(WXQCcodeUrl) && string.IsNullOrEmpty(ZFBQCcodeUrl))
                {
                    this.picWXQRCode.Image = null;
                    this.picZFBQRCode.Image = null;
                    this.lblWX.Visible = false;
                    this.lblZFB.Visible = false;
                }
                else
                {
                    if (!string.IsNullOrEmpty(WXQCcodeUrl))
                    {
                        var s = QRCode(WXQCcodeUrl, 6);
                        if (s != null)
                        {
                            // The old bitmap is disposed only after the new one is assigned, so
                            // the PictureBox never holds a disposed image.
                            var old = this.picWXQRCode.Image;
                            this.picWXQRCode.Image = s;
                            if (old != null) old.Dispose();
                            this.lblWX.Visible = true;
                        }
                    }
                    if (!string.IsNullOrEmpty(ZFBQCcodeUrl))
                    {
                        var s = QRCode(ZFBQCcodeUrl, 6);
                        if (s != null)
                        {
                            var old = this.picZFBQRCode.Image;
                            this.picZFBQRCode.Image = s;
                            if (old != null) old.Dispose();
                            this.lblZFB.Visible = true;
                        }
                    }
                }

            }));
        }
        #endregion

        private void RefreshShoppingCart(object LstItemFood, int IndexPage = 1)
        {
            try
            {
                List<UserItemFood> ls = new List<UserItemFood>();
                // LstItemFood must be a List<UserItemFood>. Any other type makes the cast throw,
                // the empty catch swallows it, and the cart stays unchanged.
                ls = (List<UserItemFood>)LstItemFood;
                uCtrlShoppingCart.saleLst = ls;
                uCtrlShoppingCart.RefreshSaleLst(ls, IndexPage);
            }

            catch (Exception)
            {

            }
        }

        void uCtrlShoppingCart_EventResultPageSize(int indexPage, int pageSize)
        {
            // The cart reports the current page and total pages. An index of 0 or one past the
            // total is clamped to the last page, so (0, 3) and (5, 3) both show 3/3.
            this.pageSize = pageSize;
            if (indexPage == 0 || indexPage > pageSize)
            {
                indexPage = pageSize;
            }
            saleIndexPage = indexPage;
            btnSalePage.ButtonText = string.Format("页数： {0}/{1}", saleIndexPage, pageSize);
        }



        /// <summary>
        /// 生成二维码  
        /// </summary>
        /// <param name="CodeNumber">需要生成的编码</param>
        /// <param name="Size">生成图片中正方形的个数</param>  
        /// <returns>二维码图片</returns>
        private Bitmap QRCode(string CodeNumber, int Size)
        {
            // Both call sites pass 6 as Size, which becomes the encoder's scale.
            QRCodeEncoder qRCodeEncoder = new QRCodeEncoder();
            qRCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;//编码方式(注意：BYTE能支持中文，ALPHA_NUMERIC扫描出来的都是数字)
            qRCodeEncoder.QRCodeScale = Size;//大小(值越大生成的二维码图片像素越高)
            qRCodeEncoder.QRCodeVersion = 0;//版本(注意：设置为0主要是防止编码的字符串太长时发生错误)
            qRCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;//错误效验、错误更正(有7%、15%、25%、35%、4个不同的纠错等级)

            // Encode returns a new Bitmap on each call. RefreshQCcode then owns it and disposes it
            // when it is replaced by a later code.
            Bitmap image = qRCodeEncoder.Encode(CodeNumber);//生成二维码图片
            return image;
        }
    }
}
