// Stands in for CommunityToolkit.Maui's EventToCommandBehavior (the package is not served here):
// runs `Command` when the element it is attached to raises the event named `EventName`. It takes
// the element's BindingContext, so `Command` binds to the page's view model.
using System.Reflection;
using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Behaviors;

public class EventToCommandBehavior : Behavior<VisualElement>
{
    public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));
    public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

    public string? EventName { get => (string?)GetValue(EventNameProperty); set => SetValue(EventNameProperty, value); }
    public ICommand? Command { get => (ICommand?)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

    protected override void OnAttachedTo(VisualElement elemento)
    {
        base.OnAttachedTo(elemento);
        BindingContext = elemento.BindingContext;
        elemento.BindingContextChanged += (_, _) => BindingContext = elemento.BindingContext;
        var evento = elemento.GetType().GetEvent(EventName!)!;
        evento.AddEventHandler(elemento, Delegate.CreateDelegate(evento.EventHandlerType!, this,
            GetType().GetMethod(nameof(AlOcurrir), BindingFlags.NonPublic | BindingFlags.Instance)!));
    }

    void AlOcurrir(object? sender, EventArgs e)
    {
        if (Command?.CanExecute(null) == true)
            Command.Execute(null);
    }
}
