using System.Windows;
using ReactiveUI;

namespace Plugin.App.Wpf.ViewModels;

/// <summary>
/// Экран плагина с окном, в диспетчере которого работают его элементы
/// </summary>
public class AppRouterScreen : ReactiveObject, IScreen
{
    public RoutingState Router { get; } = new RoutingState();
    /// <summary>
    /// While null, dialogs opened over this screen get no owner.
    /// </summary>
    public Window View { get; set; }
}
