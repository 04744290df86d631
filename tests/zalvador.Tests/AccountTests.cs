/*
 * Tests the account view models end to end against the web service that Stand loads, and each test
 * registers its own user where it needs one. Dialogs captures the shown messages in order, so
 * tests check both the outcome and the exact text. The theories check the registration and edit
 * field rules directly, where an empty expected string means the input passes. xUnit builds a new
 * class instance per test, so Dispose clears the registry after each one.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using zalvador.Ui;
using zalvador.UiModel;
using zalvador.Util;

namespace zalvador.Tests
{
    public class AccountTests : IDisposable
    {
        /// <summary>
        /// Messages shared by several theory cases below.
        /// </summary>
        private const string Pw = "パスワードが正しく入力されていません。", Dob = "生年月日が正しく入力されていません。",
            Zip = "郵便番号が正しく入力されていません。", NoId = "ID（メールアドレス）が入力されていません。",
            BadCode = "認証コードが正しく入力されていません。";

        // signing in saves the user to the registry
        public void Dispose() => UserIdentity.CleanRegistry();

        /// <summary>
        /// Signs in through ProtectServer directly, so it checks the service's state without any
        /// model.
        /// </summary>
        private static async Task<bool> LoginAsync(string id, string password) =>
            (await ProtectServer.VerifyLogin(id, password, CancellationToken.None)).IsValid;

        [Fact]
        public async Task Login_SucceedsWithThePasswordAndShowsTheServiceMessageOtherwise()
        {
            var user = await WebServiceTests.RegisterAsync();
            // A fresh, empty identity goes in, and after login the model's User must hold a valid
            // one.
            var model = new LoginFormModel(new Control(), UserIdentity.Empty) { IdText = user.Id, PasswordText = user.Password };
            Assert.True(await model.LoginAsync());
            Assert.True(model.User.IsValid);

            // The same model retries with a wrong password, and the service's refusal is the only
            // dialog shown.
            model.PasswordText = "wrong999";
            using (var dialogs = new Dialogs())
            {
                Assert.False(await model.LoginAsync());
                Assert.Equal(new[] { "パスワードが正しくありません。" }, dialogs.Messages);
            }
        }

        [Fact]
        public async Task Registration_NeedsTheMailedCodeThenTheAccountSignsIn()
        {
            await Stand.LoadAsync();
            var model = new AccountRegistrationFormModel(new Control())
            {
                EmailText = "", MailCodeText = "1234", Password1Text = "abcd1234", Password2Text = "abcd1234",
            };
            // SendMailCode shows its answer through the hooks that MainForm sets
            m.ErrorDialog = (w, e, b) => MessageDialogForm.ShowDialog(w, e, b);
            m.MessageDialog = (w, s, b) => MessageDialogForm.ShowDialog(w, s, b);
            try
            {
                // The three dialogs come from the refused send, the early registration and the
                // successful send, in that order.
                using (var dialogs = new Dialogs())
                {
                    await model.SendMailCode(); // no address: the service refuses it
                    model.EmailText = Stand.NewMail();
                    Assert.False(await model.RegistrationAsync()); // no code was sent yet
                    await model.SendMailCode();
                    // The code mailed to the new address is read back from Stand.
                    model.MailCodeText = Stand.MailCode(model.EmailText);
                    Assert.True(await model.RegistrationAsync());
                    Assert.Equal(new[] { "[8] メールアドレスが正しくありません。", "認証コードが正しくありません。", "認証コードを送信しました。メールをご確認ください。" }, dialogs.Messages);
                }
            }
            finally
            {
                // The hooks are reset even when an assertion fails, so later tests do not show
                // dialogs through them.
                m.ErrorDialog = null;
                m.MessageDialog = null;
            }
            Assert.DoesNotContain("MAILCODE  ", File.ReadAllText(Path.Combine(Stand.Run, "web.log")));
            // The new account signs in with the password chosen at registration.
            Assert.True(await LoginAsync(model.EmailText, "abcd1234"));
        }

        [Fact]
        public async Task PasswordReset_SetsTheNewPasswordWithTheMailedCode()
        {
            var user = await WebServiceTests.RegisterAsync();
            var model = new PasswordResetModel(new Control(), UserIdentity.Empty) { EmailText = user.Id };
            using (new Dialogs())
            {
                // Submit mails a code to the account's address.
                Assert.True(await model.SubmitAsync());
                model.AuthCodeText = Stand.MailCode(user.Id);
                // Both fields take the same value so the confirmation matches.
                model.NewPasswordText = model.ConfirmationText = "reset567";
                Assert.True(await model.SetAsync());
            }
            Assert.True(await LoginAsync(user.Id, "reset567"));
        }

        [Fact]
        public async Task ChangePassword_ChangesItOnlyWithTheCurrentPassword()
        {
            var user = await WebServiceTests.RegisterAsync();
            var model = new ChangePasswordFormModel(new Control(), user);
            await model.StartAsync();
            model.OldPasswordText = user.Password;
            model.NewPasswordText = model.ConfirmationText = "change56";
            using (var dialogs = new Dialogs())
            {
                Assert.True(await model.ChangeAsync());
                Assert.False(await model.ChangeAsync()); // the old password is now wrong
                Assert.Equal(new[] { "パスワードを変更しました。", "現在のパスワードが正しくありません。" }, dialogs.Messages);
            }
            // The service now accepts the new password.
            Assert.True(await LoginAsync(user.Id, "change56"));
        }

        [Fact]
        public async Task AccountEdit_LoadsTheProfileAndStoresTheChanges()
        {
            var user = await WebServiceTests.RegisterAsync();
            var model = new AccountEditFormModel(new Control(), user);
            await model.StartAsync();
            // StartAsync fills the fields from the service with the profile as registered.
            Assert.Equal(("山田", "タロウ", "19900101", true, true),
                (model.LastNameText, model.FirstNameKanaText, model.DobText, model.GenderMaleChecked, model.MailYesChecked));
            model.LastNameText = "佐藤";
            // The address holds a comma while the profile reply is comma-separated, so the round
            // trip checks that the address comes back whole.
            model.AddressText = "東京都千代田区1-1, 101号";
            // Gender 1 and mail magazine 0 are checked below as female and no.
            model.SetGender(1);
            model.SetMailMagazine(0);
            using (new Dialogs())
            {
                Assert.True(await model.UpdateAsync());
            }

            // A second model reloads from the service, so the assertions read stored values rather
            // than the edited model.
            var again = new AccountEditFormModel(new Control(), user);
            await again.StartAsync();
            Assert.Equal(("佐藤", "タロウ", "東京都千代田区1-1, 101号", true, true),
                (again.LastNameText, again.FirstNameKanaText, again.AddressText, again.GenderFemaleChecked, again.MailNoChecked));
        }

        [Fact]
        public async Task UpdateUser_SavesTheUserAndLogoutForgetsIt()
        {
            await Stand.LoadAsync();
            var model = new MainFormModel();
            await model.StartAsync();
            // UpdateUser stores the identity in the registry and shows its Id in the login menu
            // text.
            model.UpdateUser(new UserIdentity("out@example.com", "abcd1234"));
            Assert.True(UserIdentity.LoadFromRegistry().IsValid);
            Assert.Equal("out@example.com", model.LoginToolStripMenuItemText);

            // Logout removes the saved identity and restores the menu's sign-in text.
            model.Logout();
            Assert.False(UserIdentity.LoadFromRegistry().IsValid);
            Assert.Equal("ログイン", model.LoginToolStripMenuItemText);
        }

        [Theory]
        [InlineData("a@example.com", "")]
        [InlineData("", NoId)]
        [InlineData("a@example", "ID（メールアドレス）が正しく入力されていません。")]
        public void ValidateEmail_NeedsAnAddressWithADomain(string mail, string expected)
        {
            // An empty address gives the no-ID message, and a domain without a dot is refused.
            Assert.Equal(expected, new AccountRegistrationFormModel(new Control()) { EmailText = mail }.ValidateEmail());
        }

        [Theory]
        [InlineData("0123", "")]
        [InlineData("", "認証コードが入力されていません。")]
        [InlineData("123", BadCode)]
        [InlineData("12a4", BadCode)]
        public void ValidateMailCode_TakesFourDigits(string code, string expected)
        {
            // Exactly four digits are needed: a leading zero is kept, while three digits or a
            // letter fail.
            Assert.Equal(expected, new AccountRegistrationFormModel(new Control()) { MailCodeText = code }.ValidateMailCode());
        }

        [Theory]
        [InlineData("abcd1234", "abcd1234", "", "")]
        [InlineData("", "", "パスワードが入力されていません。", "パスワード再入力が入力されていません。")]
        [InlineData("abcd-1234", "abcd-1234", Pw, Pw)]
        [InlineData("abc1234", "abc1234", Pw, Pw)]
        [InlineData("abcd1234", "abcd1235", "", "パスワードが一致しません。")]
        public void ValidatePassword_AlphanumericOfEightAndRepeated(string p1, string p2, string m1, string m2)
        {
            // Eight alphanumeric characters are needed, so a hyphen or only seven characters fail
            // both fields, and a mismatch fails only the second.
            var model = new AccountRegistrationFormModel(new Control()) { Password1Text = p1, Password2Text = p2 };
            Assert.Equal((m1, m2), (model.ValidatePassword1(), model.ValidatePassword2()));
        }

        [Theory]
        [InlineData("ヤマダ", "")]
        [InlineData("", "")]
        [InlineData("やまだ", "フリガナが正しく入力されていません。")]
        public void ValidateLastNameKana_TakesKatakanaOnly(string kana, string expected)
        {
            // Kana is optional: katakana passes and hiragana fails.
            Assert.Equal(expected, new AccountRegistrationFormModel(new Control()) { LastNameKanaText = kana }.ValidateLastNameKana());
        }

        [Theory]
        [InlineData("", "")]
        [InlineData("19000000", "")]
        [InlineData("18991231", Dob)]
        [InlineData("1990011", Dob)]
        [InlineData("YYYY0101", Dob)]
        public void ValidateDob_TakesEightDigitsFrom1900BeforeThisYear(string dob, string expected)
        {
            // The current year fills YYYY, so that case fails in any year. 19000000 passes, so
            // month and day are not checked as a date, while 18991231 fails for being before 1900.
            dob = dob.Replace("YYYY", DateTime.Now.Year.ToString());
            Assert.Equal(expected, new AccountRegistrationFormModel(new Control()) { DobText = dob }.ValidateDob());
            // The registration and edit models apply the same rule.
            Assert.Equal(expected, new AccountEditFormModel(new Control(), UserIdentity.Empty) { DobText = dob }.ValidateDob());
        }

        [Theory]
        [InlineData("", "")]
        [InlineData("9999999", "")]
        [InlineData("10000000", Zip)]
        [InlineData("100-0001", Zip)]
        public void ValidatePostalCode_TakesSevenDigitsWithoutHyphen(string zip, string expected)
        {
            // Optional: seven digits pass, while eight digits or a hyphen fail, and both models
            // agree.
            Assert.Equal(expected, new AccountRegistrationFormModel(new Control()) { PostalCodeText = zip }.ValidatePostalCode());
            Assert.Equal(expected, new AccountEditFormModel(new Control(), UserIdentity.Empty) { PostalCodeText = zip }.ValidatePostalCode());
        }
    }
}
