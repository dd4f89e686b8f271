using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Main.BalanceLine;

/// <summary>
/// Service pro správu viditelnosti zobrazení Balance na hlavní obrazovce.
/// Toto zobrazení (typicky reprezentující aktuální stav účtu uživatele) lze
/// skrýt nebo zobrazit podle aktuální potřeby nebo uživatelských preferencí.
/// Servise udržuje stav viditelnosti a vyvolá událost při změně.
/// </summary>
[Export(InstanceKind.Single, typeof (IBalanceLineVisibilityService))]
public class BalanceLineVisibilityService : IBalanceLineVisibilityService
{
    // Visibility is kept in the shared status panel memento, so it is remembered with the other
    // status panel settings.
    private readonly StatusPanelMemento _statusPanelMemento;

    /// <summary>
    /// Konstruktor přijímá memento (persistence objekt) pro sledování stavu status panelu.
    /// </summary>
    public BalanceLineVisibilityService(StatusPanelMemento statusPanelMemento)
    {
        _statusPanelMemento = statusPanelMemento;
    }

    public event Action? IsVisibleChanged;

    /// <summary>
    /// Nastavuje nebo získává aktuální viditelnost balance line. Při změně hodnoty
    /// se vyvolá událost IsVisibleChanged.
    /// </summary>
    public bool IsVisible
    {
        get
        {
            return _statusPanelMemento.IsVisible;
        }
        set
        {
            // No event on an unchanged value, so bindings are not refreshed for nothing.
            if (_statusPanelMemento.IsVisible == value)
            {
                return;
            }
            _statusPanelMemento.IsVisible = value;
            IsVisibleChanged?.Raise();
        }
    }
}
