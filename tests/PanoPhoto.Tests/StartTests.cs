using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace PanoPhoto.Tests
{
    /// <summary>J1, J2: the main window starts and shows photos loaded with L.</summary>
    public class StartTests
    {
        [Fact]
        public void L_loads_a_photo_through_the_file_dialog_and_draws_it_where_the_camera_looks()
        {
            App.Reset();
            var fn = App.Image("red.png", 600, 400, Color.Red);
            App.Run(() => App.Answer(fn));
            App.Key(Keys.L);
            Assert.Equal(1, App.Run(() => App.F.photo.Count));
            var f = App.Draw();
            var c = f.At(f.W / 2, f.H / 2);
            Assert.True(c.R > 40 && c.G == 0 && c.B == 0, c.ToString()); // brightness 0.25 over the black sky
        }
    }
}
