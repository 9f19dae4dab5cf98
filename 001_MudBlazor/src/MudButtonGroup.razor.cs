using System.Diagnostics.CodeAnalysis;
using Microsoft.AspNetCore.Components;
using MudBlazor.Utilities;

namespace MudBlazor
{
    /// <summary>
    /// MudButtonGroup displays groups of buttons.
    /// </summary>
    public class MudButtonGroup : MudComponentBase
    {
        /// <summary>
        /// If true, a width of 100% is applied to the buttons.
        /// </summary>
        [Parameter]
        [Category("Appearance")]
        public bool FullWidth { get; set; }
    }
}
