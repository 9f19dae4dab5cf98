/*
 * Page that loads its XAML layout and binds a new VerPDFViewModel as its data context.
 */
using RenmeRel.ViewModels;
using Maui.PDFView;
using Microsoft.Maui.Controls;

namespace RenmeRel.Pages;

public partial class VerPDF : ContentPage
{
	public VerPDF()
	{
		InitializeComponent();
		BindingContext = new VerPDFViewModel();
	}
}
