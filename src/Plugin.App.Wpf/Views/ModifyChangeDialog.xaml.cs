/*
 * Opens a window titled with the item's name that lists the product name of every child modifier
 * across all given group modifiers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Plugin.App.Models.SailPlay;
using Resto.Front.Api;

namespace Plugin.App.Wpf.Views;

public partial class ModifyChangeDialog : Window
{
    /// <summary>
    /// Инициализация <see cref="ModifyChangeDialog"/>: модификаторы позиции <paramref name="item"/>
    /// </summary>
    public ModifyChangeDialog(AddProductItem item, IReadOnlyList<IProductGroupModifier> groupModifiers)
    {
        InitializeComponent();
        Title = item.Name;
        // SelectMany joins the groups in order, so groups of 2 and 3 items give 5 names. The query
        // is deferred, so the names are read when the list enumerates it.
        ModifiersList.ItemsSource = groupModifiers.SelectMany(modifier => modifier.Items)
            .Select(modifier => modifier.Product.Name);
    }
}
