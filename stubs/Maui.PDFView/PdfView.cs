// Stands in for the `Maui.PDFView` package's PdfView (not served here): a view that holds the PDF
// to show (`Uri`) and its page direction (`IsHorizontal`). No platform draws it here.
using Microsoft.Maui.Controls;

namespace Maui.PDFView;

public class PdfView : View
{
    public static readonly BindableProperty UriProperty = BindableProperty.Create(nameof(Uri), typeof(string), typeof(PdfView));
    public static readonly BindableProperty IsHorizontalProperty = BindableProperty.Create(nameof(IsHorizontal), typeof(bool), typeof(PdfView), false);

    public string? Uri { get => (string?)GetValue(UriProperty); set => SetValue(UriProperty, value); }
    public bool IsHorizontal { get => (bool)GetValue(IsHorizontalProperty); set => SetValue(IsHorizontalProperty, value); }
}
