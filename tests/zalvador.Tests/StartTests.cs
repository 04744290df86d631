using System.Threading.Tasks;
using Xunit;
using zalvador.UiModel;
using zalvador.Util;

namespace zalvador.Tests
{
    public class StartTests
    {
        [Fact]
        public async Task StartAsync_SetsTitleAndLoginMenuFromRegistryUser()
        {
            await gv.LoadGlobalValues();
            UserIdentity.CleanRegistry();
            var model = new MainFormModel();
            await model.StartAsync();
            Assert.Equal(gv.GetWindowTitle(), model.Title);
            Assert.Equal("ログイン", model.LoginToolStripMenuItemText);
            Assert.False(model.AccntToolStripMenuItemVisible);
        }
    }
}
