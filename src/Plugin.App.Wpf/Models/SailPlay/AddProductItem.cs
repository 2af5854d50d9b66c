/*
 * Groups an item's id and name with the screen, order, operation service, credentials and view
 * service. ViewService and ModifyChangeDialog receive it whole, and the dialog takes its title
 * from Name.
 */
using System;
using Plugin.App.Wpf.Services;
using ReactiveUI;
using Resto.Front.Api;
using Resto.Front.Api.Data.Orders;

namespace Plugin.App.Models.SailPlay;

/// <summary>
/// Позиция SailPlay, которую кнопка добавляет в заказ
/// </summary>
public class AddProductItem
{
    public Guid Id { get; set; }
    public string Name { get; set; }
    public IScreen Screen { get; set; }
    public IOrder Order { get; set; }
    public IOperationService OperationService { get; set; }
    public ICredentials Credentials { get; set; }
    public ViewService ViewService { get; set; }
}
