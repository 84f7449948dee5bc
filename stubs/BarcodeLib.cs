// Replacement for BarcodeLib, which is not served here: the members that
// PrintUsExcelPub.MakeBarCode_2 sets, with Encode drawing a real Code 128 through ZXing.Net.
using System.Drawing;
using System.Drawing.Imaging;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace BarcodeLib
{
    public enum TYPE
    {
        CODE128
    }

    public enum AlignmentPositions
    {
        CENTER
    }

    public enum LabelPositions
    {
        BOTTOMCENTER
    }

    public class Barcode
    {
        public Barcode()
        {
            BackColor = Color.White;
            ForeColor = Color.Black;
        }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        /// <summary>Draws the text under the bars in LabelFont when set.</summary>
        public bool IncludeLabel { get; set; }

        public AlignmentPositions Alignment { get; set; }

        public LabelPositions LabelPosition { get; set; }

        public ImageFormat ImageFormat { get; set; }

        public Font LabelFont { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        /// <summary>
        /// A Code 128 image of the data, Width by Height pixels, or wider when the bars need more.
        /// </summary>
        public Image Encode(TYPE type, string data)
        {
            BarcodeWriter writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Width = Width, Height = Height, Margin = 0, PureBarcode = !IncludeLabel },
                Renderer = new BitmapRenderer { Foreground = ForeColor, Background = BackColor, TextFont = LabelFont }
            };
            return writer.Write(data);
        }
    }
}
