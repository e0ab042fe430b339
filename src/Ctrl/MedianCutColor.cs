using System.Drawing;

namespace MyScreenCap.Ctrl
{
    /// <summary>
    /// 画像中の1色と、その色の画素数
    /// </summary>
    public class MedianCutColor
    {
        public Color Color { get; private set; }
        public int Count { get; private set; }

        public MedianCutColor(Color color, int count)
        {
            this.Color = color;
            this.Count = count;
        }
    }
}
