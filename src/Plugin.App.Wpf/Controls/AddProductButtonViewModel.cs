/*
 * Adds one unit of the product chosen on a button to the open order when the command runs.
 * AddProductCommand wraps AddProduct, which starts a task that runs the work on the dispatcher of
 * the current screen's view. If the product has group modifiers, the user is sent to a modifier
 * dialog instead. Otherwise an edit session adds the item plus every simple modifier with a
 * positive minimum amount, then submits. Failures inside that work are logged and shown as an
 * error message rather than rethrown, and Dispose ends the subscription to the command's
 * exceptions.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Plugin.App.Models.SailPlay;
using Plugin.App.Wpf.ViewModels;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Resto.Front.Api;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Exceptions;
using Serilog;

namespace Plugin.App.Wpf.Controls;

public class AddProductButtonViewModel : ReactiveObject, IDisposable
{
    /// <summary>
    /// Holds the subscription to AddProductCommand.ThrownExceptions so that Dispose can release it.
    /// </summary>
    private readonly CompositeDisposable _disposables;
    private readonly AddProductButton _view;
    private readonly ILogger _logger;
    /// <summary>
    /// Supplies everything AddProduct reads: id, name, order, services, screen and credentials. It
    /// must be set before the command runs.
    /// </summary>
    [Reactive] public AddProductItem Product { get; set; }
    /// <summary>
    /// Инициализация <see cref="AddProductButtonViewModel"/>
    /// </summary>
    public AddProductButtonViewModel(AddProductButton view,
        ILogger logger)
    {
        _view = view;
        /// Комманда обработки добавления позиции
        AddProductCommand = ReactiveCommand.CreateFromObservable(AddProduct);

        // With a subscriber present, ReactiveUI does not route command errors to its default
        // handler; the empty body means such errors are dropped.
        _disposables = new CompositeDisposable(AddProductCommand.ThrownExceptions.Subscribe(ex =>
        {

        }));
        _logger = logger;
    }
    
    public ReactiveCommand<Unit, Unit> AddProductCommand { get; }
    /// <summary>
    /// Обработка добавления позиции в чек
    /// </summary>
    private IObservable<Unit> AddProduct()
    {
        // The command completes when the inner task finishes.
        return Observable.StartAsync(() =>
        {
            return Task.Factory.StartNew(() =>
            {
                // Work is done only when the screen is an AppRouterScreen with a view; otherwise
                // the command completes without changing anything.
                if ((Product.Screen as AppRouterScreen)?.View is { } view)
                {
                    // Invoke blocks the task until the UI work returns, so the command finishes
                    // only after the item is added or the dialog is opened.
                    view.Dispatcher.Invoke(() =>
                    {
                        try
                        {
                            _logger?.Information("Начата попытка добавления продукта '" + Product?.Name + "'.");

                            // A missing order or operation service ends the attempt with no user
                            // message.
                            if (Product.Order == null)
                                return;
                            if (Product.OperationService == null)
                                return;

                            var product = Product.OperationService.GetProductById(productId: Product.Id);
                            // The item goes to the order's first guest, or null when the order has
                            // no guests.
                            var guest = Product.Order.Guests.FirstOrDefault();

                            var groupModifiers =
                                Product.OperationService.GetGroupModifiers(current: product, priceCategory: null);

                            // When group modifiers exist, adding the product is left to the
                            // modifier dialog, so nothing is submitted here.
                            if (groupModifiers.Any())
                            {
                                _logger?.Information("Для продукта '" + Product?.Name + "' есть модификаторы.");
                                Product.ViewService.NavigateToModifyChangeDialog(
                                    currentScreen: Product.Screen,
                                    fromItem: Product, groupModifiers: groupModifiers);
                                return;
                            }

                            var simpleModifiers = Product.OperationService.GetSimpleModifiers(current: product, priceCategory: null);

                            var editSession = Product.OperationService.CreateEditSession();
                            // Reloads the order by id so the new item is added against the order's
                            // current state, not the copy held in Product.
                            var updatedOrder = Product.OperationService.GetOrderById(id: Product.Order.Id);

                            var orderStub = editSession.AddOrderProductItem(
                                amount: Decimal.One,
                                product: product,
                                order: updatedOrder,
                                guest: guest,
                                size: null,
                                courseId: (OrderItemCourse)(-1),
                                price: null);
                            if (simpleModifiers != null && simpleModifiers.Any())
                            {
                                foreach (var mod in simpleModifiers)
                                {
                                    // Only modifiers with a positive minimum amount are added
                                    // automatically; optional ones are skipped.
                                    if (mod.MinimumAmount > 0)
                                    {
                                        _logger?.Debug(
                                            "У продукта был обязательный SimpleModifier {Name}. Будет автоматически добавлен вместе " +
                                            "с блюдом.", mod.Product.Name);
                                        var parentModifiersForCurrentModifier =
                                            Product.OperationService.GetGroupModifiers(
                                                current: mod.Product, priceCategory: null);
                                        // Finds the modifier group whose items contain this
                                        // modifier's product; if none matches, groupStub is passed
                                        // as null.
                                        var parentModifier = parentModifiersForCurrentModifier?.FirstOrDefault(x =>
                                            x.Items.Any(a => a.Product.Id == mod.Product.Id));

                                        // Uses the larger of default and minimum: default 1 with
                                        // minimum 2 gives 2, default 3 with minimum 2 gives 3.
                                        editSession.AddOrderModifierItem(
                                            amount: mod.DefaultAmount > mod.MinimumAmount
                                                ? mod.DefaultAmount
                                                : mod.MinimumAmount,
                                            product: mod.Product,
                                            groupStub: parentModifier?.ProductGroup,
                                            orderStub: Product.Order,
                                            parentStub: orderStub);
                                    }
                                }
                            }

                            // Nothing reaches the order before this call; an exception earlier
                            // leaves the session unsubmitted.
                            Product.OperationService.SubmitChanges(session: editSession,
                                credentials: Product.Credentials);

                            _logger?.Information("Блюдо без модификаторов '" + product?.Name + "' было добавлено.");

                            Product.OperationService.AddNotificationMessage(message: "Блюдо '" + product?.Name + "' было добавлено.");
                        }
                        catch (EntityNotFoundException ex)
                        {
                            // Raised when a product or order cannot be found by id; the user sees
                            // only the generic failure text.
                            _logger?.Error(
                                "[ViewModel] When adding a gift item, no product was found with {ProductId}. Error: {ErrorMessage}",
                                nameof(AddProductButtonViewModel),
                                Product.Id, ex.Message);
                            Product.OperationService.AddErrorMessage(message: "Не удалось добавить позицию.");
                        }
                        catch (ConstraintViolationException ex)
                        {
                            _logger?.Error(exception: ex, "[ViewModel] Не удалось добавить позицию.",
                                nameof(AddProductButtonViewModel), ex.Message);
                            Product.OperationService.AddErrorMessage(message: "Не удалось добавить позицию.");
                        }
                        catch (Exception e)
                        {
                            // Catches every other error, so failures in this block do not reach
                            // the command's ThrownExceptions.
                            _logger?.Error(exception: e, "[ViewModel] Не удалось добавить позицию.",
                                nameof(AddProductButtonViewModel), e.Message);
                            Product.OperationService.AddErrorMessage(message: "Не удалось добавить позицию.");
                        }
                    });
                }
            });
        }, RxApp.MainThreadScheduler);
    }

    public void Dispose()
    {
        // Disposing the composite ends the ThrownExceptions subscription.
        _disposables?.Dispose();
    }
}
