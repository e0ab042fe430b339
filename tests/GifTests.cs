using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using MyScreenCap.Ctrl;
using Xunit;

namespace MyScreenCap.Tests
{
    public class GifTests
    {
        static readonly Color[] Stripes = { Color.FromArgb(200, 0, 0), Color.FromArgb(0, 0, 200), Color.FromArgb(255, 40, 40), Color.FromArgb(40, 40, 255) };

        /// <summary>Saves a picture of vertical stripes (two pixels wide each) through SaveImageToFile as GIF and reads it back.</summary>
        static Bitmap SaveAsGif(Color[] stripes, SaveImage.SaveImageColor colors, bool rgb)
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            using (var picture = new Bitmap(stripes.Length * 2, 3))
            using (var save = new SaveImage { ImgFormat = SaveImage.SaveImageFormat.Gif, ImgColor = colors, GifSaveMode = rgb })
            {
                for (int x = 0; x < picture.Width; ++x)
                    for (int y = 0; y < picture.Height; ++y)
                        picture.SetPixel(x, y, stripes[x / 2]);
                Assert.True(save.SaveImageToFile(dir, "MyScreenCap_", picture));
            }
            return new Bitmap(Directory.GetFiles(dir, "MyScreenCap_*.gif").Single());
        }

        static List<Color> Pixels(Bitmap gif)
            => Enumerable.Range(0, gif.Width).SelectMany(x => Enumerable.Range(0, gif.Height).Select(y => gif.GetPixel(x, y))).ToList();

        [Theory]
        [InlineData(SaveImage.SaveImageColor.Color2, 2)]
        [InlineData(SaveImage.SaveImageColor.Color16, 4)]
        [InlineData(SaveImage.SaveImageColor.Color256, 4)]
        public void AsManyColoursAsThePaletteHoldsStayExactlyWhereTheyWere(SaveImage.SaveImageColor colors, int stripes)
        {
            using (var gif = SaveAsGif(Stripes.Take(stripes).ToArray(), colors, true))
            {
                for (int x = 0; x < gif.Width; ++x)
                    Assert.Equal(Stripes[x / 2].ToArgb(), gif.GetPixel(x, 1).ToArgb());
            }
        }

        [Fact]
        public void TwoColoursMergeTheNearestColours()
        {
            using (var gif = SaveAsGif(Stripes, SaveImage.SaveImageColor.Color2, true))
            {
                Assert.Equal(2, Pixels(gif).Distinct().Count());
                // reds stay red, blues stay blue
                for (int x = 0; x < gif.Width; ++x)
                    Assert.Equal(Stripes[x / 2].R > Stripes[x / 2].B, gif.GetPixel(x, 1).R > gif.GetPixel(x, 1).B);
            }
        }

        [Fact]
        public void GrayScaleGivesGreysByBrightness()
        {
            var stripes = new[] { Color.Black, Color.White, Color.FromArgb(0, 0, 200), Color.FromArgb(100, 0, 0) };
            using (var gif = SaveAsGif(stripes, SaveImage.SaveImageColor.Color16, false))
            {
                Assert.All(Pixels(gif), c => Assert.True(c.R == c.G && c.G == c.B, c.ToString()));
                var levels = Enumerable.Range(0, 4).Select(i => gif.GetPixel(i * 2, 0).R).ToArray();
                // brightness 0, 1, 0.39, 0.2 on the 16 levels 0, 17, ... 255
                Assert.Equal(new[] { 0, 255, 102, 51 }, levels.Select(l => (int)l));
            }
        }

        [Fact]
        public void ABoxIsCutAlongItsLongestSideAndAveragesByPixelCount()
        {
            var colors = new[] { Color.FromArgb(0, 0, 0), Color.FromArgb(12, 200, 0), Color.FromArgb(20, 100, 32), Color.FromArgb(4, 52, 0) }
                .Select(c => new MedianCutColor(c, 1)).ToList();
            var box = new MedianCutBox(colors);
            Assert.Equal(200, box.MaxLength);
            Assert.Equal(Color.FromArgb(9, 88, 8), box.Color);

            box.CutBox(out MedianCutBox low, out MedianCutBox high);
            Assert.Equal(new[] { 0, 52 }, low.ColorList.Select(c => (int)c.Color.G).OrderBy(g => g));
            Assert.Equal(new[] { 100, 200 }, high.ColorList.Select(c => (int)c.Color.G).OrderBy(g => g));

            var weighted = new MedianCutBox(new List<MedianCutColor> { new MedianCutColor(Color.Black, 3), new MedianCutColor(Color.FromArgb(100, 40, 200), 1) });
            Assert.Equal(Color.FromArgb(25, 10, 50), weighted.Color);
        }
    }
}
