using System.Collections.Generic;
using Plugin.App.Models.SailPlay;
using Plugin.App.Wpf.ViewModels;
using Plugin.App.Wpf.Views;
using ReactiveUI;
using Resto.Front.Api;

namespace Plugin.App.Wpf.Services;

/// <summary>
/// Открытие окон плагина
/// </summary>
public class ViewService
{
    /// <summary>
    /// Открытие диалога модификаторов позиции поверх окна экрана
    /// </summary>
    public void NavigateToModifyChangeDialog(IScreen currentScreen, AddProductItem fromItem,
        IReadOnlyList<IProductGroupModifier> groupModifiers)
    {
        // A screen that is not an AppRouterScreen, or whose View is null, leaves Owner null, so
        // the dialog belongs to no window.
        var dialog = new ModifyChangeDialog(item: fromItem, groupModifiers: groupModifiers)
        {
            Owner = (currentScreen as AppRouterScreen)?.View
        };
        // ShowDialog is modal and returns only after the dialog closes.
        dialog.ShowDialog();
    }
}
