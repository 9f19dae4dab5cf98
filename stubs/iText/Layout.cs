// Stands in for iText's layout part (not served here): the document, tables, cells, paragraphs,
// texts and images of the ticket PDFs. Each element keeps what its setters were given; on Close
// the document builds a MigraDocCore document from them and renders it to the writer's path.
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using MigraDocCore.Rendering;
using PdfSharpCore.Fonts;
using MD = MigraDocCore.DocumentObjectModel;

namespace iText.Layout
{
    public class Document
    {
        const float Margin = 36;
        readonly PdfDocument pdf;
        readonly MD.Document doc = new();
        readonly MD.Section section;
        readonly PageSize size;
        readonly Look look = new(new PdfFont(), 12, ColorConstants.BLACK, TextAlignment.LEFT);

        static Document() => GlobalFontSettings.FontResolver = new FontconfigResolver();

        public Document(PdfDocument pdf, PageSize size)
        {
            (this.pdf, this.size) = (pdf, size);
            section = doc.AddSection();
            var page = section.PageSetup;
            (page.PageWidth, page.PageHeight) = (MD.Unit.FromPoint(size.Width), MD.Unit.FromPoint(size.Height));
            page.TopMargin = page.BottomMargin = page.LeftMargin = page.RightMargin = MD.Unit.FromPoint(Margin);
        }

        public Document Add(Paragraph p) { foreach (var q in p.Render(look)) section.Add(q); return this; }

        public Document Add(Table t) { t.AddTo(section, size.Width - 2 * Margin, look); return this; }

        public Document Add(AreaBreak _) { section.AddPageBreak(); return this; }

        /// <summary>A fixed-position image is drawn at (x, y) from the page's bottom left, over the flow.</summary>
        public Document Add(Image i)
        {
            if (i.Fixed is not { } at) { section.Add(look.NewParagraph(i)); return this; }
            var shape = i.AddTo(section.AddImage);
            shape.RelativeHorizontal = MD.Shapes.RelativeHorizontal.Page;
            shape.RelativeVertical = MD.Shapes.RelativeVertical.Page;
            shape.Left = MD.Unit.FromPoint(at.X);
            // With no height set, this puts the image's top at y; iText places the bottom edge
            // there.
            shape.Top = MD.Unit.FromPoint(size.Height - at.Y - (i.Height ?? 0));
            shape.WrapFormat.Style = MD.Shapes.WrapStyle.Through;
            return this;
        }

        public void Close()
        {
            var renderer = new PdfDocumentRenderer(true) { Document = doc };
            renderer.RenderDocument();
            renderer.Save(pdf.Writer.Path);
        }
    }

    /// <summary>The font, size, colour and alignment an element ends up with after inheriting.</summary>
    record Look(PdfFont Font, float Size, Color Color, TextAlignment Align)
    {
        internal MD.Paragraph NewParagraph(params Image[] images)
        {
            var p = new MD.Paragraph();
            SetFont(p.Format.Font);
            p.Format.Alignment = Align switch
            {
                TextAlignment.CENTER => MD.ParagraphAlignment.Center,
                TextAlignment.RIGHT => MD.ParagraphAlignment.Right,
                TextAlignment.JUSTIFIED => MD.ParagraphAlignment.Justify,
                _ => MD.ParagraphAlignment.Left,
            };
            foreach (var i in images) i.AddTo(p.AddImage);
            return p;
        }

        internal void SetFont(MD.Font f)
        {
            (f.Name, f.Bold, f.Size) = (Font.Family, Font.Bold, MD.Unit.FromPoint(Size));
            f.Color = new MD.Color(Color.R, Color.G, Color.B);
        }
    }
}

namespace iText.Layout.Borders
{
    public class Border
    {
        public static readonly Border NO_BORDER = new();
    }
}

namespace iText.Layout.Properties
{
    public enum TextAlignment { LEFT, CENTER, RIGHT, JUSTIFIED }
    public enum VerticalAlignment { MIDDLE }
    public enum AreaBreakType { NEXT_PAGE }

