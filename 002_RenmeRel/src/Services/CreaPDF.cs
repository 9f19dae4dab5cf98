/*
 * Builds a ticket PDF in the app's local data folder for a selected trip, starting each ticket on
 * a new Letter page. CreatePDF reads the trip's date and time once into instance fields and loads
 * five image assets from the app package into iText images. For each ticket it then builds four
 * tables (seat header, passenger and price, trip details, and folio with conditions and QR code)
 * and adds them between a fixed header image and a fixed footer image. The QR payload is a fixed
 * prefix, a platform digit, the zero-padded folio suffix and the zero-padded whole price. Closing
 * the document after the last ticket completes the file.
 */
using RenmeRel.Models;
using iText.Barcodes;
using iText.IO.Image;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas.Draw;
using iText.Kernel.Pdf.Xobject;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using System;
using System.Collections.Generic;
using System.IO;
using Border = iText.Layout.Borders.Border;
using Cell = iText.Layout.Element.Cell;
using Image = iText.Layout.Element.Image;
using TextAlignment = iText.Layout.Properties.TextAlignment;

namespace RenmeRel.Services
{
    public class CreaPDF
    {
        /// <summary>
        /// Set to ListaBol.Count once the assets are loaded and before the first ticket is drawn.
        /// </summary>
        int nCanBol;
        /// <summary>
        /// cFecha, cFecSal and cHora are overwritten at the start of every call and then read by
        /// every ticket in that call, so all tickets in one PDF show the same date and time.
        /// </summary>
        ConvierteFechas Convierte = new ConvierteFechas();
        string cFecha = "";
        string cFecSal = "";
        string cHora = "";
        /// <summary>
        /// Read once, when the instance is built; the loop compares it with "iOS" to choose the
        /// platform digit in the QR payload.
        /// </summary>
        public string plat = DeviceInfo.Platform.ToString();
        /// <summary>
        /// Set inside the loop to "3" on iOS and to "2" on every other platform, and it keeps that
        /// value after the call.
        /// </summary>
        public string cCvePlat { get; set; }

