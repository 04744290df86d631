/*
 * Checks UI rules with dialogs captured instead of shown. Login validation must gather every
 * problem into one message. MessageDialogForm must map each MessageBoxButtons choice, with or
 * without the open-log button, onto three button slots, each with a text and a DialogResult.
 */
using System.Windows.Forms;
using Xunit;
using zalvador.Ui;
using zalvador.UiModel;
using zalvador.Util;

namespace zalvador.Tests
{
    public class UiRuleTests
    {
        [Fact]
        public void ValidateForm_ShowsAllMessagesInOneDialogAndRefuses()
        {
            var model = new LoginFormModel(new Control(), UserIdentity.Empty) { IdText = "not-a-mail", PasswordText = "" };
            using (var dialogs = new Dialogs())
            {
                Assert.False(model.Validate());
                // The ID and password messages arrive joined by a newline as a single recorded
                // dialog, so Validate shows one dialog rather than one per field.
                Assert.Equal(new[] { "ID（メールアドレス）が入力されていません。\nパスワードが入力されていません。" }, dialogs.Messages);
            }
        }

        [Theory]
        [InlineData(MessageBoxButtons.RetryCancel, true, "ログを開く", DialogResult.Ignore, "キャンセル", DialogResult.Cancel, "リトライ", DialogResult.Retry)]
        [InlineData(MessageBoxButtons.OK, true, "", DialogResult.None, "ログを開く", DialogResult.Cancel, "OK", DialogResult.OK)]
        [InlineData(MessageBoxButtons.YesNo, false, "", DialogResult.None, "いいえ", DialogResult.No, "はい", DialogResult.Yes)]
        [InlineData(MessageBoxButtons.YesNoCancel, true, "キャンセル", DialogResult.Cancel, "いいえ", DialogResult.No, "はい", DialogResult.Yes)]
        public void MessageDialogForm_ButtonsAndResults(MessageBoxButtons buttons, bool withLog,
            string text1, DialogResult result1, string text2, DialogResult result2, string text3, DialogResult result3)
        {
            using (var form = new MessageDialogForm())
            {
                // In these rows the main button always sits in the third slot. The open-log button
                // takes the nearest free slot to its left: it returns Cancel in slot two beside OK
                // and Ignore in slot one. With YesNoCancel all three slots are taken, so it is
                // left out. Unused slots have empty text and None.
                form.SetButtons(buttons, withLog);
                Assert.Equal((text1, result1), (form.Button1Text, form.Button1Result));
                Assert.Equal((text2, result2), (form.Button2Text, form.Button2Result));
                Assert.Equal((text3, result3), (form.Button3Text, form.Button3Result));
            }
        }
    }
}
