// 036 (BLL) references the Tools program (031), so MILELOR.Tools.FrmBase, FrmColorCmPub and FrmDownData
// are visible here too; the screens of this part that import both MILELOR.Cloud.POS.Pub and
// MILELOR.Tools mean the Pub ones.
global using FrmBase = MILELOR.Cloud.POS.Pub.FrmBase;
global using FrmColorCmPub = MILELOR.Cloud.POS.Pub.FrmColorCmPub;
global using FrmDownData = MILELOR.Cloud.POS.Pub.FrmDownData;
