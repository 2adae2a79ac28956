namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// As 019 FrmMainFood passes it to BizMenuCode.GetModelsNum: FindFunc is the number of menu
    /// codes its eight function buttons take.
    /// </summary>
    public enum MenuCodeType
    {
        FindFunc = 8
    }
}
