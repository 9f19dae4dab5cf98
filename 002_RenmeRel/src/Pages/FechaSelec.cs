/*
 * Shows a single MudDatePicker in dialog mode at /Fecha, bound two-way to date through its Date
 * and DateChanged parameters, with an inline style rule that gives the picker container a white
 * background.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Configuration;
using MudBlazor;

namespace RenmeRel.Pages
{
    [Route("/Fecha")]
    public class FechaSelec : ComponentBase
    {
        DateTime? date = DateTime.Today;
        ElementReference cFecMos;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.OpenComponent<MudDatePicker>(1);
            builder.AddComponentParameter(2, "Class", "custom-datepicker");
            builder.AddComponentParameter(3, "Color", Color.Primary);
            builder.AddComponentParameter(4, "PickerVariant", PickerVariant.Dialog);
            builder.AddComponentParameter(5, "Label", "Basic example");
            builder.AddComponentParameter(6, "Date", date);
            // Without this callback, the picked value would not reach date, and the next render
            // would send the old value back to the picker.
            builder.AddComponentParameter(7, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, valor => date = valor));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(8, "<style>\r\n    .custom-datepicker .mud-picker-container {\r\n        background-color: #FFFFFF;\r\n    }\r\n</style>");
        }

        protected override void OnInitialized()
        {
           
        }
    }
}
