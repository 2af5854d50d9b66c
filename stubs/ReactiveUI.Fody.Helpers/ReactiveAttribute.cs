// Стаб: атрибут из ReactiveUI.Fody, которого нет в реестре NuGet. Без ткача Fody
// свойство с ним не уведомляет об изменениях.
using System;

namespace ReactiveUI.Fody.Helpers;

/// <summary>
/// Помечает свойство как реактивное
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class ReactiveAttribute : Attribute
{
}
