/*
 * Renders a page with one button that writes a four-page ticket PDF into the local application
 * data folder. The click runs Genera, which awaits CreatePDF and prints any exception's message to
 * the console. CreatePDF first copies five images bundled with the app into memory and builds the
 * iText image objects once. It then loops over seat numbers 1 to 4, building fresh header,
 * passenger, trip and notes tables for each page. The file is finalized only when the document is
 * closed after the loop; apart from the seat number, all ticket text is fixed in the code.
 */
using RenmeRel.Models;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas.Draw;
using iText.Kernel.Geom;
using iText.Layout;
using Microsoft.Maui.Storage;
using iText.Layout.Element;
using iText.IO.Image;
using iText.Layout.Properties;
using iText.Kernel.Font;
using iText.Kernel.Colors;
using iText.Layout.Borders;
using Border = iText.Layout.Borders.Border;
using Cell = iText.Layout.Element.Cell;
using Image = iText.Layout.Element.Image;
using TextAlignment = iText.Layout.Properties.TextAlignment;

namespace RenmeRel.Pages
{
    /// <summary>
    /// The route makes the Blazor router show this component at /CreaPDF; its render tree is built
    /// by hand in BuildRenderTree rather than from Razor markup.
    /// </summary>
    [Route("/CreaPDF")]
    public class CrearPDF : ComponentBase
    {
        /// <summary>
        /// Set by dependency injection before the first render; the null-forgiving initializer only
        /// silences the nullable warning, so the service must be registered or creating the
        /// component fails.
        /// </summary>
        [Inject]
        CorridaSelecionada selCorrida { get; set; } = null!;

