/*
 * Holds the user's show-status-panel setting in StatusPanelMemento and announces changes to it.
 * One shared instance is exported under both the receiver and the reporter interfaces: the setter
 * is for writing, and the property and event are for reading and subscribing.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Main.BalanceLine;

[Export(InstanceKind.Single, typeof (IBalanceLineShowStatusPanelSettingReceiverService), typeof (IBalanceLineShowStatusPanelSettingReporterService))]
public class BalanceLineShowStatusPanelSettingReporterService(StatusPanelMemento statusPanelMemento) : IBalanceLineShowStatusPanelSettingReporterService, IBalanceLineShowStatusPanelSettingReceiverService
{
    private readonly StatusPanelMemento _statusPanelMemento = statusPanelMemento;

    /// <inheritdoc />
    /// <exception cref="T:Core.Framework.Extension.Threading.Asserts.ThreadAssertException">Nepovedlo se odchytit hlavní vlákno.</exception>
    public void SetShowStatusPanelSetting(bool value)
    {
        ThreadAssert.IsMain();
        // Setting the same value is a no-op, so ShowStatusPanelSettingChanged fires only on a real
        // change, and subscribers such as BalanceLineViewModel do not refresh needlessly.
        if (_statusPanelMemento.ShowStatusPanelSetting == value)
        {
            return;
        }
        _statusPanelMemento.ShowStatusPanelSetting = value;
        ShowStatusPanelSettingChanged.Raise();
    }

    /// <inheritdoc />
    /// <exception cref="T:Core.Framework.Extension.Threading.Asserts.ThreadAssertException">Nepovedlo se odchytit hlavní vlákno.</exception>
    public bool ShowStatusPanelSetting
    {
        get
        {
            // Reads are held to the main thread as well, matching the setter.
            ThreadAssert.IsMain();
            return _statusPanelMemento.ShowStatusPanelSetting;
        }
    }

    /// <inheritdoc />
    public event Action ShowStatusPanelSettingChanged;
}
