/*
 * Backs the PDF ticket viewer. On appearing it loads the PDF source from RepositoryService into
 * PdfSource, and it offers commands to open the saved ticket in another app, share it, or go back
 * to the main page. The open and share commands both build the path from the local application
 * data folder and App.Namepdf, so they point at the same file.
 */
using System;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Storage;
using System.IO;
using RenmeRel.Services;
using Microsoft.Maui.ApplicationModel.DataTransfer;

namespace RenmeRel.ViewModels;

public partial class VerPDFViewModel : ObservableObject
{
    /// <summary>
    /// The generated PdfSource property raises change notifications, so the bound viewer reloads
    /// whenever ChangeUri assigns it.
    /// </summary>
    [ObservableProperty]
    string? pdfSource;

    [ObservableProperty]
    bool isHorizontal;

    readonly RepositoryService _repository = new RepositoryService();

        public VerPDFViewModel()
        {
          
        }

        [RelayCommand]
        void Appearing()
        {
            ChangeUri();
        }

        [RelayCommand]
        void ChangeUri()
        {
            PdfSource = _repository.GetPdfSource();
        }

        [RelayCommand]
        async Task CopyFileToAppDataDirectory()
        {
            var documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // If no name is stored yet, one is built from the current time to the minute in
            // yyyyMMdd_HHmm form and saved to App.Namepdf. The share command then reuses that same
            // name. The file's existence is not checked here.
            if (App.Namepdf == "" || App.Namepdf == String.Empty)
            {
                App.Namepdf = "BoletoTalvirioPlus" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".pdf";
            }
            string destinationPath = Path.Combine(documentsPath, App.Namepdf);

            await Launcher.OpenAsync(new OpenFileRequest
            {
                Title = "Guardar Boleto",
                File = new ReadOnlyFile(destinationPath)
            });

        }

        [RelayCommand]
        async Task Finalizar()
        {
            // The new MainPage is pushed modally on the UI thread. After that, if the root page is
            // a NavigationPage, its stack is popped back to the root.
            Application.Current.Dispatcher.Dispatch(() =>
            {
                App.Current.MainPage.Navigation.PushModalAsync(new MainPage());

            });

            if (Application.Current.MainPage is NavigationPage navigationPage)
            {
                await navigationPage.PopToRootAsync();
            }
        }

        [RelayCommand]
        public async Task ShareFile()
        {
        var documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        if (App.Namepdf == "" || App.Namepdf == String.Empty)
        {
            App.Namepdf = "BoletoTalvirioPlus" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".pdf";
        }
        string destinationPath = Path.Combine(documentsPath, App.Namepdf);
        // The path is built the same way as in CopyFileToAppDataDirectory, so the file that is
        // shared is the one that was opened.
        await Share.Default.RequestAsync(new ShareFileRequest
        {
            Title = "Share PDF",
            File = new ShareFile(destinationPath)
        });
    }
        
}
