using System;
using System.Linq;
using System.Windows.Forms;
using RaltaLia.Instruments.RalneVan;
using Xunit;

namespace RalneVan.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void MainFormShowsTitleAndMenusFromResources()
        {
            var form = new RalneVanModuleForm(IntPtr.Zero);
            Assert.Equal("Four-Quadrant Dynamometer/Power Supply", form.Text);
            var menus = form.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text.Replace("&", "")).ToArray();
            Assert.Equal(new[] { "File", "View", "Tools", "Help" }, menus);
            Assert.NotNull(form.Icon);
        }
    }
}
