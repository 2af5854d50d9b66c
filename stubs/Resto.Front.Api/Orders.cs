// Стаб: объявления заказов API плагинов iikoFront (Resto.Front.Api); реализации даёт сам iikoFront.
using System;
using System.Collections.Generic;

namespace Resto.Front.Api.Data.Orders;

/// <summary>
/// Заказ
/// </summary>
public interface IOrder
{
    Guid Id { get; }
    IReadOnlyList<IOrderGuestItem> Guests { get; }
}

/// <summary>
/// Гость заказа
/// </summary>
public interface IOrderGuestItem
{
}

/// <summary>
/// Позиция, добавленная в заказ в сессии редактирования
/// </summary>
public interface IOrderProductItemStub
{
}

/// <summary>
/// Курс подачи позиции
/// </summary>
public enum OrderItemCourse
{
}
