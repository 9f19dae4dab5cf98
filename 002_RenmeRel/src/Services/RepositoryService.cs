/*
 * Builds the full path of the ticket PDF in the local application data folder. On first use it
 * fixes App.Namepdf, so later callers, such as EmailService, open the same file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace RenmeRel.Services;
internal class RepositoryService
{
    readonly Queue<string> _pdfs = new();

    public string GetPdfSource()
    {
        string appDataPath;
      
        appDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
        if (App.Namepdf == "" || App.Namepdf == string.Empty)
        {
            // The name uses the pattern yyyyMMdd_HHmm, so it stays fixed until App.Namepdf is
            // cleared again.
            App.Namepdf = "BoletoTalvirioPlus" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".pdf";
        }
        string filePath = Path.Combine(appDataPath, App.Namepdf);

        return filePath;
    }
}
