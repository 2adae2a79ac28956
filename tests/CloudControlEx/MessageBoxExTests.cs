using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS;
using Xunit;

namespace BackEnd.Tests.CloudControlEx
{
    /// <summary>
    /// MessageBoxEx's prompts tied to a form log any failure to build the dialog and answer No,
    /// so a prompt that can't be shown reads as a refusal.
    /// </summary>
    public class MessageBoxExTests
    {
        public static TheoryData<string, Func<DialogResult>> FailedPrompts => new TheoryData<string, Func<DialogResult>>
        {
            { "buttons", () => MessageBoxEx.Show(null, "确认?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) },
            { "cancel", () => MessageBoxEx.Show((Form)null, "撤单?", true) },
            { "transfer", () => MessageBoxEx.Show2(null, "转移?", true) },
        };

        [Theory]
        [MemberData(nameof(FailedPrompts))]
        public void PromptWithoutForm_AnswersNo(string kind, Func<DialogResult> prompt)
        {
            Assert.Equal(DialogResult.No, prompt());
        }
    }
}
