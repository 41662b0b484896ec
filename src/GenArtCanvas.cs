/*
 * Builds a fixed-size drawing surface, fills it with small dots at spaced positions produced by
 * Generator.Points and writes it to an image file. Callers construct it with size and background,
 * call GeneratePoints to add the dots, then call Save, which lays out and renders the canvas
 * itself so it can be saved without being shown in a window.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Controls;

namespace GenArt004
{
    public class GenArtCanvas : Canvas
    {

        static Random rnd = new Random();

        public GenArtCanvas(double Width, double Height, Brush BackgroundColor)
        {
            this.Width = Width;
            this.Height = Height;
            this.Background = BackgroundColor;
        }

        public void GeneratePoints(double Margin)
        {
            // The spacing rule is fixed here: points at least 5 units apart, 30 candidates per
            // active point, each drawn as a black dot 3 units wide.
            foreach (Point Point in Generator.Points(Width, Height, 5, 30, Margin))
                PaintPoint(Point, Brushes.Black, 3);
        }

        public void PaintPoint(Point Point, Brush Fill, double Size)
        {
            Ellipse NewPoint = new Ellipse
            {
                Width = Size,
                Height = Size,
                Fill = Fill,
                Stroke = Brushes.Black,
                StrokeThickness = 1
            };
            Children.Add(NewPoint);
            // Offsetting by half the size centres the ellipse on the point; a 3-unit dot at X =
            // 100 gets Left = 98.5.
            SetLeft(NewPoint, Point.X - NewPoint.Width / 2);
            SetTop(NewPoint, Point.Y - NewPoint.Height / 2);
        }

        public void Save(string OutputFileName)
        {
            BitmapEncoder ImageEncoder = null;
            Size RenderSize = new Size(Width, Height);
            // Measure and Arrange run a layout pass at the canvas size so the render below has a
            // laid-out canvas to draw.
            Measure(RenderSize);
            Arrange(new Rect(RenderSize));
            // The casts truncate fractional sizes, and at 96 DPI one pixel matches one
            // device-independent unit.
            RenderTargetBitmap Bitmap = new RenderTargetBitmap(
                (int)RenderSize.Width,
                (int)RenderSize.Height, // Width, Height
                96, 96, // DPI
                PixelFormats.Pbgra32);
            Bitmap.Render(this);
            using (FileStream stm = new FileStream(OutputFileName, FileMode.Create))
            {
                // ToUpper makes the extension check case-insensitive; any other ending, ".tif"
                // included, gets a BMP encoder.
                if (OutputFileName.ToUpper().EndsWith(".PNG")) ImageEncoder = new PngBitmapEncoder();
                if (OutputFileName.ToUpper().EndsWith(".JPG") || OutputFileName.ToUpper().EndsWith(".JPEG")) ImageEncoder = new JpegBitmapEncoder();
                if (OutputFileName.ToUpper().EndsWith(".TIFF")) ImageEncoder = new TiffBitmapEncoder();
                if (ImageEncoder == null) ImageEncoder = new BmpBitmapEncoder();
                ImageEncoder.Frames.Add(BitmapFrame.Create(Bitmap));
                ImageEncoder.Save(stm);
            }
        }
      
    }
}
