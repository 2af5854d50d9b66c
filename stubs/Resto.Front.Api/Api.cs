// Стаб: объявления API плагинов iikoFront (Resto.Front.Api), которого нет в реестре NuGet.
// Реализации даёт сам iikoFront, передавая их плагину; здесь только то, что вызывает плагин.
using System;
using System.Collections.Generic;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api;

/// <summary>
/// Сервис операций iikoFront
/// </summary>
public interface IOperationService
{
    IProduct GetProductById(Guid productId);
    IReadOnlyList<IProductGroupModifier> GetGroupModifiers(IProduct current, IPriceCategory priceCategory);
    IReadOnlyList<ISimpleModifier> GetSimpleModifiers(IProduct current, IPriceCategory priceCategory);
    IEditSession CreateEditSession();
    IOrder GetOrderById(Guid id);
    void SubmitChanges(IEditSession session, ICredentials credentials);
    void AddNotificationMessage(string message);
    void AddErrorMessage(string message);
}

/// <summary>
/// Сессия редактирования заказа
/// </summary>
public interface IEditSession
{
    IOrderProductItemStub AddOrderProductItem(decimal amount, IProduct product, IOrder order, IOrderGuestItem guest,
        IProductSize size, OrderItemCourse courseId, decimal? price);
    void AddOrderModifierItem(int amount, IProduct product, IProductGroup groupStub, IOrder orderStub,
        IOrderProductItemStub parentStub);
}

/// <summary>
/// Учётные данные пользователя iikoFront
/// </summary>
public interface ICredentials
{
}

/// <summary>
/// Продукт номенклатуры
/// </summary>
public interface IProduct
{
    Guid Id { get; }
    string Name { get; }
}

/// <summary>
/// Группа номенклатуры
/// </summary>
public interface IProductGroup
{
}

/// <summary>
/// Размер продукта
/// </summary>
public interface IProductSize
{
}

/// <summary>
/// Ценовая категория
/// </summary>
public interface IPriceCategory
{
}

/// <summary>
/// Групповой модификатор продукта
/// </summary>
public interface IProductGroupModifier
{
    IProductGroup ProductGroup { get; }
    IReadOnlyList<IChildModifier> Items { get; }
}

/// <summary>
/// Элемент группового модификатора
/// </summary>
public interface IChildModifier
{
    IProduct Product { get; }
}

/// <summary>
/// Простой модификатор продукта
/// </summary>
public interface ISimpleModifier
{
    IProduct Product { get; }
    int DefaultAmount { get; }
    int MinimumAmount { get; }
}
