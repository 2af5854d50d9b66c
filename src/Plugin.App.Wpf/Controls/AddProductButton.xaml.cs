/*
 * Creates a button control for one SailPlay item and gives it a view model that receives this
 * control and the shared Serilog logger.
 */
using System.Windows.Controls;
using Plugin.App.Models.SailPlay;
using Serilog;

namespace Plugin.App.Wpf.Controls;

public partial class AddProductButton : UserControl
{
    /// <summary>
    /// Инициализация <see cref="AddProductButton"/> для позиции <paramref name="product"/>
    /// </summary>
    public AddProductButton(AddProductItem product)
    {
        InitializeComponent();
        // Product is assigned by the initializer after the view model's constructor returns, so
        // that constructor cannot read it.
        DataContext = new AddProductButtonViewModel(view: this, logger: Log.Logger) { Product = product };
    }
}
