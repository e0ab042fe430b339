using System;
using System.Collections.Generic;
using System.Drawing;

namespace MyScreenCap.Ctrl
{
    /// <summary>
    /// Median-Cutで分割する、色の集まり(RGB空間の箱)
    /// </summary>
    public class MedianCutBox
    {
        // 色の成分(R, G, B)を取り出す関数
        private static readonly Func<Color, int>[] CHANNELS = { c => c.R, c => c.G, c => c.B };

        // 一番長い辺の成分のCHANNELS内の番号
        private readonly int longestChannel;

        public List<MedianCutColor> ColorList { get; private set; }

        /// <summary>
        /// 箱の一番長い辺の長さ(R, G, Bの範囲のうち最大のもの)
        /// </summary>
        public int MaxLength { get; private set; }

        /// <summary>
        /// 箱の色、画素数で重み付けした平均
        /// </summary>
        public Color Color
        {
            get
            {
                long total = 0;
                long[] sums = new long[CHANNELS.Length];
                foreach (MedianCutColor c in this.ColorList)
                {
                    total += c.Count;
                    for (int i = 0; i < CHANNELS.Length; ++i)
                    {
                        sums[i] += (long)CHANNELS[i](c.Color) * c.Count;
                    }
                }
                // 四捨五入
                return Color.FromArgb((int)((sums[0] + total / 2) / total),
                                      (int)((sums[1] + total / 2) / total),
                                      (int)((sums[2] + total / 2) / total));
            }
        }

        public MedianCutBox(List<MedianCutColor> colorList)
        {
            this.ColorList = colorList;

            for (int i = 0; i < CHANNELS.Length; ++i)
            {
                int min = 255, max = 0;
                foreach (MedianCutColor c in colorList)
                {
                    min = Math.Min(min, CHANNELS[i](c.Color));
                    max = Math.Max(max, CHANNELS[i](c.Color));
                }
                if (max - min > this.MaxLength)
                {
                    this.MaxLength = max - min;
                    this.longestChannel = i;
                }
            }
        }

        /// <summary>
        /// 一番長い辺に沿って色を並べ、画素数の中央で2つに分ける
        /// 2色以上あれば、どちらの箱も1色以上になる
        /// </summary>
        public void CutBox(out MedianCutBox box0, out MedianCutBox box1)
        {
            Func<Color, int> channel = CHANNELS[this.longestChannel];
            List<MedianCutColor> sorted = new List<MedianCutColor>(this.ColorList);
            sorted.Sort((a, b) => channel(a.Color).CompareTo(channel(b.Color)));

            long total = 0;
            foreach (MedianCutColor c in sorted)
            {
                total += c.Count;
            }

            // 中央の画素を含む色までを前半にする(最後の色は必ず後半に残す)
            int cut = 1;
            long count = sorted[0].Count;
            while (cut < sorted.Count - 1 && count * 2 < total)
            {
                count += sorted[cut].Count;
                ++cut;
            }

            box0 = new MedianCutBox(sorted.GetRange(0, cut));
            box1 = new MedianCutBox(sorted.GetRange(cut, sorted.Count - cut));
        }
    }
}
