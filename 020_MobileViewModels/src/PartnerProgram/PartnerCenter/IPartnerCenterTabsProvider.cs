/*
 * Supplies the partner center's tab view models and is disposable.
 */
using System;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    public interface IPartnerCenterTabsProvider : IDisposable
    {
        ITabViewModel[] Tabs { get; }
    }
}
