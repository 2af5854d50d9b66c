// Стаб: исключения API плагинов iikoFront (Resto.Front.Api), которые бросает сам iikoFront.
using System;

namespace Resto.Front.Api.Exceptions;

/// <summary>
/// Сущность не найдена
/// </summary>
public class EntityNotFoundException : Exception
{
}

/// <summary>
/// Нарушено ограничение при изменении заказа
/// </summary>
public class ConstraintViolationException : Exception
{
}
