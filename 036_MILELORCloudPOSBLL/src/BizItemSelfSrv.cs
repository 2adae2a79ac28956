/*
 * Lays out items for self-service ordering as a fixed 4 by 4 grid of 220-pixel UserItemSelfSrv
 * tiles and fills each tile's picture in the background. BindItem fetches the items through
 * BizItemInfo, places one tile per grid point and forwards tile clicks through ItemChange. Each
 * picture resolves to a local file under the startup folder. When that file is missing, it is
 * downloaded from the POS service, checked against an MD5 sent with it and saved. The file is then
 * shrunk to a 160 by 160 thumbnail and set on the tile on the control's thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 自助点餐菜色业务逻辑
    /// </summary>
    public class BizItemSelfSrv
    {
        /// <summary>
        /// 图片读取
        /// </summary>
        DalItemInfo itemInfo = new DalItemInfo();

        /// <summary>
        /// 菜色、商品套餐修改
        /// </summary>
        public event Action<object, EventArgs> ItemChange;

        /// <summary>
        /// 菜色跟菜色套打的间隔
        /// </summary>
        int itemGap = 30;

        /// <summary>
        /// 菜色界面上菜色的基本宽度
        /// </summary>
        int iItemWeight = 220;

        /// <summary>
        /// 菜色界面上菜色的基本高度
        /// </summary>
        int iItemHeight = 220;

        /// <summary>
        /// 菜色组合业务逻辑
        /// </summary>
        DalItemDetail itemDetail = new DalItemDetail();

        /// <summary>
        /// 菜色信息中心集合
        /// </summary>
        BizItemInfo bizitemInfo = new BizItemInfo();

        /// <summary>
        /// 下一页
        /// </summary>
        public Action<object, EventArgs> NextPage;

        /// <summary>
        /// 前一页
        /// </summary>
        public Action<object, EventArgs> PrePage;

        /// <summary>
        /// 菜色、商品套餐修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoItemcsClick(object sender, EventArgs e)
        {
            if (ItemChange != null)
            {
                ItemChange(sender, e);
            }
        }

        /// <summary>
        /// 套餐菜色列表
        /// </summary>
        /// <param name="pnlTastecs">容器</param>
        /// <param name="param">菜色查询条件</param>
        public void BindItem(Panel pnlTastecs, bi_itemparam param)
        {
            int iRow = 0;
            int iCols = 0;
            int iIndex = 0;
            int iSum = 0;
            UserItemSelfSrv userItemFood = null;
            try
            {
                // This layout always uses a 4 by 4 grid, whatever the panel size.
                GetItemAddNum(pnlTastecs, out iRow, out iCols);
                List<bi_item> bi_items = null;
                iSum = iRow * iCols - 1;
                bi_items = GetModels(param);
                // iSum ends as the fetched count; no pager is added here.
                iSum = bi_items.Count;
                List<PointEx> points = GetCtrlPoint(iRow, iCols);
                // Disposing a child removes it from the panel, so the loop runs backwards; Clear
                // then empties anything that is left.
                for (int i = pnlTastecs.Controls.Count - 1; i >= 0; i--)
                    pnlTastecs.Controls[i].Dispose();
                pnlTastecs.Controls.Clear();
                foreach (bi_item item in bi_items)
                {
                    userItemFood = new UserItemSelfSrv(item, UserItemSelfSrv.ButtonType.Normal);
                    userItemFood.Click += new EventHandler(DoItemcsClick);
                    userItemFood.Size = new System.Drawing.Size(iItemWeight, iItemHeight);
                    // Only 16 grid points exist, so a 17th item makes the index throw; the catch
                    // logs it and the first 16 tiles stay.
                    userItemFood.Location = new System.Drawing.Point(points[iIndex].x, points[iIndex].y);
                    // Starts a background load and returns at once, so tiles appear before their
                    // pictures.
                    SetItemIamge(userItemFood, Utils.ToStringEx(item.item_id));
                    pnlTastecs.Controls.Add(userItemFood);
                    iIndex++;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
        }


        /// <summary>
        /// 获取菜色集合
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public List<bi_item> GetModels(bi_itemparam param)
        {
            return bizitemInfo.GetItemInfoList(param);
        }
        /// <summary>
        /// 设置菜色图片
        /// </summary>
        /// <param name="userItemSrv"></param>
        /// <param name="itemId"></param>
        void SetItemIamge(UserItemSelfSrv userItemSrv, string itemId)
        {
            // The task is started and never awaited; exceptions inside it are logged and do not
            // reach the caller.
            new System.Threading.Tasks.Task(() =>
            {
                try
                {
                    DoSetItemIamge(userItemSrv, itemId);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(BizItemInfo), ex);
                }
            }).Start();
        }
        /// <summary>
        /// 设置菜色图片
        /// </summary>
        /// <param name="userItemSrv"></param>
        /// <param name="itemId"></param>
        void DoSetItemIamge(UserItemSelfSrv userItemSrv, string itemId)
        {
            // A null path, from no picture record or a failed lookup, leaves the tile without an
            // image.
            PicPath picPath = GetLocalPicPath(itemId);
            if (picPath != null)
            {
                // Only the big picture file is checked and downloaded; the thumbnail is made from
                // it.
                if (!System.IO.File.Exists(picPath.bigPic))
                {
                    // If the download fails, the tile stays blank; a later bind tries again
                    // because the file still does not exist.
                    if (GetSerPic(picPath))
                    {
                        // The load runs on a pool thread, so the tile is changed through Invoke.
                        // The thumbnail is built inside that delegate, so decoding also happens on
                        // the control's thread.
                        if (userItemSrv.InvokeRequired)
                            userItemSrv.Invoke(new System.Threading.ThreadStart(() => { userItemSrv.BackImage = GetThumbnail(picPath.bigPic); userItemSrv.Update(); }));
                        else
                        {
                            userItemSrv.BackImage = GetThumbnail(picPath.bigPic);
                            userItemSrv.Update();
                        }
                    }
                }
                else
                {
                    if (userItemSrv.InvokeRequired)
                        userItemSrv.Invoke(new System.Threading.ThreadStart(() => { userItemSrv.BackImage = GetThumbnail(picPath.bigPic); userItemSrv.Update(); }));
                    else
                    {
                        userItemSrv.BackImage = GetThumbnail(picPath.bigPic);
                        userItemSrv.Update();
                    }
                }
            }
        }
        /// <summary>
        /// 给原始图片生成缩略图  
        /// </summary>
        /// <param name="path">图片路径</param>
        /// <param name="destHeight">缩略图的高度</param>
        /// <param name="destWidth">缩略图的宽度</param>
        /// <returns></returns>
        System.Drawing.Bitmap GetThumbnail(string path, int destHeight = 160, int destWidth = 160)
        {
            // new Bitmap(path) keeps the file open until the image is disposed, which happens
            // after it has been drawn.
            System.Drawing.Image img = new System.Drawing.Bitmap(path);  //根据图片路径，创建对应的Image对象  

            System.Drawing.Imaging.ImageFormat thisFormat = img.RawFormat;

            int newWidth = 0;   //新要生成的缩略图实际宽度  
            int newHeight = 0;  //新要生成的缩略图实际高度  
            int width = img.Width; //原始图片宽度  
            int height = img.Height; //原始图片高度  

            //根据原始图片的大小，对将要生成的缩略图的宽度和高度进行处理，防止缩略图失真  
            if (height > destHeight || width > destWidth)
            {
                // Scales the picture to fit the box while keeping its ratio, comparing the ratios
                // by cross-multiplying so the maths stays in integers. For example, 400 by 200
                // into 160 by 160 gives 64000 > 32000, so the result is 160 wide and 160 * 200 /
                // 400 = 80 high.
                if (width * destHeight > height * destWidth)
                {
                    newWidth = destWidth; //将按照原始图片的宽度与指定宽度的比例进行缩放  
                    newHeight = destWidth * height / width; //将按照原始图片的宽度与指定宽度的比例进行缩放  
                }
                else
                {
                    newHeight = destHeight; //将按照原始图片的高度与指定高度的比例进行缩放  
                    newWidth = width * destHeight / height; //将按照原始图片的高度与指定高度的比例进行缩放  
                }
            }
            else
            {
                //如果原始图片的高度与宽度均小于或等于缩略图，则不需处理  
                newWidth = width;
                // Images no larger than the box are drawn at their own size and not enlarged.
                newHeight = height;
            }

            //绘制一个与缩略图等大的画板，缩略图居中绘制  
            System.Drawing.Bitmap destImage = new System.Drawing.Bitmap(destWidth, destHeight); //根据指定的高度和宽度创建一个画板对象  

            System.Drawing.Graphics graphic = System.Drawing.Graphics.FromImage(destImage);  //为画板创建GDI+绘图面  

            //填充背景色  
            graphic.Clear(System.Drawing.Color.Transparent);  //清除画布，并以透明背景色填充  

            graphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // The picture is drawn centred on a transparent canvas of exactly the requested size,
            // so the 160 by 80 example lands at x 0, y 40.
            graphic.DrawImage(img, new System.Drawing.Rectangle((destWidth - newWidth) / 2, (destHeight - newHeight) / 2, newWidth, newHeight), 0, 0, img.Width, img.Height, System.Drawing.GraphicsUnit.Pixel);

            graphic.Dispose();
            System.Drawing.Imaging.EncoderParameters encoderParams = new System.Drawing.Imaging.EncoderParameters();
            long[] quality = new long[1];
            quality[0] = 100;

            System.Drawing.Imaging.EncoderParameter encoderParam = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality); //设置保存的质量为100%  
            encoderParams.Param[0] = encoderParam;

            img.Dispose();
            // The caller owns the returned bitmap.
            return destImage;
        }

        /// <summary>
        /// 根据商品ID获取图片
        /// </summary>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public PicPath GetLocalPicPath(string item_id)
        {
            PicPath picPath = null;
            string path = System.Windows.Forms.Application.StartupPath;
            try
            {
                string straccount = Utils.ToStringEx(SysPara.softid);
                // A null result returns null. An empty list makes the first-element index throw,
                // which is logged and also returns null. Only the first record is used.
                List<bi_picParam> picParame = itemInfo.GetItemPic(SysPara.softid, item_id);
                if (picParame != null)
                {
                    if (!string.IsNullOrEmpty(picParame[0].pic_path))
                    {
                        picPath = new PicPath();
                        // Only the file name of the stored path is kept. The big and small copies
                        // live under file, Images, the softid, then OtherPic_big or OtherPic_small
                        // below the startup folder.
                        string pathfilename = System.IO.Path.GetFileName(picParame[0].pic_path);
                        picPath.smallPic = System.IO.Path.Combine(new string[] { path, "file", "Images", straccount, "OtherPic_small", pathfilename });
                        picPath.bigPic = System.IO.Path.Combine(new string[] { path, "file", "Images", straccount, "OtherPic_big", pathfilename });
                        // pic_sort and item_id are kept for GetSerPic, which sends them to the
                        // server.
                        picPath.pic_sort = Utils.ToStringEx(picParame[0].pic_sort);
                        picPath.itemId = Utils.ToStringEx(picParame[0].item_id);
                    }
                    else
                    {
                        // An empty pic_path still yields a PicPath, with empty file names and no
                        // sort or item id.
                        picPath = new PicPath();
                        picPath.smallPic = "";
                        picPath.bigPic = "";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return picPath;
        }

        /// <summary>
        /// 从服务器取菜品图片
        /// </summary>
        public bool GetSerPic(PicPath objpic)
        {
            bool boolret = false;
            try
            {
                string softid = Utils.ToStringEx(SysPara.softid);
                string path = (string)System.Windows.Forms.Application.StartupPath;
                // The request body is the item id and picture sort as JSON, transformed by
                // IOEDString.Request with the first eight characters of SysPara.Key. The MD5 of
                // that text is passed along as a separate argument.
                string jsonstr = JsonHelp.ToString(new bi_picParam() { item_id = Utils.ToIntEx(objpic.itemId), pic_sort = Utils.ToIntEx(objpic.pic_sort) });
                string strrequest = IOEDString.Request(jsonstr, SysPara.Key.Substring(0, 8));
                string key = HashEncode.GetMD5(strrequest);
                Result RestServrResult = PosProxy.NetRequest(Condition.POS_DownPicData, strrequest, key, SysPara.Key);
                // Three checks must pass before anything is written: the request succeeded, the
                // server reported success, and sMd5 equals the MD5 of the returned bytes.
                if (RestServrResult.bResult)
                {
                    string Reponsestr = Utils.ToStringEx(RestServrResult.oResult);
                    DownDataReult downret = JsonHelp.ToObject<DownDataReult>(Reponsestr);
                    if (downret.boolReturn)
                    {
                        if (downret.sMd5 == HashEncode.GetMD5(downret.bData))
                        {
                            string filename = objpic.bigPic;
                            string dirstr = System.IO.Path.GetDirectoryName(filename);
                            if (!System.IO.Directory.Exists(dirstr))
                            {
                                // Creates the account's picture folder the first time it is
                                // needed.
                                System.IO.Directory.CreateDirectory(dirstr);
                            }
                            // Overwrites any existing file, and returns true only after the write.
                            System.IO.File.WriteAllBytes(filename, downret.bData);
                            boolret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and returns false, including a SysPara.Key shorter than
                // eight characters, which makes Substring throw.
                Log.WriteLog(typeof(BizItemInfo), ex);
            }

            return boolret;
        }

        /// <summary>
        /// 根据选择区确定构件大小
        /// </summary>
        /// <param name="pnlItemDetail"></param>
        /// <param name="iRow"></param>
        /// <param name="iCols"></param>
        void GetItemAddNum(Panel pnlItemDetail, out int iRow, out int iCols)
        {
            // The grid is fixed; the panel argument is not read.
            iRow = 4;
            iCols = 4;
        }

        /// <summary>
        /// 计算总页数
        /// </summary>
        /// <param name="sum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        int SumPage(int sum, int pageSize)
        {
            int iPage = 0;
            // This is ceiling division: 17 items at 16 per page give 2 pages. A pageSize of 0
            // throws.
            if (sum % pageSize == 0)
                iPage = sum / pageSize;
            else
                iPage = sum / pageSize + 1;
            return iPage;
        }
        /// <summary>
        /// 获取添加菜色的坐标点
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="cols">列</param>
        /// <returns></returns>
        List<PointEx> GetCtrlPoint(int row, int cols)
        {
            List<PointEx> points = new List<PointEx>();
            // Columns start 5 pixels in and sit edge to edge with no gap. Rows start at the
            // 30-pixel gap and are spaced by tile height plus gap. For example, column 2 is at x
            // 225 and row 2 at y 280.
            int iX = 5, iY = 0;
            PointEx point;
            for (int i = 1; i <= row; i++)
            {
                for (int j = 1; j <= cols; j++)
                {
                    point = new PointEx(iX, itemGap + iY, false);
                    iX = iX + iItemWeight;
                    points.Add(point);
                }
                iX = 5;
                iY = iY + iItemHeight + itemGap;
            }
            return points;
        }

    }
}
