// Stand-in for the Rongda (AURORA-S1/Y1) scale SDK wrapper: no scale is attached here, so the port
// does not open (0) and no reading is had.
namespace MILELOR.Food.POS.Device
{
    public class EBRongDa
    {
        public static int pcbox_InitAndOpenComm(int com) { return 0; }

        public static void pcbox_CloseComm() { }

        public static int pcbox_GetWeight(ref int netWeight, ref int tareWeight, ref int isStable, ref int atZero, ref int atTare) { return 0; }

        public bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            bstate = false;
            errMsg = "电子秤未连接";
            return false;
        }
    }
}
