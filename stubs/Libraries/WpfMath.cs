// Stand-in for WpfMath, which no registry here serves. A TeX renderer is not rebuilt: the
// formula's source text is drawn in the given size and font into the bitmap.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WpfMath
{
    public enum TexStyle { Text }

    public class TexFormulaParser
    {
        public TexFormula Parse(string source)
        {
            return new TexFormula(source);
        }
    }

    public class TexFormula
    {
        private readonly string source;

        internal TexFormula(string source)
        {
            this.source = source;
        }

        public TexRenderer GetRenderer(TexStyle style, double scale, string fontFamily)
        {
            return new TexRenderer(source, scale, fontFamily);
        }
    }

    public class TexRenderer
    {
        private readonly string source;
        private readonly double scale;
        private readonly string fontFamily;

        internal TexRenderer(string source, double scale, string fontFamily)
        {
            this.source = source;
            this.scale = scale;
            this.fontFamily = fontFamily;
        }

        public BitmapSource RenderToBitmap(double x, double y)
        {
            // Draws the TeX source as plain text instead of typesetting it as WpfMath does.
            FormattedText text = new FormattedText(source, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface(fontFamily), scale, Brushes.Black, 1);
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
            {
                context.DrawText(text, new Point(x, y));
            }
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)Math.Ceiling(x + text.Width) + 1, (int)Math.Ceiling(y + text.Height) + 1,
                96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            return bitmap;
        }
    }
}