        /// <summary>
        /// Writes one PDF holding a block for every ticket in ListaBol, in list order. Callers await
        /// it, so the file exists before it is mailed or shown.
        /// </summary>
        public async Task CreatePDF(CorridaSelecionada selCorrida, List<BoletoSeleccionado> ListaBol)
        {

            try
            {
                // cFecha is the long date in the current culture, and ConvierteFecha turns it into
                // cFecSal, which is the text printed under "Fecha:".
                cFecha = selCorrida.EventoSeleccionado.dHorEvn.ToLongDateString();
                cFecSal = Convierte.ConvierteFecha(cFecha);
                // The HH pattern gives 24-hour time, so 2:05 PM becomes "14:05".
                cHora = selCorrida.EventoSeleccionado.dHorEvn.ToString("HH:mm");
                int iteracion = 0;

                var localAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData); //ruta local

                // The name is kept on App because documentPath is not returned. The name only goes
                // down to the minute, so two runs within the same minute compute the same path.
                App.Namepdf = "BoletoTalvirioPlus" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".pdf";

                var documentPath = System.IO.Path.Combine(localAppData, App.Namepdf);
                // The folder must exist before PdfWriter opens the file; if it already exists, the
                // call changes nothing.
                Directory.CreateDirectory(localAppData);

                // The chain is writer → PdfDocument → Document. Only document.Close at the end of
                // the loop flushes and closes the whole chain.
                PdfWriter writer = new PdfWriter(documentPath);

                PdfDocument pdf = new PdfDocument(writer);

                // Letter is 612 × 792 points, and Document uses 36-point margins, so flowing
                // content has 540 points of width.
                Document document = new Document(pdf, PageSize.LETTER);
                // One blank paragraph is reused as a vertical spacer wherever the layout needs a
                // gap.
                Paragraph newline = new Paragraph(new Text("\n"));

                // These four assets are used on every page, so their streams stay open until the
                // images are built and the document is closed inside this block.
                using (var stream_header_img = await Microsoft.Maui.Storage.FileSystem.OpenAppPackageFileAsync("header_img.png"))
                using (var Icon_img = new StreamReader(stream_header_img))
                using (var stream_footer_img = await Microsoft.Maui.Storage.FileSystem.OpenAppPackageFileAsync("footer_img.png"))
                using (var Icon_footer_img = new StreamReader(stream_footer_img))
                using (var stream_img_talvirio = await Microsoft.Maui.Storage.FileSystem.OpenAppPackageFileAsync("talvirio.png"))
                using (var Icon_img_talvirio = new StreamReader(stream_img_talvirio))
                using (var stream_asiento_img = await Microsoft.Maui.Storage.FileSystem.OpenAppPackageFileAsync("asiento_img.png"))
                using (var Icon_asiento_img = new StreamReader(stream_asiento_img))
                using (var ms_header_img = new MemoryStream())
                using (var ms_footer_img = new MemoryStream())
                using (var ms_img_talvirio = new MemoryStream())
                using (var ms_asiento_img = new MemoryStream())
                {
                    // Each package stream is copied into memory because ImageDataFactory.Create is
                    // given the image as a byte array.
                    stream_header_img.CopyTo(ms_header_img);
                    var imageBytesHeaderImg = ms_header_img.ToArray();
                    var dataHeaderImg = ImageDataFactory.Create(imageBytesHeaderImg);
                    var image_header_img = new Image(dataHeaderImg);
                    // 750 + 42 = 792, so the header's top edge sits exactly on the top of the
                    // page; its 650-point width is wider than the 612-point page.
                    image_header_img.SetFixedPosition(0, 750);
                    image_header_img.ScaleAbsolute(650, 42);

                    stream_footer_img.CopyTo(ms_footer_img);
                    var imageBytesFooterImg = ms_footer_img.ToArray();
                    var dataFooterImg = ImageDataFactory.Create(imageBytesFooterImg);
                    var image_footer_img = new Image(dataFooterImg);
                    // The footer is pinned to the bottom-left corner of whichever page is current
                    // when it is added.
                    image_footer_img.SetFixedPosition(0, 0);
                    image_footer_img.ScaleAbsolute(650, 42);

                    stream_img_talvirio.CopyTo(ms_img_talvirio);
                    var imageBytesImgTalvirio = ms_img_talvirio.ToArray();
                    var dataImgTalvirio = ImageDataFactory.Create(imageBytesImgTalvirio);
                    var image_img_talvirio = new Image(dataImgTalvirio);
                    image_img_talvirio.SetWidth(200);

                    stream_asiento_img.CopyTo(ms_asiento_img);
                    var imageBytesAsientoImg = ms_asiento_img.ToArray();
                    var dataAsientoImg = ImageDataFactory.Create(imageBytesAsientoImg);
                    var image_asiento_img = new Image(dataAsientoImg);
                    image_asiento_img.SetWidth(50);

                    // The origin/destination image is loaded in its own block, which also wraps
                    // the whole ticket loop and the Close call.
                    using (var streamImg_OD = await Microsoft.Maui.Storage.FileSystem.OpenAppPackageFileAsync("img_OD.png"))
                    using (var Icon_Img_OD = new StreamReader(streamImg_OD))
                    using (var ms_imgOD = new MemoryStream())
                    {
                        streamImg_OD.CopyTo(ms_imgOD);
                        var imageOD = ms_imgOD.ToArray();
                        var dataImgOD = ImageDataFactory.Create(imageOD);
                        var image_imgOD = new Image(dataImgOD);
                        image_imgOD.SetWidth(30);

                        nCanBol = ListaBol.Count;

                        foreach (var boleto in ListaBol) //Generación de boletos desde la cantidad, en orden de asientos.
                        {
                            // The C format follows the current culture; for example, 85.5 prints
                            // as "$85.50" in a culture that uses $ with two decimals.
                            string Costo = String.Format("{0:C}", boleto.nPrecio);

                            // Every ticket after the first starts on a new page, under its own
                            // header and above its own footer.
                            if (iteracion > 0)
                                document.Add(new AreaBreak(AreaBreakType.NEXT_PAGE));

                            
                            // Encab holds one row of three cells: the logo, the seat number and
                            // the seat icon.
                            Table Encab = new Table(UnitValue.CreatePercentArray(3)).UseAllAvailableWidth();

                            
                            // tableIn has two columns: row 1 holds the "Nombre del Pasajero" label
                            // and the price, and row 2 holds the passenger name spread across both
                            // columns.
                            Table tableIn = new Table(UnitValue.CreatePercentArray(2)).UseAllAvailableWidth();

                            
                            // tableInf has three columns. Cells fill left to right, and a cell
                            // spanning rows blocks its column below it. So after cell00, cell10
                            // and cell20 (each of the last two spanning 7 rows), the next five
                            // cells all stack down column 0.
                            Table tableInf = new Table(UnitValue.CreatePercentArray(3)).UseAllAvailableWidth();

                            Table tblCod = new Table(UnitValue.CreatePercentArray(1)).UseAllAvailableWidth();

                            // Helvetica-Bold is one of the standard PDF fonts, so no font file is
                            // read. A new font object is created for every ticket.
                            PdfFont font = PdfFontFactory.CreateFont("Helvetica-Bold");

                            // Both paragraphs are wrappers: asiento receives the seat number, and
                            // parAsiento receives the origin/destination image.
                            Paragraph asiento = new Paragraph(); 

                            Paragraph parAsiento = new Paragraph();

                            

                            Cell CellIzq = new Cell();//Celda-Borde Izq
                            CellIzq.Add(image_img_talvirio);//Imagen Talvirio izquierda header
                            CellIzq.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                            // 240 + 200 + 100 fills the 540 points between the page margins.
                            CellIzq.SetMinWidth(240);
                            CellIzq.SetMinHeight(100);
                            CellIzq.SetBorder(Border.NO_BORDER);

                            Paragraph NumAsiento = new Paragraph("Asiento No. " + boleto.nAsiento.ToString())//No. Asiento
                             .SetFontSize(25).SetTextAlignment(TextAlignment.CENTER).SetFont(font);
                             
                            Cell CellCenter = new Cell();//Celda-Centro
                            CellCenter.SetMinWidth(200);
                            // The cell's RIGHT alignment is overridden by NumAsiento's own CENTER
                            // alignment. The colour set on the cell reaches the paragraph because
                            // the paragraph sets none.
                            CellCenter.Add(asiento.Add(NumAsiento))
                                           .SetVerticalAlignment(VerticalAlignment.MIDDLE)
                                           .SetTextAlignment(TextAlignment.RIGHT)
                                           .SetFontColor(WebColors.GetRGBColor("#253751"));
                            CellCenter.SetBorder(Border.NO_BORDER);

                            Cell CellRight = new Cell(); //Celda-Borde Derecho
                            CellRight.SetMinWidth(100);
                            CellRight.Add(image_asiento_img)
                            .SetVerticalAlignment(VerticalAlignment.MIDDLE)
                            .SetTextAlignment(TextAlignment.LEFT)
                            .SetPaddingLeft(15); //Asiento
                            CellRight.SetBorder(Border.NO_BORDER);


                            Encab.AddCell(CellIzq); //icon-izquierda
                            Encab.AddCell(CellCenter);//No. Asiento
                            Encab.AddCell(CellRight);//icon derecho

                            var Pasajero = new Cell()
                                .Add(new Paragraph("Nombre del Pasajero")
                                    .SetFontColor(WebColors.GetRGBColor("#253751"))
                                    .SetFontSize(20)
                                ).SetMinWidth(326)
                                .SetBorder(Border.NO_BORDER)
                                .SetFont(font);

                            var prec = new Cell()
                                .Add(new Paragraph("PRECIO: " + Costo)
                                    .SetFontColor(WebColors.GetRGBColor("#253751"))
                                    .SetFontSize(20)
                                ).SetMinWidth(200)
                                .SetTextAlignment(TextAlignment.RIGHT)
                                .SetBorder(Border.NO_BORDER)
                                .SetFont(font);

                            // Cell(1, 2) spans both columns of tableIn, so the name gets the full
                            // width of row 2.
                            var nomPas = new Cell(1, 2).Add(new Paragraph(boleto.cPasajero)
                                    .SetFontColor(WebColors.GetRGBColor("#253751"))
                                    .SetFontSize(20)).SetBorder(Border.NO_BORDER);

                            tableIn.AddCell(Pasajero);
                            tableIn.AddCell(prec);
                            tableIn.AddCell(nomPas);



                            var cell00 = new Cell().Add(new Paragraph("Tipo de boleto")//Primera sección - Izquierda - Contenido
                              .SetFontColor(WebColors.GetRGBColor("#253751"))
                                .SetFontSize(20)
                             ).SetMinWidth(250).SetFont(font)
                             .SetBorder(Border.NO_BORDER);
                            
                            parAsiento.Add(image_imgOD);

                            // Spanning 7 rows keeps the image beside the whole left-hand stack of
                            // labels and values, centred vertically.
                            Cell cell10 = new Cell(7, 1)
                                .Add(parAsiento)
                                .SetVerticalAlignment(VerticalAlignment.MIDDLE)
                                .SetTextAlignment(TextAlignment.RIGHT)
                                .SetBorder(Border.NO_BORDER);//Imagen Origen/Destino

                            var cell20 = new Cell(7, 1)
                                .SetBorder(Border.NO_BORDER);


                            Paragraph boleto1 = new Paragraph("Origen")
                                .SetFontSize(16)
                                .SetFontColor(WebColors.GetRGBColor("#253751"))
                                .SetFont(font)
                                .SetBorder(Border.NO_BORDER); //Primera sección - Derecha - Contenido


                            // ", Ver." is appended to both the origin name and the destination
                            // name.
                            Paragraph boleto2 = new Paragraph(selCorrida.EventoSeleccionado.cNomNod.ToString() + ", Ver.")
                                .SetFontSize(16)
                                .SetFontColor(WebColors.GetRGBColor("#253751"))
                                .SetBorder(Border.NO_BORDER); //Primera sección - Derecha - Contenido


                            Paragraph boleto11 = new Paragraph("Destino")
                                .SetFontSize(16)
                                .SetFontColor(WebColors.GetRGBColor("#253751"))
                                .SetFont(font)
                                .SetBorder(Border.NO_BORDER); //Primera sección - Derecha - Contenido


                            Paragraph boleto22 = new Paragraph(selCorrida.EventoSeleccionado.cNomDes.ToString() + ", Ver.")
                                .SetFontSize(16)
                                .SetFontColor(WebColors.GetRGBColor("#253751"))
                                .SetBorder(Border.NO_BORDER); //Primera sección - Derecha - Contenido


                            // Two spacers come before each label/value pair, so "Origen" and
                            // "Destino" line up lower in the tall spanning cell.
                            cell20.Add(newline);
                            cell20.Add(newline);
                            cell20.Add(boleto1);
                            cell20.Add(boleto2);
                            cell20.Add(newline);
                            cell20.Add(newline);
                            cell20.Add(boleto11);
                            cell20.Add(boleto22);

                            // The ticket's discount text is placed directly under the "Tipo de
                            // boleto" label in column 0.
                            var cell01 = new Cell()
                                            .Add(new Paragraph(boleto.cDescuento)//Primera sección - Izquierda - Contenido
                                                .SetFontColor(WebColors.GetRGBColor("#253751"))
                                                .SetFontSize(20)
                                            ).SetMinWidth(250)
                                            .SetBorder(Border.NO_BORDER);

                        

                            var cell21 = new Cell()
                                            .Add(new Paragraph("\n"))
                                            .SetBorder(Border.NO_BORDER);
                            var fecha = new Cell()
                                .Add(new Paragraph("Hora:")
                                    .SetFontSize(20)
                                    .SetFontColor(WebColors.GetRGBColor("#253751"))
                                ).SetMinWidth(250)
                                .SetFont(font)
                                .SetBorder(Border.NO_BORDER);

                            // The time has no space before the unit; for example, cHora "14:05"
                            // prints as "14:05Hrs.".
                            var horario = new Cell()
                                .Add(new Paragraph(cHora + "Hrs.")
                                    .SetFontSize(20)
                                    .SetFontColor(WebColors.GetRGBColor("#253751"))
                                ).SetMinWidth(250)
                                .SetBorder(Border.NO_BORDER);

                            var cell30 = new Cell()
                                            .Add(new Paragraph("Fecha:")
                                                .SetFontSize(20)
                                                .SetFontColor(WebColors.GetRGBColor("#253751"))
                                            ).SetMinWidth(250)
                                            .SetFont(font)
                                            .SetBorder(Border.NO_BORDER);

                            var cell31 = new Cell()
                               .Add(new Paragraph(cFecSal)
                               .SetFontSize(20)
                               .SetFontColor(WebColors.GetRGBColor("#253751"))
                               ).SetMinWidth(250)
                               .SetBorder(Border.NO_BORDER);

                            // This order fixes the layout: row 0 holds cell00 | cell10 | cell20,
                            // and then cell01, fecha, horario, cell30 and cell31 fill rows 1 to 5
                            // of column 0.
                            tableInf.AddCell(cell00);
                            tableInf.AddCell(cell10);
                            tableInf.AddCell(cell20);
                            tableInf.AddCell(cell01);
                            tableInf.AddCell(fecha);
                            tableInf.AddCell(horario);
                            tableInf.AddCell(cell30);
                            tableInf.AddCell(cell31);

                            // The folio is printed in red, above the conditions text.
                            var nroBol = new Cell()
                                .Add(new Paragraph("Folio: " + boleto.cBoleto)
                                    .SetFontSize(20)
                                    .SetFontColor(WebColors.GetRGBColor("#E40808"))
                                ).SetMinWidth(250)
                                .SetFont(font)
                                .SetBorder(Border.NO_BORDER);


                            string condiciones = "Estas son algunas consideraciones que debes de tener al usar nuestro servicio. " +
                            "Presentarse con 20 minutos de anticipación. " +
                            "Realizar el canje del boleto en la taquilla de la terminal donde realizará el viaje. "+
                            "Descuentos a menores e INAPAM 50% todo el año, presentando su credencial actualizada, sobre la tarifa real. ";

                            // The colour set on this Text takes precedence over the grey set on
                            // CondCan, so only this sentence shows in red inside the 8-point
                            // block.
                            Text CCancmensaje = new Text("Estos boletos no pueden ser cancelados.")
                                              .SetFontColor(WebColors.GetRGBColor("#FF0000"));

                            string condiciones2 = " Los boletos podrán ser cambiados por otra Fecha/Hora 3 horas antes del horario seleccionado. " +
                                "Para Solicitar Facturación enviar al correo electrónico: (facturas@boletos.example) con el comprobante de compra escaneado y sus datos Físcales. " +
                                "Tiene derecho a viajar con una maleta de 25Kgs.";

                            Paragraph condiciones_p = new Paragraph()
                                .Add(new Text(condiciones))
                                .Add(CCancmensaje)
                                .Add(new Text(condiciones2));

                            // The size, colour, font and justification are set on the cell and are
                            // inherited by every Text in condiciones_p that does not set its own.
                            var CondCan = new Cell()
                                .Add(condiciones_p)
                                .SetFontSize(8)
                                .SetFontColor(WebColors.GetRGBColor("#777777"))
                                .SetMinWidth(250).SetFont(font)
                                .SetTextAlignment(TextAlignment.JUSTIFIED )
                                .SetBorder(Border.NO_BORDER);

                            var Agradec = new Cell()
                                .Add(new Paragraph("Gracias por su Compra")
                                    .SetFontSize(20)
                                    .SetFontColor(WebColors.GetRGBColor("#253751"))
                                ).SetMinWidth(250).SetFont(font)
                                .SetTextAlignment(TextAlignment.CENTER)
                                .SetBorder(Border.NO_BORDER);

                            // This digit is the only part of the QR payload that depends on the
                            // device.
                            if (plat == "iOS")
                            {
                                cCvePlat = "3";
                            }
                            else
                            {
                                cCvePlat = "2";
                            }

                            // Generación del codigo QR
                            string QR = "06091000" + cCvePlat;

                            // Desglosar el número por el '-'
                            string[] partes = boleto.cBoleto.Split('-');

                            // Obtener la parte después del '-'
                            string desgloseBoleto = partes.Length > 1 ? partes[1] : "";


                            // Left zero-padding of the folio suffix to 7 characters. If the folio
                            // has no '-', the suffix is empty and becomes "0000000". If the suffix
                            // is longer than 7, restar is negative, new string throws, and the
                            // run ends before document.Close with the error passed on.
                            int restar = 7 - desgloseBoleto.Length;
                            string cerosFolio = new string('0', restar); //Cadena del faltante


                            // The cast drops the decimals; for example, 85.99 becomes 85.
                            // restarPrice is 2 for "85", which gives "00", but a price of 10000 or
                            // more makes it negative, and new string then throws the same way as
                            // the folio padding.
                            int precioint = (int)boleto.nPrecio;

                            int restarPrice = 4 - precioint.ToString().Length;
                            string cerosPrecio = new string('0', restarPrice); //Cadena del faltante

                            // Worked example on Android, with folio "A-123" and a price of 85.50:
                            // "06091000" + "2" + "0000" + "123" + "00" + "85" + "06" gives
                            // "0609100020000123008506".
                            string CadenaQR = QR + cerosFolio + desgloseBoleto + cerosPrecio + precioint.ToString() + "06";

                            BarcodeQRCode barcodeQr = new BarcodeQRCode(CadenaQR);

                            // The QR code is drawn in black as a vector form XObject that belongs
                            // to pdf. It is then scaled to a 100 × 100 point image.
                            PdfFormXObject QrCode = barcodeQr.CreateFormXObject(ColorConstants.BLACK, pdf);

                            Image qrcode = new Image(QrCode).SetWidth(100).SetHeight(100);

                            Cell qrcell = new Cell() 
                            .Add(new Paragraph().Add(qrcode))
                            .SetTextAlignment(TextAlignment.CENTER)
                            .SetBorder(Border.NO_BORDER);

                            // A single column stacks these rows from top to bottom: folio,
                            // conditions, QR code and thanks.
                            tblCod.AddCell(nroBol); //Folio
                            tblCod.AddCell(CondCan);
                            tblCod.AddCell(qrcell);
                            tblCod.AddCell(Agradec);

                            LineSeparator ls = new LineSeparator(new SolidLine()); //Linea de separación final.

                            // The header and footer have fixed positions, so they take no space in
                            // the flow. The tables fill downward from the top margin in the order
                            // they are added.
                            document.Add(image_header_img);//imagen-talvirio header
                            document.Add(Encab);//Tabla del Header
                            document.Add(newline);
                            document.Add(tableIn);//Pasajero - Precio
                            document.Add(tableInf);//Tipo de boleto - Origen/Destino - Hora - Fecha
                            document.Add(tblCod);
                            document.Add(newline);
                            document.Add(image_footer_img);//imagen-talvirio footer

                            // iteracion only decides whether a page break comes before the ticket,
                            // so the first ticket stays on page 1.
                            iteracion += 1;
                        }
                        // The file on disk is complete only after this call.
                        document.Close();
                    }                                        
                }
            }
            catch (Exception)
            {
                // An exception from any step, including asset loading and the padding above, stops
                // the run here and reaches the caller, so no incomplete file is taken for the ticket.
                throw;
            }
        }
    }
}
