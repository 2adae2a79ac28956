using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Printer;
using Xunit;

namespace BackEnd.Tests.FoodPrinter
{
    /// <summary>
    /// The kitchen-section screen (022 FrmProjectSet) saves each ticked slip as "type|style", and on
    /// loading a section reads each stored type back as a PrintType to tick the same box and pick the
    /// same style. No local server answers, so the section list stays empty.
    /// </summary>
    public class SectionPlanTests
    {
        [Fact]
        public void TickedSlipIsSavedUnderTheTypeTheLoadReadsBack()
        {
            using (FrmProjectSet frm = new FrmProjectSet())
            {
                frm.CreateControl();
                Func<string, object> field = n => typeof(FrmProjectSet).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                ComboBox styles = (ComboBox)field("cmbTotalStyle");
                styles.BindingContext = new BindingContext();
                styles.DataSource = new List<bi_printinfoParam> { new bi_printinfoParam { print_no = "P1", print_name = "总单格式" } };
                styles.ValueMember = "print_no";
                styles.DisplayMember = "print_name";
                ((CheckBox)field("cbxTotalPrint")).Checked = true;

                string saved = (string)typeof(FrmProjectSet).GetMethod("GetSheetTypes", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, null);

                Assert.Equal(((int)PrintType.Bill) + "|P1", saved);
            }
        }
    }
}
