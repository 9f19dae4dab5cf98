namespace RenmeRel
{
    /// <summary>
    /// The app's start page. On the phone its web view shows the Blazor root `Main`; here a
    /// browser shows it, so the page holds no control. Pushing a new one returns to the start.
    /// </summary>
    public class MainPage : ContentPage
    {
    }
}