        /// <summary>
        /// Sequence numbers 0 to 5 belong to fixed call sites so the renderer can diff one render
        /// against the next; each OpenElement is paired with a CloseElement, the button closing
        /// before the outer div.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            // AddMarkupContent inserts the string as raw HTML, so the heading and the line break
            // go out exactly as written.
            __builder.AddMarkupContent(1, "<div><h3>Prueba</h3></div>\r\n    ");
            __builder.OpenElement(2, "button");
            __builder.AddAttribute(3, "class", "btn btn-primary");
            // Genera awaits CreatePDF, so an error while writing the PDF reaches its catch.
            __builder.AddAttribute(4, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Genera));
            __builder.AddContent(5, "Create PDF");
            __builder.CloseElement();
            __builder.CloseElement();
        }

        /// <summary>
        /// Click handler; the catch turns any failure, such as a missing package file, an I/O error
        /// or an iText layout error, into one console line, and the page stays as it was.
        /// </summary>
        private async Task Genera()
        {
            try
            {
                await CreatePDF();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
        }
        /// <summary>
        /// The file name is fixed and sits in the same folder every time, so each run writes over
        /// the PDF from the previous run.
        /// </summary>
        private async Task CreatePDF()
        {
            var LocalData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            var fileName = "BoletoTalvirioPlus.pdf";

            string path = System.IO.Path.Combine(LocalData, fileName);

            // The output file is opened here, before any image is read, so a failure further on
            // happens after the file already exists.
            PdfWriter writer = new PdfWriter(path);
            PdfDocument pdfDoc = new PdfDocument(writer);
            // Letter is 612 by 792 points, and iText measures fixed positions from the bottom-left
            // corner of the page.
            Document document = new Document(pdfDoc, PageSize.LETTER);            
            // One paragraph holding only a line break, added many times below as a vertical spacer
            // between blocks.
            Paragraph newline = new(new Text("\n"));

            // OpenAppPackageFileAsync reads a file packaged with the app; the nested using blocks
            // keep every stream open until the method ends.
            using(var stream_header_img = await FileSystem.OpenAppPackageFileAsync("header_img.png"))
            using (var reader_header_img = new StreamReader(stream_header_img))
            {
                // The same variable takes the bytes of each image in turn; each
                // ImageDataFactory.Create call runs before the next copy replaces the array.
                byte[] imageData;

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    stream_header_img.CopyTo(memoryStream);
                    imageData = memoryStream.ToArray();
                }

                ImageData data_header_img = ImageDataFactory.Create(imageData);
                Image image_header_img = new Image(data_header_img);
                // A bottom edge at 750 plus a height of 42 reaches 792, the top edge of the page;
                // a fixed-position image sits outside the text flow and does not push the tables
                // down.
                image_header_img.SetFixedPosition(0, 750);
                // ScaleAbsolute sets both sides, so the image is stretched to 650 by 42 whatever
                // its own proportions; 650 points is wider than the 612-point page.
                image_header_img.ScaleAbsolute(650, 42);


                using (var stream_footer_img = await FileSystem.OpenAppPackageFileAsync("footer_img.png"))
                using (var reader_footer_img = new StreamReader(stream_footer_img))
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        stream_footer_img.CopyTo(memoryStream);
                        imageData = memoryStream.ToArray();
                    }

                    ImageData data_footer_img = ImageDataFactory.Create(imageData);
                    Image image_footer_img = new Image(data_footer_img);
                    // At (0, 0) the footer fills the bottom 42 points of the page, a band that
                    // overlaps the 36-point bottom margin.
                    image_footer_img.SetFixedPosition(0, 0);
                    image_footer_img.ScaleAbsolute(650, 42);

                    using (var stream_img_talvirio = await FileSystem.OpenAppPackageFileAsync("talvirio.png"))
                    using (var reader_img_talvirio = new StreamReader(stream_img_talvirio))
                    {

                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            stream_img_talvirio.CopyTo(memoryStream);
                            imageData = memoryStream.ToArray();
                        }

                        ImageData data_img_talvirio = ImageDataFactory.Create(imageData);

                        Image image_img_talvirio = new Image(data_img_talvirio);

                        // Only the width is set here; the logo goes into the first cell of the
                        // seat header.
                        image_img_talvirio.SetWidth(200);


                        using (var stream_asiento_img = await FileSystem.OpenAppPackageFileAsync("asiento_img.png"))
                        using (var reader_asiento_img = new StreamReader(stream_asiento_img))
                        {
                            using (MemoryStream memoryStream = new MemoryStream())
                            {
                                stream_asiento_img.CopyTo(memoryStream);
                                imageData = memoryStream.ToArray();
                            }

                            ImageData data_asiento_img = ImageDataFactory.Create(imageData);

                            Image image_asiento_img = new Image(data_asiento_img);

                            image_asiento_img.SetWidth(50);


                             // These using declarations dispose their objects when the enclosing
                             // block ends, after document.Close has run.
                             using var stream = await FileSystem.OpenAppPackageFileAsync("img_OD.png");
                             using var reader = new StreamReader(stream);

                             using (MemoryStream memoryStream = new MemoryStream())
                             {
                                 stream.CopyTo(memoryStream);
                                 imageData = memoryStream.ToArray();
                             }

                             ImageData data = ImageDataFactory.Create(imageData);
                           
                             Image img_OD = new Image(data);


                             img_OD.SetWidth(30);





                            // i is both the loop counter and the seat number printed on the page;
                            // one page is laid out for each value from 1 to 4.
                            int i = 1;
                            while (i <= 4)
                            {
                                // The break comes before each page except the first, so seat 1
                                // starts on page 1 and no blank page follows seat 4.
                                if (i > 1)
                                {
                                    document.Add(new AreaBreak(AreaBreakType.NEXT_PAGE));
                                }

                                // New tables are built on each pass because their contents differ
                                // by seat number. The images and the newline paragraph are single
                                // objects that are added again on every page.
                                Table header_body = new Table(UnitValue.CreatePercentArray(3)).UseAllAvailableWidth();
                                Table header_body_two = new Table(UnitValue.CreatePercentArray(2)).UseAllAvailableWidth();
                                Table body = new Table(UnitValue.CreatePercentArray(3)).UseAllAvailableWidth();
                                Table body_two = new Table(UnitValue.CreatePercentArray(1)).UseAllAvailableWidth();
                                // Helvetica Bold is one of the standard PDF fonts, so no font file
                                // has to be read; a new font object is created on every pass.
                                PdfFont font = PdfFontFactory.CreateFont(iText.IO.Font.Constants.StandardFonts.HELVETICA_BOLD);

                                Paragraph strAsiento;
                                Paragraph divAsiento = new Paragraph();
                                Paragraph div = new Paragraph();

                                //Numero de asiento
                                Cell cellImage = new Cell().Add(image_img_talvirio).SetVerticalAlignment(VerticalAlignment.MIDDLE).SetMinWidth(240).SetMinHeight(100).SetBorder(Border.NO_BORDER);
                                strAsiento = new Paragraph("Asiento No. " + i).SetFontSize(25).SetTextAlignment(TextAlignment.CENTER).SetFont(font);
                                // The minimum widths 240, 200 and 100 add up to the 540 points
                                // left between iText's default 36-point margins.
                                Cell cellNAsiento = new Cell().SetMinWidth(200).Add(divAsiento.Add(strAsiento)).SetVerticalAlignment(VerticalAlignment.MIDDLE).SetFontColor(WebColors.GetRGBColor("#253751")).SetTextAlignment(TextAlignment.RIGHT).SetBorder(Border.NO_BORDER);

                                // The left padding of 15 keeps the seat image apart from the
                                // right-aligned "Asiento No." text in the cell before it.
                                Cell cellNDivision = new Cell().SetMinWidth(100).Add(image_asiento_img).SetVerticalAlignment(VerticalAlignment.MIDDLE).SetPaddingLeft(15).SetBorder(Border.NO_BORDER).SetTextAlignment(TextAlignment.LEFT);


                                header_body.AddCell(cellImage);
                                header_body.AddCell(cellNAsiento);
                                header_body.AddCell(cellNDivision);

                                //Nombre del pasajero
                                Cell cellNombrePasajero = new Cell().Add(new Paragraph("Nombre del Pasajero").SetFontSize(20).SetFontColor(WebColors.GetRGBColor("#253751"))).SetMinWidth(326).SetBorder(Border.NO_BORDER).SetFont(font);
                                Cell cellLblPrecio = new Cell().Add(new Paragraph("PRECIO: $305.00").SetFontSize(20).SetFontColor(WebColors.GetRGBColor("#253751"))).SetMinWidth(200).SetTextAlignment(TextAlignment.RIGHT).SetBorder(Border.NO_BORDER).SetFont(font);
                                // Spanning 1 row and 2 columns, the name cell fills the second row
                                // on its own.
                                Cell cellNombre = new Cell(1, 2).Add(new Paragraph("Juan Perez").SetFontSize(20).SetFontColor(WebColors.GetRGBColor("#253751"))).SetBorder(Border.NO_BORDER);
                                header_body_two.AddCell(cellNombrePasajero);
                                header_body_two.AddCell(cellLblPrecio);
                                header_body_two.AddCell(cellNombre);

                                //Tipo del boleto
                                Cell cellTipoBoleto = new Cell().Add(new Paragraph("Tipo de boleto").SetFontSize(20).SetFontColor(WebColors.GetRGBColor("#253751"))).SetMinWidth(250).SetFont(font).SetBorder(Border.NO_BORDER);
                                
                                // A new div is made on every pass, but the one img_OD object goes
                                // into each of them.
                                div.Add(img_OD);
                                // Spanning 7 rows and 1 column, this cell fills column 2 of the
                                // body table, next to the ticket-type labels.
                                Cell cellImgTipoBoleto = new Cell(7, 1).Add(div).SetVerticalAlignment(VerticalAlignment.MIDDLE).SetTextAlignment(TextAlignment.RIGHT).SetBorder(Border.NO_BORDER);

                                //Origen y destino
                                Cell cellGeneralODOrigenDestino = new Cell(7, 1).SetBorder(Border.NO_BORDER);

                                Paragraph lblOrigen = new Paragraph("Origen").SetFontSize(16).SetFontColor(WebColors.GetRGBColor("#253751")).SetFont(font).SetBorder(Border.NO_BORDER);
                                Paragraph lblOrizabaVer = new Paragraph("Orizaba, Ver.").SetFontSize(16).SetFontColor(WebColors.GetRGBColor("#253751")).SetBorder(Border.NO_BORDER);
                                Paragraph lblDestino = new Paragraph("Destino").SetFontSize(16).SetFontColor(WebColors.GetRGBColor("#253751")).SetFont(font).SetBorder(Border.NO_BORDER);
                                Paragraph lblXalapaVer = new Paragraph("Xalapa, Ver.").SetFontSize(16).SetFontColor(WebColors.GetRGBColor("#253751")).SetBorder(Border.NO_BORDER);


                                // Three spacer lines push "Origen" down inside the tall cell so
                                // that it sits closer to the middle than to the top.
                                cellGeneralODOrigenDestino.Add(newline);
                                cellGeneralODOrigenDestino.Add(newline);
                                cellGeneralODOrigenDestino.Add(newline);
                                cellGeneralODOrigenDestino.Add(lblOrigen);
                                cellGeneralODOrigenDestino.Add(lblOrizabaVer);
                                cellGeneralODOrigenDestino.Add(newline);
                                cellGeneralODOrigenDestino.Add(newline);
                                cellGeneralODOrigenDestino.Add(lblDestino);
                                cellGeneralODOrigenDestino.Add(lblXalapaVer);
                                

                                Cell cellLblVendido = new Cell().Add(new Paragraph("Adulto").SetFontSize(20).SetFontColor(WebColors.GetRGBColor("#253751"))).SetMinWidth(250).SetBorder(Border.NO_BORDER);
                                // A cell takes the row and column of the place it is added to, so
                                // each place gets a separator cell of its own.
                                Cell cellSeparador = new Cell().Add(new Paragraph("\n")).SetBorder(Border.NO_BORDER);
                                Cell cellLblHora = new Cell().Add(new Paragraph("Hora:").SetFontSize(20).SetFontColor(WebColors.GetRGBColor("#253751"))).SetMinWidth(250).SetFont(font).SetBorder(Border.NO_BORDER);
                                Cell cellTxtHora = new Cell().Add(new Paragraph("13:00").SetFontSize(20).SetFontColor(WebColors.GetRGBColor("#253751"))).SetMinWidth(250).SetBorder(Border.NO_BORDER);
                                Cell cellLblFecha = new Cell().Add(new Paragraph("Fecha:").SetFontSize(20).SetFontColor(WebColors.GetRGBColor("#253751"))).SetMinWidth(250).SetFont(font).SetBorder(Border.NO_BORDER);
                                Cell cellTxtFecha = new Cell().Add(new Paragraph("Viernes 15 de Septiembre 2023").SetFontSize(20).SetFontColor(WebColors.GetRGBColor("#253751"))).SetMinWidth(250).SetBorder(Border.NO_BORDER);

                                // Traced through the 3-column table: row 1 holds the ticket-type
                                // label, the 7-row image cell and the 7-row origin/destination
                                // cell. The six cells after them can only go into column 1, one
                                // per row, filling rows 2 to 7 and closing the spans exactly.
                                body.AddCell(cellTipoBoleto);
                                body.AddCell(cellImgTipoBoleto);
                                body.AddCell(cellGeneralODOrigenDestino);
                                body.AddCell(cellLblVendido);
                                body.AddCell(cellSeparador);
                                body.AddCell(cellLblHora);
                                body.AddCell(cellTxtHora);
                                body.AddCell(cellLblFecha);
                                body.AddCell(cellTxtFecha);


                                //Consideraciones y Gracias por su compra
                                Cell cellBoletoType = new Cell().Add(new Paragraph("Folio: 1-5975").SetFontSize(20).SetFontColor(WebColors.GetRGBColor("#E40808"))).SetMinWidth(250).SetFont(font).SetBorder(Border.NO_BORDER);
                                Cell cellConsederaciones = new Cell().Add(new Paragraph("Estas son algunas consideraciones que debes de tener al usar nuestro servicio. Presentarse con 20 minutos de anticipacion."
                                    + " Realizar el canje del boleto en la taquilla de la terminal donde realizara el viaje. Descuentos a menores e INAPAM 50% todo el año, presentando su credencial actualizada, sobre la tarifa real."
                                    + " Los Boletos no podrán ser cancelados. Los boletos podran ser cambiados por otra Fecha/Hora "
                                    + " Para Solicitar Facturacion,enviar al correo electronico: (billing@company.example); con el comprobante de compra escaneado y sus datos Físcales."
                                    + " Tiene derecho a viajar con una maleta de 25 Kgs.").
                                    SetFontSize(8).SetFontColor(WebColors.GetRGBColor("#777777"))).SetMinWidth(250).SetFont(font).SetTextAlignment(TextAlignment.JUSTIFIED).SetBorder(Border.NO_BORDER);

                                Cell cellGracias = new Cell().Add(new Paragraph("Gracias por su Compra").SetFontSize(20).SetFontColor(WebColors.GetRGBColor("#253751"))).SetMinWidth(250).SetFont(font).SetTextAlignment(TextAlignment.CENTER).SetBorder(Border.NO_BORDER);

                                body_two.AddCell(cellBoletoType);
                                body_two.AddCell(new Cell().Add(new Paragraph("\n")).SetBorder(Border.NO_BORDER));
                                body_two.AddCell(cellConsederaciones);
                                body_two.AddCell(new Cell().Add(new Paragraph("\n")).SetBorder(Border.NO_BORDER));
                                body_two.AddCell(cellGracias);

                                // This separator is never added to the document, so no line is
                                // drawn on the page.
                                LineSeparator separator = new LineSeparator(new SolidLine());
                                // The order of these adds is the top-to-bottom order on the page;
                                // the header and footer images are fixed, so only the newlines and
                                // tables take up room in the flow.
                                document.Add(image_header_img);
                                document.Add(newline);
                                document.Add(header_body);
                                document.Add(newline);
                                document.Add(header_body_two);
                                document.Add(body);
                                document.Add(newline);
                                document.Add(body_two);
                                document.Add(newline);
                                // Added last in each pass so the footer belongs to the page that
                                // was just filled, after the area break at the start of the pass.
                                document.Add(image_footer_img);

                                i++;
                            }
                            // Closing the document writes out the pages and closes the PdfDocument
                            // and its writer; an exception before this line skips it.
                            document.Close();
                        }
                    }                
                }
            }
        }
    }
}
