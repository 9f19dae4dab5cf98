// Stands in for iText's kernel, IO and barcode parts (not served here): the writer, document, page
// size, fonts, colours, image data and QR code that the ticket PDFs use. Layout.cs lays them out
// with MigraDocCore; QRCoder draws the QR matrix.
using System.Diagnostics;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using PdfSharpCore.Fonts;
using PdfSharpCore.Utils;
using QRCoder;
using SixLabors.ImageSharp.PixelFormats;

namespace iText.Kernel.Pdf
{
    public class PdfWriter(string path)
    {
        internal readonly string Path = path;
    }

    public class PdfDocument(PdfWriter writer)
    {
        internal readonly PdfWriter Writer = writer;
    }
}

namespace iText.Kernel.Geom
{
    public class PageSize(float width, float height)
    {
        public static readonly PageSize LETTER = new(612, 792);
        internal readonly float Width = width, Height = height;
    }
}

namespace iText.IO.Font.Constants
{
    public static class StandardFonts
    {
        public const string HELVETICA_BOLD = "Helvetica-Bold";
    }
}

namespace iText.Kernel.Font
{
    public class PdfFont
    {
        internal string Family = "Helvetica";
        internal bool Bold;
    }

    public static class PdfFontFactory
    {
        /// <summary>A standard font name such as "Helvetica-Bold": family, then the style.</summary>
        public static PdfFont CreateFont(string name) =>
            new() { Family = name.Split('-')[0], Bold = name.Contains("Bold") };
    }

    /// <summary>
    /// Gives PdfSharpCore the TrueType file that fontconfig picks for a family (Helvetica is Liberation
    /// Sans with fonts-liberation2, else DejaVu Sans).
    /// </summary>
    class FontconfigResolver : IFontResolver
    {
        public string DefaultFontName => "Helvetica";

        public FontResolverInfo ResolveTypeface(string family, bool bold, bool italic)
        {
            var fc = Process.Start(new ProcessStartInfo("fc-match", ["-f", "%{file}",
                $"{family}:{(bold ? "bold" : "regular")}:fontformat=TrueType"]) { RedirectStandardOutput = true })!;
            var file = fc.StandardOutput.ReadToEnd();
            fc.WaitForExit();
            return new FontResolverInfo(file);
        }

        public byte[] GetFont(string faceName) => File.ReadAllBytes(faceName);
    }
}

namespace iText.Kernel.Colors
{
    public class Color(byte r, byte g, byte b)
    {
        internal readonly byte R = r, G = g, B = b;
    }

    public static class ColorConstants
    {
        public static readonly Color BLACK = new(0, 0, 0);
    }

    public static class WebColors
    {
        public static Color GetRGBColor(string hex)
        {
            var rgb = Convert.ToInt32(hex.TrimStart('#'), 16);
            return new((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb);
        }
    }
}

namespace iText.Kernel.Pdf.Canvas.Draw
{
    public class SolidLine;
}

namespace iText.IO.Image
{
    public class ImageData
    {
        internal ImageSource.IImageSource Source = null!;
    }

    public static class ImageDataFactory
    {
        public static ImageData Create(byte[] bytes)
        {
            ImageSource.ImageSourceImpl ??= new ImageSharpImageSource<Rgba32>();
            return new() { Source = ImageSource.FromBinary(Guid.NewGuid().ToString(), () => bytes) };
        }
    }
}

namespace iText.Kernel.Pdf.Xobject
{
    public class PdfFormXObject
    {
        internal iText.IO.Image.ImageData Data = null!;
    }
}

namespace iText.Barcodes
{
    public class BarcodeQRCode(string text)
    {
        /// <summary>The QR code of the text, dark modules in the colour, as a picture (10 px a module).</summary>
        public iText.Kernel.Pdf.Xobject.PdfFormXObject CreateFormXObject(iText.Kernel.Colors.Color color, iText.Kernel.Pdf.PdfDocument pdf)
        {
            var qr = new QRCodeGenerator().CreateQrCode(text, QRCodeGenerator.ECCLevel.M);
            var png = new PngByteQRCode(qr).GetGraphic(10, [color.R, color.G, color.B, 255], [255, 255, 255, 255], true);
            return new() { Data = iText.IO.Image.ImageDataFactory.Create(png) };
        }
    }
}
