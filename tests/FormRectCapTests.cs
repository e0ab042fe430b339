using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MyScreenCap.Tests
{
    public class FormRectCapTests
    {
        [Fact]
        public void ItsButtonCapturesTheScreenUnderItsInnerArea()
        {
            // A window whose every pixel differs from its neighbours
            var pattern = new Bitmap(500, 400);
            for (int x = 0; x < pattern.Width; ++x)
                for (int y = 0; y < pattern.Height; ++y)
                    pattern.SetPixel(x, y, Color.FromArgb(x % 256, y % 256, x / 256 * 100 + y / 256 * 50));
            using (var below = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Location = new Point(50, 50), Size = pattern.Size, BackgroundImage = pattern })
            using (var rectCap = new FormRectCap())
            {
                below.Show();
                UI.Pump(300);
                var screen = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                using (var g = Graphics.FromImage(screen))
                {
                    g.CopyFromScreen(Point.Empty, Point.Empty, screen.Size);
                }

                var area = Rectangle.Empty;
                UI.WhenOpen(f => f == rectCap, f =>
                {
                    f.Location = new Point(120, 100);
                    UI.Pump(200);
                    area = f.RectangleToScreen(f.ClientRectangle);
                    UI.Find<Button>(f, "btnCapture").PerformClick();
                });
                Assert.Equal(DialogResult.OK, rectCap.ShowDialog());

                Assert.Equal(area.Size, rectCap.BmpRect.Size);
                for (int x = 0; x < area.Width; ++x)
                    for (int y = 0; y < area.Height; ++y)
                        Assert.Equal(screen.GetPixel(area.X + x, area.Y + y), rectCap.BmpRect.GetPixel(x, y));
            }
        }

        [Fact]
        public void ClosedItGivesCancelAndFormMainOutputsNothing()
        {
            using (var form = UI.NewFormMain())
            {
                var dir = UI.ToFiles(form, 3);
                UI.Find<CheckBox>(form, "checkClipboard").Checked = true;
                UI.Find<RadioButton>(form, "radRectangle").Checked = true;
                Clipboard.Clear();
                FormRectCap rectCap = null;
                UI.WhenOpen(f => f is FormRectCap, f => { rectCap = (FormRectCap)f; f.Close(); });

                Assert.Null(UI.Capture(form));
                Assert.Equal(DialogResult.Cancel, rectCap.DialogResult);
                Assert.Null(rectCap.BmpRect);
                Assert.Empty(Directory.GetFiles(dir));
                Assert.Null(UI.ClipboardImage());
            }
        }
    }
}
