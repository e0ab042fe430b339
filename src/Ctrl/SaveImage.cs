/*
 * A settings panel for saving images, covering format, JPEG quality, GIF color count and GIF
 * palette mode, with inputs enabled according to the chosen format. SaveImageToFile writes the
 * image to a timestamped file. It uses a GDI+ encoder for BMP, JPEG and PNG, and for GIF a
 * hand-built indexed bitmap whose palette comes from median cut or a gray ramp. The format and
 * color combo boxes are bound to DataTables whose integer Value column drives the getters and
 * SetEnabled, so the tables must be built before any of these is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace MyScreenCap.Ctrl
{
    /// <summary>
    /// 画像を保存する動的UIコントロール
    /// </summary>
    public partial class SaveImage : UserControl
    {
        /// <summary>
        /// 画像形式
        /// </summary>
        public enum SaveImageFormat
        {
            /// <summary>
            /// Bmp
            /// </summary>
            Bmp = 0,
            /// <summary>
            /// Jpg
            /// </summary>
            Jpg = 1,
            /// <summary>
            /// Gif
            /// </summary>
            Gif = 2,
            /// <summary>
            /// Png
            /// </summary>
            Png = 3
        }

        /// <summary>
        /// Indexed by the integer value of SaveImageFormat, so its order must follow the enum
        /// values 0 to 3.
        /// </summary>
        readonly String[] mimeType = { "image/bmp", "image/jpeg", "image/gif", "image/png" };
        /// <summary>
        /// Each row holds the format's integer value and the extension shown in cmbFormat. That
        /// display text is also appended to saved file names.
        /// </summary>
        readonly object[][] IMAGE_FORMAT = new object[][]{
                                                new object[]{(int)SaveImageFormat.Bmp, ".bmp"},
                                                new object[]{(int)SaveImageFormat.Jpg, ".jpg"},
                                                new object[]{(int)SaveImageFormat.Gif, ".gif"},
                                                new object[]{(int)SaveImageFormat.Png, ".png"},
                                            };
        /// <summary>
        /// 画像の色数
        /// </summary>
        public enum SaveImageColor
        {
            /// <summary>
            /// 2色
            /// </summary>
            Color2 = 2,
            /// <summary>
            /// 16色
            /// </summary>
            Color16 = 16,
            /// <summary>
            /// 256色
            /// </summary>
            Color256 = 256
        }

        /// <summary>
        /// 保存する画像の形式を取得、設定します
        /// </summary>
        public SaveImageFormat ImgFormat
        {
            get
            {
                // Reads the bound table's Value column, which InitializeCmbFormat fills.
                return (SaveImageFormat)int.Parse(this.cmbFormat.SelectedValue.ToString());
            }
            set
            {
                // Values outside the enum are ignored, and the selection stays unchanged.
                if (Enum.IsDefined(typeof(SaveImageFormat), value))
                {
                    this.cmbFormat.SelectedValue = (int)value;
                }
            }
        }

        /// <summary>
        /// 画像の品質を取得、設定します
        /// </summary>
        [DefaultValue(80)]
        public uint ImgQuality
        {
            get
            {
                return this.txtQuality.Value;
            }
            set
            {
                this.txtQuality.Value = value;
            }
        }

        /// <summary>
        /// 画像の色数を取得、設定します
        /// </summary>
        public SaveImageColor ImgColor
        {
            get
            {
                return (SaveImageColor)int.Parse(this.cmbColor.SelectedValue.ToString());
            }
            set
            {
                if (Enum.IsDefined(typeof(SaveImageColor), value))
                {
                    this.cmbColor.SelectedValue = (int)value;
                }
            }
        }

        /// <summary>
        /// Gif画像のパレットのモード
        /// </summary>
        public bool GifSaveMode
        {
            get
            {
                return this.checkMode.Checked;
            }
            // Only this setter relabels the check box. Setting Checked directly, as the
            // constructor does, leaves the designer's label in place.
            set
            {
                this.checkMode.Checked = value;

                if (value)
                {
                    this.checkMode.Text = "RGB";
                }
                else
                {
                    this.checkMode.Text = "GrayScale";
                }
            }
        }

        /// <summary>
        /// 要素の左端の座標と画像全体の幅を取得、設定します
        /// </summary>
        public int LeftPosition
        {
            get
            {
                return this.cmbFormat.Left;
            }
            // Lines up the three inputs at the given x, puts the mode check box 5 pixels right of
            // the color list, and sets the control's width to end 5 pixels past the check box.
            set
            {
                this.cmbFormat.Left = value;
                this.txtQuality.Left = value;
                this.cmbColor.Left = value;

                this.checkMode.Left = this.cmbColor.Right + 5;
                this.Width = this.checkMode.Right + 5;
            }
        }

        /// <summary>
        /// 画像を保存する動的UIコントロールのコンストラクタ
        /// </summary>
        public SaveImage()
        {
            InitializeComponent();

            this.InitializeCmbFormat();
            this.InitializeCmbColor();

            this.checkMode.Checked = true;

            // Called after InitializeCmbFormat because it reads cmbFormat's bound value. It sets
            // the enabled state for the starting selection.
            this.SetEnabled();
        }

        private void cmbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetEnabled();
        }

        /// <summary>
        /// 画像形式のコンボボックスを初期化
        /// </summary>
        private void  InitializeCmbFormat()
        {
            this.cmbFormat.Items.Clear();

            DataTable data = new DataTable();
            data.Columns.Add("Value", typeof(int));
            data.Columns.Add("Disp");

            foreach (object[] vals in this.IMAGE_FORMAT)
            {
                data.Rows.Add(vals);
            }

            this.cmbFormat.DataSource    = data;
            this.cmbFormat.ValueMember   = data.Columns[0].ColumnName;
            this.cmbFormat.DisplayMember = data.Columns[1].ColumnName;
            this.cmbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            // Subscribed only after binding; the constructor calls SetEnabled itself for the first
            // selection.
            this.cmbFormat.SelectedIndexChanged += new EventHandler(cmbFormat_SelectedIndexChanged);
        }

        /// <summary>
        /// 色数のコンボボックスを初期化
        /// </summary>
        private void InitializeCmbColor()
        {
            // The designer's fixed items are cleared and the list is rebuilt from SaveImageColor,
            // so only 2, 16 and 256 are offered.
            this.cmbColor.Items.Clear();

            DataTable data = new DataTable();
            data.Columns.Add("Value", typeof(int));
            data.Columns.Add("Disp");

            foreach (int v in Enum.GetValues(typeof(SaveImageColor)))
            {
                data.Rows.Add(new object[] { v, v });
            }

            this.cmbColor.DataSource    = data;
            this.cmbColor.ValueMember   = data.Columns[0].ColumnName;
            this.cmbColor.DisplayMember = data.Columns[1].ColumnName;
            this.cmbColor.DropDownStyle = ComboBoxStyle.DropDownList;

            // Index 2 is 256, the third enum value in value order.
            this.cmbColor.SelectedIndex = 2;
        }

        /// <summary>
        /// 画像を保存
        /// </summary>
        /// <param name="dirPath">保存先のパス</param>
        /// <param name="baseFileName">ファイル名（途中に日時が挿入されます）</param>
        /// <param name="img">画像</param>
        /// <returns>bool　保存できたかのどうか</returns>
        public bool SaveImageToFile(String dirPath, String baseFileName, Image img)
        {
            // Any exception on either path, from parsing the inputs to writing the file, is caught
            // below and reported as false.
            try
            {
                // The name is the base name, then a 17-digit timestamp (yyyyMMddHHmmssfff), then
                // the extension shown in cmbFormat. For example, base shot with .png gives shot
                // followed by the stamp and .png.
                string filePath = Path.Combine(dirPath, baseFileName + DateTime.Now.ToString("yyyyMMddHHmmssfff") + this.cmbFormat.Text);

                if (int.Parse(this.cmbFormat.SelectedValue.ToString()) == (int)SaveImageFormat.Gif)
                {// Gifなら独自の保存を使う
                    // The color count is parsed from the displayed text (2, 16 or 256), and the
                    // check box state chooses median-cut RGB or grayscale.
                    SaveGIFWithNewColorTable(img, filePath, uint.Parse(this.cmbColor.Text), this.checkMode.Checked);
                }
                else
                {
                    EncoderParameters encoderParam = new EncoderParameters(1);

                    // A quality parameter is passed to every non-GIF encoder. Its value is parsed
                    // from the text box's text rather than its Value property.
                    EncoderParameter encoderParamQuality = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, int.Parse(this.txtQuality.Text));
                    encoderParam.Param[0] = encoderParamQuality;

                    // The format's integer value indexes mimeType; for example, Png (3) selects
                    // image/png.
                    ImageCodecInfo imgEncoder = GetEncoderInfo(this.mimeType[int.Parse(this.cmbFormat.SelectedValue.ToString())]);

                    img.Save(filePath, imgEncoder, encoderParam);
                    encoderParam.Dispose();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// mimeタイプを文字列にしたもの取得してImageCodecInfoを取得
        /// </summary>
        /// <param name="mimeType"></param>
        /// <returns></returns>
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();

            foreach (ImageCodecInfo encoder in encoders)
            {
                if (encoder.MimeType == mimeType)
                {
                    return encoder;
                }
            }

            // Null when no installed encoder has that MIME type.
            return null;
        }

        /// <summary>
        /// 指定した色数のColorPaletteを返す
        /// </summary>
        /// <param name="nColors"></param>
        /// <returns></returns>
        protected ColorPalette GetColorPalette(uint nColors)
        {
            // Picks the smallest indexed format that holds nColors: 2 gives 1bpp (2 entries), 3 to
            // 16 gives 4bpp (16 entries), and more gives 8bpp (256 entries). A 1x1 bitmap of that
            // format supplies the palette.
            PixelFormat pixelFormat = PixelFormat.Format1bppIndexed;

            if (nColors > 2)
                pixelFormat = PixelFormat.Format4bppIndexed;

            if (nColors > 16)
                pixelFormat = PixelFormat.Format8bppIndexed;

            ColorPalette colorPalette;
            using(Bitmap btm = new Bitmap(1, 1, pixelFormat))
            {
                colorPalette = btm.Palette;
            }
            return colorPalette;
        }

        /// <summary>
        /// 色数を減らしたパレットを作って、Gif形式で保存する
        /// </summary>
        /// <param name="img">画像</param>
        /// <param name="filePath">保存先のファイルパス</param>
        /// <param name="nColors">色数(2, 16, 256)</param>
        /// <param name="mode">true=RGB(Median-Cut)、false=GrayScale</param>
        private void SaveGIFWithNewColorTable(Image img, string filePath, uint nColors, bool mode)
        {
            ColorPalette palette = GetColorPalette(nColors);
            int nEntries = palette.Entries.Length;
            // Derived from the palette size, so bits is 1, 4 or 8 per pixel, matching the palette
            // returned above.
            PixelFormat pixelFormat = nEntries > 16 ? PixelFormat.Format8bppIndexed
                                    : nEntries > 2 ? PixelFormat.Format4bppIndexed : PixelFormat.Format1bppIndexed;
            int bits = Image.GetPixelFormatSize(pixelFormat);

            // 色ごとの画素の座標、RGBならパレットもMedian-Cutで埋まる
            Dictionary<Color, List<Point>> colorTable = MedianCut.SetColorPalette(img, palette);
            // Median cut runs in both modes because its color table is needed to place the pixels.
            // In grayscale mode its palette entries are then overwritten.
            if (!mode)
            {
                // 黒から白まで等間隔のグレー
                for (int i = 0; i < nEntries; ++i)
                {
                    // Evenly spaced grays; with 16 entries the level runs 0, 17, 34, and so on up
                    // to 255.
                    int level = i * 255 / (nEntries - 1);
                    palette.Entries[i] = Color.FromArgb(level, level, level);
                }
            }

            // The buffer covers Stride bytes per row, including any row padding, and starts at
            // zero, so OR-ing each pixel's index into place is enough.
            using (Bitmap bmp = new Bitmap(img.Width, img.Height, pixelFormat))
            {
                BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, pixelFormat);
                byte[] pixels = new byte[bmpData.Stride * bmp.Height];

                foreach (KeyValuePair<Color, List<Point>> entry in colorTable)
                {
                    // RGBなら一番近いパレットの色、GrayScaleなら明るさに近いグレー
                    int index = mode ? GetNearestIndex(palette, entry.Key)
                                     : (int)Math.Round(entry.Key.GetBrightness() * (nEntries - 1));
                    // In grayscale mode, brightness is scaled to an index. For example, 0.5 with
                    // 16 entries gives 7.5, which Math.Round takes to 8.
                    foreach (Point p in entry.Value)
                    {
                        // 1画素がbitsビット、上位ビットから左の画素
                        int bitPos = p.X * bits;
                        // For 4 bits, X=2 gives bitPos 8, byte 1 and shift 4 (the high nibble),
                        // while X=3 gives bitPos 12, byte 1 and shift 0 (the low nibble). At 8
                        // bits the shift is always 0; at 1 bit, X=0 shifts by 7.
                        pixels[p.Y * bmpData.Stride + bitPos / 8] |= (byte)(index << (8 - bits - bitPos % 8));
                    }
                }

                // The whole buffer, padding included, is copied before UnlockBits writes the
                // pixels back to the bitmap.
                Marshal.Copy(pixels, 0, bmpData.Scan0, pixels.Length);
                bmp.UnlockBits(bmpData);

                // Assigned after the pixels, replacing the bitmap's default entries so the stored
                // indices refer to this palette.
                bmp.Palette = palette;
                bmp.Save(filePath, ImageFormat.Gif);
            }
        }

        /// <summary>
        /// パレットの中で一番近い色の番号を返す
        /// </summary>
        private static int GetNearestIndex(ColorPalette palette, Color color)
        {
            int nearest = 0;
            int minDistance = int.MaxValue;
            for (int i = 0; i < palette.Entries.Length; ++i)
            {
                Color c = palette.Entries[i];
                // Squared RGB distance, with alpha ignored. Among equally near entries the first
                // one wins, because only a strictly smaller distance replaces it.
                int distance = (c.R - color.R) * (c.R - color.R) + (c.G - color.G) * (c.G - color.G) + (c.B - color.B) * (c.B - color.B);
                if (distance < minDistance)
                {
                    nearest = i;
                    minDistance = distance;
                }
            }
            return nearest;
        }

        private void SetEnabled()
        {
            // Quality applies only to JPEG, and color count and mode only to GIF. BMP and PNG
            // disable all three.
            switch ((SaveImageFormat)int.Parse(this.cmbFormat.SelectedValue.ToString()))
            {
                case SaveImageFormat.Bmp:
                    this.txtQuality.Enabled = false;
                    this.cmbColor.Enabled   = false;
                    this.checkMode.Enabled  = false;

                    break;

                case SaveImageFormat.Jpg:
                    this.txtQuality.Enabled = true;
                    this.cmbColor.Enabled   = false;
                    this.checkMode.Enabled  = false;

                    break;

                case SaveImageFormat.Gif:
                    this.txtQuality.Enabled = false;
                    this.cmbColor.Enabled   = true;
                    this.checkMode.Enabled  = true;

                    break;

                case SaveImageFormat.Png:
                    this.txtQuality.Enabled = false;
                    this.cmbColor.Enabled   = false;
                    this.checkMode.Enabled  = false;

                    break;
            }
        }
    }
}