    public class UnitValue
    {
        /// <summary>
        /// Only the count is used. iText gives each column an equal percentage, while here widths
        /// come from the cells' minimum widths in Table.AddTo.
        /// </summary>
        public static UnitValue[] CreatePercentArray(int columns) =>
            Enumerable.Range(0, columns).Select(_ => new UnitValue()).ToArray();
    }
}

namespace iText.Layout.Element
{
    /// <summary>Anything that goes into a paragraph or a cell.</summary>
    public abstract class Styled
    {
        internal PdfFont? Font;
        internal float? FontSize;
        internal Color? FontColor;
        internal TextAlignment? Align;
        internal Border? Border;

        internal Look Over(Look up) =>
            new(Font ?? up.Font, FontSize ?? up.Size, FontColor ?? up.Color, Align ?? up.Align);
    }

    public abstract class Styled<T> : Styled where T : Styled<T>
    {
        public T SetFont(PdfFont font) { Font = font; return (T)this; }
        public T SetFontSize(float size) { FontSize = size; return (T)this; }
        public T SetFontColor(Color color) { FontColor = color; return (T)this; }
        public T SetTextAlignment(TextAlignment align) { Align = align; return (T)this; }
        public T SetBorder(Border border) { Border = border; return (T)this; }
    }

    public class Text(string text) : Styled<Text>
    {
        internal void AddTo(MD.Paragraph p, Look up)
        {
            var parts = text.Split('\n');
            for (var k = 0; k < parts.Length; k++)
            {
                if (k > 0) p.AddLineBreak();
                if (parts[k] != "") Over(up).SetFont(p.AddFormattedText(parts[k]).Font);
            }
        }
    }

    public class Paragraph : Styled<Paragraph>
    {
        readonly List<Styled> parts = [];

        public Paragraph() { }
        public Paragraph(string text) => parts.Add(new Text(text));
        public Paragraph(Text text) => parts.Add(text);

        /// <summary>Adds a text or image to the line, or a paragraph that follows as its own paragraph.</summary>
        public Paragraph Add(Styled part) { parts.Add(part); return this; }

        internal IEnumerable<MD.Paragraph> Render(Look up)
        {
            var look = Over(up);
            MD.Paragraph? line = null;
            foreach (var part in parts)
            {
                if (part is Paragraph inner)
                {
                    if (line != null) yield return line;
                    line = null;
                    foreach (var p in inner.Render(look)) yield return p;
                    continue;
                }
                line ??= look.NewParagraph();
                if (part is Text t) t.AddTo(line, look); else ((Image)part).AddTo(line.AddImage);
            }
            if (line != null || parts.Count == 0) yield return line ?? look.NewParagraph();
        }
    }

    public class Image : Styled<Image>
    {
        readonly iText.IO.Image.ImageData data;
        internal float? Width, Height;
        internal (float X, float Y)? Fixed;

        public Image(iText.IO.Image.ImageData data) => this.data = data;
        public Image(iText.Kernel.Pdf.Xobject.PdfFormXObject form) => data = form.Data;

        public Image SetWidth(float width) { Width = width; return this; }
        public Image SetHeight(float height) { Height = height; return this; }
        public Image SetFixedPosition(float x, float y) { Fixed = (x, y); return this; }
        public Image ScaleAbsolute(float width, float height) => SetWidth(width).SetHeight(height);

        /// <summary>Adds the picture through the given add method; a size set on one side keeps the ratio.</summary>
        internal MD.Shapes.Image AddTo(Func<ImageSource.IImageSource, MD.Shapes.Image> add)
        {
            var image = add(data.Source);
            image.LockAspectRatio = Width == null || Height == null;
            if (Width != null) image.Width = MD.Unit.FromPoint(Width.Value);
            if (Height != null) image.Height = MD.Unit.FromPoint(Height.Value);
            return image;
        }
    }

    public class AreaBreak
    {
        public AreaBreak(AreaBreakType type) { }
    }

    public class LineSeparator
    {
        /// <summary>
        /// Keeps nothing and draws no line, unlike iText's separator.
        /// </summary>
        public LineSeparator(iText.Kernel.Pdf.Canvas.Draw.SolidLine line) { }
    }

