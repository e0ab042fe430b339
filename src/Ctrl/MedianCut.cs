/*
 * Reduces an image's colors to a given palette size by median cut. SetColorPalette collects each
 * distinct ARGB color with the coordinates of its pixels and wraps the colors and their counts in
 * one MedianCutBox. It then repeatedly splits the box with the most colors, which BringToLast
 * keeps at the end of the list. The resulting box colors are written into the caller's palette,
 * and the color table is returned so the caller can place each pixel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;

namespace MyScreenCap.Ctrl
{
    /// <summary>
    /// Median-CutによるColorPalette作成処理のクラス
    /// </summary>
    public static class MedianCut
    {
        public static Dictionary<Color, List<Point>> SetColorPalette(Image image, ColorPalette palette)
        {
            // Redrawing into a 32bpp ARGB bitmap gives GetPixel one uniform format, whatever the
            // source format.
            Bitmap       bmp = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            Graphics     g   = Graphics.FromImage(bmp);
            g.PageUnit = GraphicsUnit.Pixel;
            g.DrawImage(image, 0, 0, image.Width, image.Height);
            g.Dispose();

            Dictionary<Color, List<Point>> dicColorTable = new Dictionary<Color, List<Point>>();

            // 1st - Loop through the image pixels to categorize colors
            for (int i = 0; i < bmp.Width; ++i)
            {
                for (int j = 0; j < bmp.Height; ++j)
                {
                    Color clr = bmp.GetPixel(i, j);
                    if (dicColorTable.ContainsKey(clr))
                    {
                        // ColorTable内にそのカラーがある場合は座標をListに加える
                        dicColorTable[clr].Add(new Point(i, j));
                    }
                    else
                    {
                        // ColorTable内にそのカラーがない場合は新たにListを作る。
                        dicColorTable.Add(clr, new List<Point>(){new Point(i, j)});
                    }
                }
            }
            bmp.Dispose();

            // 2nd - Finally set the quantized colors to the Image Palette
            List<MedianCutColor> medianCutColors = new List<MedianCutColor>();
            foreach (var entry in dicColorTable)
            {
                medianCutColors.Add(new MedianCutColor(entry.Key, entry.Value.Count));
            }

            List<MedianCutBox> medianCutBoxList = new List<MedianCutBox>();
            medianCutBoxList.Add(new MedianCutBox(medianCutColors));

            // At step i the list holds i+1 boxes, so index i is always the last one, which is the
            // box BringToLast chose. A 16-entry palette allows at most 15 cuts and 16 boxes.
            for (int i = 0; i < palette.Entries.Length - 1; ++i)
            {
                // The last box has the most colors, so if it has one color or fewer, no box can be
                // split further.
                if (medianCutBoxList[i].ColorList.Count <= 1)
                {// 分割の必要がない場合
                    break;
                }

                MedianCutBox box0, box1;
                medianCutBoxList[i].CutBox(out box0, out box1);
                medianCutBoxList[i] = box0;
                medianCutBoxList.Add(box1);

                BringToLast(medianCutBoxList);

            }

            for(int i = 0; i < medianCutBoxList.Count; ++i)
            {
                // Entries past the number of boxes keep the values the palette already had.
                palette.Entries[i] = medianCutBoxList[i].Color;
            }

            return dicColorTable;
        }
        private static void BringToLast(List<MedianCutBox> medianCutBoxList)
        {
            int maxColorCnt = 0;
            int compColorCnt;
            int maxColorCntIndex = 0; 

            for (int i = 0; i < medianCutBoxList.Count; ++i)
            {
                compColorCnt = medianCutBoxList[i].ColorList.Count;
                // The box with the most colors wins. On a tie, a later box replaces the current
                // choice only when its MaxLength is strictly larger.
                if (maxColorCnt < compColorCnt || maxColorCnt == compColorCnt && medianCutBoxList[maxColorCntIndex].MaxLength < medianCutBoxList[i].MaxLength)
                {
                    maxColorCntIndex = i;
                    maxColorCnt      = compColorCnt;
                }
            }

            if (medianCutBoxList.Count - 1 != maxColorCntIndex)
            {
                var tmp = medianCutBoxList[medianCutBoxList.Count - 1];
                medianCutBoxList[medianCutBoxList.Count - 1] = medianCutBoxList[maxColorCntIndex];
                medianCutBoxList[maxColorCntIndex]             = tmp;
            }
        }
    }
}
