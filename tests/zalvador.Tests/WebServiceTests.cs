/*
 * Exercises ProtectServer and the web helpers against the service loaded through Stand: account
 * registration, product and licence checks, parsing of the service's plain-text replies, and
 * download of the information page with a fallback to a local error page when the configured
 * address does not answer. RegisterAsync is internal and static so other tests can use it to get a
 * fresh registered user.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using zalvador.Util;

namespace zalvador.Tests
{
    public class WebServiceTests
    {
        /// <summary>
        /// A short alias, so calls pass a token that never cancels.
        /// </summary>
        private static readonly CancellationToken None = CancellationToken.None;

        internal static async Task<UserIdentity> RegisterAsync()
        {
            await Stand.LoadAsync();
            var mail = Stand.NewMail();
            // The confirmation mail must be sent first, because registration needs the code that
            // Stand.MailCode gives for the same address.
            Assert.True((await ProtectServer.SendConfirmationMail(mail, None)).IsValid);
            var result = await ProtectServer.RequestAccountRegistration(mail, Stand.MailCode(mail), "abcd1234",
                "太郎", "山田", "タロウ", "ヤマダ", "19900101", ProtectServer.Gender.Male, "1000001", "東京都", true, None);
            // Passing the result as the message puts the server's reply in the failure output.
            Assert.True(result.IsValid, result.ToString());
            return new UserIdentity(mail, "abcd1234");
        }

        [Fact]
        public async Task VerifyProductFree_AnswersPerProductAndLicencesAreRefused()
        {
            await Stand.LoadAsync();
            Assert.True((await ProtectServer.VerifyProductFree("P0001", None)).IsValid);
            Assert.False((await ProtectServer.VerifyProductFree("P0003", None)).IsValid);
            Assert.Equal(3, (await ProtectServer.VerifyLicense("P0003", "ABCD-EFGH", "a@example.com", None)).ResponseCode);
        }

        [Theory]
        [InlineData("0", 0, true, "")]
        [InlineData("-2 P0001,KEY", -2, true, "P0001,KEY")]
        [InlineData("3 bad key", 3, false, "bad key")]
        [InlineData("<html>error</html>", int.MaxValue, false, "<html>error</html>")]
        public void PhpResult_ParseReadsTheLeadingCode(string body, int code, bool valid, string html)
        {
            var result = new PhpResult();
            // Parse takes the leading integer as ResponseCode and keeps the text after it as Html.
            // For example, "-2 P0001,KEY" gives -2, valid, "P0001,KEY". In these rows 0 and -2 are
            // valid and 3 is not. A body with no leading number gives int.MaxValue, is not valid,
            // and keeps the whole body as Html.
            result.Parse(body);
            Assert.Equal((code, valid, html), (result.ResponseCode, result.IsValid, result.Html));
        }

        [Fact]
        public void PhpResult_ValidatorAcceptsAPositiveCode()
        {
            var result = new PhpResult();
            // The validator decides validity from the parsed result, and here it accepts code 1.
            result.Parse("1 done", r => r.ResponseCode == 1);
            Assert.True(result.IsValid);
        }

        [Fact]
        public async Task UpdateInformation_TakesTheInfoPageAndFallsBackToTheErrorPage()
        {
            await Stand.LoadAsync();
            // A uniquely named temp folder keeps separate runs from sharing downloaded files.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "info" + Guid.NewGuid().ToString("N")));
            var info = new UpdateInformation(dir);
            await info.UpdateInformationAsync();
            Assert.True(File.Exists(Path.Combine(dir.FullName, "active_information.txt")));
            Assert.True(File.Exists(Path.Combine(dir.FullName, "error", "error_information.html")));
            // The info page address is the connect URL joined with the page's path through
            // m.NetCombine.
            Assert.Equal(m.NetCombine(GlobalValues.ZalvadorConnectUrl, "data/customer/information/info.html"), info.GetInfoUri().AbsoluteUri);

            // the service is down: the local error page is shown
            File.WriteAllText("rz.ini", "http://127.0.0.1:9/");
            // Global values are reloaded right after rz.ini is written so that the unreachable
            // address takes effect for the next update.
            try
            {
                await GlobalValues.LoadGlobalValues();
                var down = new UpdateInformation(dir);
                await down.UpdateInformationAsync();
                // With nothing answering, GetInfoUri points at the local error page that the
                // first, successful update left in the same folder.
                Assert.Equal(Path.Combine(dir.FullName, "error", "error_information.html"), down.GetInfoUri().LocalPath);
            }
            finally
            {
                // Loading through Stand again puts back the normal settings for later tests.
                await Stand.LoadAsync();
            }
        }
    }
}
