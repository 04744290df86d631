/*
 * Checks the add-on licence key form and the add-on information form against the served test data.
 * The tests cover key format validation, a refused registration that shows one dialog message, an
 * account's add-ons with their purchase and detail pages, and the questionnaire page lookup. Tests
 * that reach the services first call Stand.LoadAsync or get a registered user from
 * WebServiceTests.RegisterAsync. Dialog text is captured inside a Dialogs scope.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using zalvador.UiModel;
using zalvador.Util;

namespace zalvador.Tests
{
    public class DlcTests
    {
        /// <summary>
        /// Expected message for a key with characters outside the accepted set; two cases share it.
        /// </summary>
        private const string Wrong = "DLCキーが正しく入力されていません。";
        /// <summary>
        /// An identity that no account was registered for, so the information test gets the
        /// unregistered-account message.
        /// </summary>
        private static readonly UserIdentity User = new UserIdentity("dlc@example.com", "abcd1234");

        /// <summary>
        /// An empty key gets its own message and an empty string means valid. A zero, as in AB0C,
        /// is refused while AB12 passes. Lowercase letters with a hyphen are refused as well.
        /// </summary>
        [Theory]
        [InlineData("", "DLCキーが入力されていません。")]
        [InlineData("AB12", "")]
        [InlineData("AB0C", Wrong)]
        [InlineData("ab-12", Wrong)]
        public void ValidateLicense_TakesLettersAndDigitsWithoutLookalikes(string key, string expected)
        {
            Assert.Equal(expected, new DLCLicenseKeyFormModel(new Control(), User).ValidateLicense(key));
        }

        [Fact]
        public async Task Registration_ShowsThatTheServiceRefusedTheKey()
        {
            await Stand.LoadAsync();
            var model = new DLCLicenseKeyFormModel(new Control(), User);
            using (var dialogs = new Dialogs())
            {
                // Validate must accept the key before RegistrationAsync is called.
                // RegistrationAsync then returns false and shows exactly one message when the
                // service refuses the key.
                Assert.True(model.Validate("AB12CD"));
                Assert.False(await model.RegistrationAsync());
                Assert.Equal(new[] { "入力されたライセンスキーは無効です。内容をご確認ください。" }, dialogs.Messages);
            }
        }

        [Fact]
        public async Task DlcInformation_ListsTheAccountsAddOnsAndTheirPages()
        {
            var user = await WebServiceTests.RegisterAsync();
            var dir = Stand.NewDir();
            var games = await FileServerTests.LoadGamesAsync(dir);
            var installs = new InstallManager(dir);
            await installs.LoadManifestAsync(games, CancellationToken.None);
            var install = installs.CreateInstallation(games, games.GamesByCode["sample1"].Versions[0]);
            var model = new DlcInformationFormModel(new Control(), install, user);
            var changed = new System.Collections.Generic.List<string>();
            model.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            await model.StartAsync();
            // A fresh account sees both add-ons unpurchased, each row a name and state pair.
            // Filling the array raises PropertyChanged for DlcInfoAry.
            Assert.Equal(new[] { new[] { "追加シナリオ「春の章」", "未購入" }, new[] { "追加衣装セット", "未購入" } }, model.DlcInfoAry);
            Assert.Contains(nameof(model.DlcInfoAry), changed);
            // The page URLs are only filled by these calls; both carry P0001, the product code of
            // sample1.
            await model.GetPurchaseUrlAsync();
            await model.GetDetailUrlAsync();
            Assert.Contains("/pages/P0001/dlc_purchase", model.PurchaseUrl);
            Assert.Contains("/pages/P0001/product", model.DetailUrl);

            // Same installation with the unregistered identity: StartAsync shows one message and
            // leaves DlcInfoAry null.
            var stranger = new DlcInformationFormModel(new Control(), install, User);
            using (var dialogs = new Dialogs())
            {
                await stranger.StartAsync();
                Assert.Equal(new[] { "アカウントが登録されていません。" }, dialogs.Messages);
            }
            Assert.Null(stranger.DlcInfoAry);
        }

        [Fact]
        public async Task QuestionnaireUrl_IsGivenOnlyForProductsThatHaveOne()
        {
            await Stand.LoadAsync();
            // P0001 has a questionnaire page. P0002 gets an invalid result whose Html holds the
            // not-found message instead of a URL.
            var url = await ProtectServer.GetQuestionnairePageUrl("P0001", CancellationToken.None);
            Assert.True(url.IsValid);
            Assert.Contains("/pages/P0001/questionnaire", url.Html);
            var none = await ProtectServer.GetQuestionnairePageUrl("P0002", CancellationToken.None);
            Assert.Equal((false, "ページが見つかりません。"), (none.IsValid, none.Html));
        }
    }
}
