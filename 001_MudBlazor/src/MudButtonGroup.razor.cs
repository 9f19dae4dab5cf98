using System.Diagnostics.CodeAnalysis;
using Microsoft.AspNetCore.Components;

namespace MudBlazor
{
    /// <summary>
    /// MudButtonGroup displays groups of buttons.
    /// </summary>
    public partial class MudButtonGroup : MudComponentBase
    {
        /// <summary>
        /// If true, a width of 100% is applied to the buttons.
        /// </summary>
        [Parameter]
        [Category("Appearance")]
        public bool FullWidth { get; set; }

        /// <summary>
        /// The buttons shown in the group.
        /// </summary>
        [Parameter]
        public RenderFragment? ChildContent { get; set; }
    }
}
