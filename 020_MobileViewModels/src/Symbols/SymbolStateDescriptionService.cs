/*
 * Shows the user an information popup about a given symbol state, titled with the localized
 * symbol-status string and using the state's tooltip text as its body. Each call builds a new
 * popup through the injected factory and shows it immediately.
 */
using Common.Domain.PopupNotifications;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Symbols;

[Export(InstanceKind.Single, typeof(ISymbolStateDescriptionService))]
public class SymbolStateDescriptionService : ISymbolStateDescriptionService
{
    private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;

    public SymbolStateDescriptionService(ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory)
    {
        _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;
    }

    public void DescribeSymbolState(SymbolState symbolState)
    {
        _singleStatePopupNotificationFactory
            .CreateInformation(MobileStrings.SymbolStatus, symbolState.ToToolTip())
            .Show();
    }
}
