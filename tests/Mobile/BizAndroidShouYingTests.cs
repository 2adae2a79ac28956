using System.Collections.Generic;
using MILELOR.Mobile.BLL.V6YY;
using MILELOR.Mobile.Model;
using Xunit;

namespace BackEnd.Tests.Mobile
{
    /// <summary>
    /// 006's 前台销售会员上传 (QianTaiVipSaleAdd) in the V6YY edition. A "jrf" upload that carries no member
    /// object must be answered, not abort on the missing member. With no member and no payment lines there is
    /// nothing to write, so no database is reached.
    /// </summary>
    public class BizAndroidShouYingTests
    {
        [Fact]
        public void QianTaiVipSaleAdd_AnswersAJrfUploadWithoutMember()
        {
            List<QianTaiSaleParam> models = new List<QianTaiSaleParam>()
            {
                new QianTaiSaleParam() { company = "jrf", softid = -7, pay = new List<pos_t_payflowParam>() }
            };

            Assert.Null(Record.Exception(() => new BizAndroidShouYing().QianTaiVipSaleAdd(models)));
        }
    }
}
