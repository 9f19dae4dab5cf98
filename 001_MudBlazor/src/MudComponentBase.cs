using Microsoft.AspNetCore.Components;

namespace MudBlazor
{
    /// <summary>
    /// The base of the part's components.
    /// </summary>
    public abstract class MudComponentBase : ComponentBase
    {
    }
}
