// 036 (BLL) references the Tools program (031), so MILELOR.Tools.FrmBase is visible here too; the
// screens of this part that import both MILELOR.Cloud.POS.Pub and MILELOR.Tools mean the Pub base form.
global using FrmBase = MILELOR.Cloud.POS.Pub.FrmBase;
