namespace RenmeRel
{
    /// <summary>
    /// The app's start page. On the phone its web view shows the Blazor root `Main`; here a
    /// browser shows it, so the page holds no control. Pushing a new one returns to the start:
    /// each open browser's `Main` hears `Puesta` and loads "/" again, as a new web view would.
    /// </summary>
    public class MainPage : ContentPage
    {
        internal static event Action Puesta;

        public MainPage() => Puesta?.Invoke();
    }
}
