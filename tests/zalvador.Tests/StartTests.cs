using System.Threading.Tasks;
using Xunit;
using zalvador.UiModel;
using zalvador.Util;

namespace zalvador.Tests
{
    public class StartTests
    {
        [Fact]
        public async Task StartAsync_SetsTitleAndMenusFromTheRegistryUser()
        {
            await Stand.LoadAsync();
            new UserIdentity("saved@example.com", "abcd1234").SaveToRegistry();
            var model = new MainFormModel();
            await model.StartAsync();
            Assert.Equal(gv.GetWindowTitle(), model.Title);
            Assert.Equal("saved@example.com", model.LoginToolStripMenuItemText);
            Assert.True(model.AccntToolStripMenuItemVisible);

            UserIdentity.CleanRegistry();
            model = new MainFormModel();
            await model.StartAsync();
            Assert.Equal("ログイン", model.LoginToolStripMenuItemText);
            Assert.False(model.AccntToolStripMenuItemVisible);
        }

        [Fact]
        public void UserIdentity_RegistryRoundTripAndCleaning()
        {
            new UserIdentity("round@example.com", "pass1234").SaveToRegistry();
            var loaded = UserIdentity.LoadFromRegistry();
            Assert.Equal("round@example.com", loaded.Id);
            Assert.Equal("pass1234", loaded.Password);
            Assert.True(loaded.IsValid);

            UserIdentity.CleanRegistry();
            Assert.False(UserIdentity.LoadFromRegistry().IsValid);
        }

        [Fact]
        public void UserIdentity_ImportKeysReadsProductKeyPairs()
        {
            var user = new UserIdentity("keys@example.com", "pass1234");
            Assert.False(user.IsUsingLoginLicenseKeys);
            user.ImportKeys("P0001,AAAA-BBBB,P0003,CCCC,odd");
            Assert.True(user.IsUsingLoginLicenseKeys);
            Assert.Equal("AAAA-BBBB", user.GetLicenseKey("P0001"));
            Assert.Equal("CCCC", user.GetLicenseKey("P0003"));
            Assert.Equal("", user.GetLicenseKey("odd"));
        }
    }
}
