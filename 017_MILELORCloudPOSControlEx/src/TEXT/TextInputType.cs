namespace MILELOR.Cloud.POS.ControlEx.TEXT
{
    /// <summary>
    /// What a BWTextBoxEx accepts: anything (NotControl), text matching RegexPattern (Regex),
    /// or words.
    /// </summary>
    public enum TextInputType
    {
        NotControl,
        Regex,
        Words
    }
}