    public class Cell : Styled<Cell>
    {
        readonly List<Styled> parts = [];
        internal readonly int Rowspan, Colspan;
        internal float MinWidth, MinHeight, PaddingLeft;
        internal VerticalAlignment? VAlign;

        public Cell() : this(1, 1) { }
        public Cell(int rowspan, int colspan) => (Rowspan, Colspan) = (rowspan, colspan);

        public Cell Add(Styled part) { parts.Add(part); return this; }
        public Cell SetMinWidth(float width) { MinWidth = width; return this; }
        public Cell SetMinHeight(float height) { MinHeight = height; return this; }
        public Cell SetPaddingLeft(float padding) { PaddingLeft = padding; return this; }
        public Cell SetVerticalAlignment(VerticalAlignment align) { VAlign = align; return this; }

        internal void Fill(MD.Tables.Cell cell, Look up)
        {
            var look = Over(up);
            cell.MergeDown = Rowspan - 1;
            cell.MergeRight = Colspan - 1;
            if (VAlign == VerticalAlignment.MIDDLE) cell.VerticalAlignment = MD.Tables.VerticalAlignment.Center;
            // A cell gets a 0.5 pt line unless its border is NO_BORDER, like iText's default cell
            // border.
            if (Border != Border.NO_BORDER) cell.Borders.Width = MD.Unit.FromPoint(0.5);
            foreach (var part in parts)
                foreach (var p in part is Paragraph par ? par.Render(look) : [look.NewParagraph((Image)part)])
                {
                    p.Format.LeftIndent = MD.Unit.FromPoint(PaddingLeft);
                    cell.Add(p);
                }
        }
    }

    public class Table
    {
        readonly int columns;
        readonly List<Cell> cells = [];

        public Table(UnitValue[] columnWidths) => columns = columnWidths.Length;

        /// <summary>
        /// Does nothing: every table here already spans the width between the margins.
        /// </summary>
        public Table UseAllAvailableWidth() => this;
        public Table AddCell(Cell cell) { cells.Add(cell); return this; }

        /// <summary>
        /// Places the cells row by row around the ones spanning rows, gives each column the widest
        /// minimum width of its one-column cells (the rest shared by the columns without one, or
        /// all shrunk to fit), and adds the table to the section.
        /// </summary>
        internal void AddTo(MD.Section section, float width, Look look)
        {
            var taken = new HashSet<(int, int)>();
            var placed = new List<(Cell Cell, int Row, int Col)>();
            int r = 0, c = 0;
            foreach (var cell in cells)
            {
                while (c + cell.Colspan > columns || Enumerable.Range(c, cell.Colspan).Any(k => taken.Contains((r, k))))
                    if (++c >= columns) (r, c) = (r + 1, 0);
                for (var i = 0; i < cell.Rowspan; i++)
                    for (var k = 0; k < cell.Colspan; k++) taken.Add((r + i, c + k));
                placed.Add((cell, r, c));
                c += cell.Colspan;
            }

            var mins = Enumerable.Range(0, columns)
                .Select(k => placed.Where(p => p.Col == k && p.Cell.Colspan == 1).Select(p => p.Cell.MinWidth).DefaultIfEmpty(0).Max())
                .ToArray();
            float free = width - mins.Sum(), open = mins.Count(m => m == 0);
            var widths = mins.Select(m => free < 0 ? m * width / mins.Sum()
                : open > 0 ? (m == 0 ? free / open : m) : m + free / columns);

            var table = section.AddTable();
            table.TopPadding = table.BottomPadding = table.LeftPadding = table.RightPadding = MD.Unit.FromPoint(2);
            foreach (var w in widths) table.AddColumn(MD.Unit.FromPoint(w));
            var rows = Enumerable.Range(0, placed.Max(p => p.Row + p.Cell.Rowspan)).Select(_ => table.AddRow()).ToArray();
            foreach (var (cell, row, col) in placed)
            {
                if (cell.Rowspan == 1 && cell.MinHeight > rows[row].Height.Point)
                    (rows[row].Height, rows[row].HeightRule) = (MD.Unit.FromPoint(cell.MinHeight), MD.Tables.RowHeightRule.AtLeast);
                cell.Fill(rows[row].Cells[col], look);
            }
        }
    }
}
