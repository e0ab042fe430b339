using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MyScreenCap.Tests
{
    public class FormMainTests
    {
        [Fact]
        public void StartsAsTheMainWindowWithTheDesignerDefaults()
        {
            using (var form = UI.NewFormMain())
            {
                Assert.Equal("MyScreenCap", form.Text);
                Assert.True(UI.Find<RadioButton>(form, "radFullScreen").Checked);
                Assert.True(UI.Find<CheckBox>(form, "checkClipboard").Checked);
                Assert.False(UI.Find<CheckBox>(form, "checkFile").Checked);
            }
        }

        [Fact]
        public void FullScreenGoesToTheClipboard()
        {
            using (var form = UI.NewFormMain())
            {
                Clipboard.Clear();
                UI.Find<Button>(form, "btnCapNow").PerformClick();
                UI.Pump(200);
                using (var image = UI.ClipboardImage())
                {
                    Assert.Equal(Screen.PrimaryScreen.Bounds.Size, image.Size);
                }
            }
        }
    }
}
