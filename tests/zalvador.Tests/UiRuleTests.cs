using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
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
                Assert.Equal(new[] { "ID（メールアドレス）が入力されていません。\nパスワードが入力されていません。" }, dialogs.Messages);
            }
        }
    }
}
