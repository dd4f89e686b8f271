/*
 * Exposes the live-account creation error text from MobileStrings. The using alias binds
 * ICreateLiveAccountMessages to the Common.ViewModels.Login interface, so both the export and the
 * implementation target that type.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using ICreateLiveAccountMessages = Common.ViewModels.Login.ICreateLiveAccountMessages;

namespace Common.ViewModels.Login.TradingAccountsWindow.Pages.CreateAccount;

[Export(InstanceKind.Single, typeof(ICreateLiveAccountMessages))]
public class CreateLiveAccountMessages : ICreateLiveAccountMessages
{
    public string CanNotCreateAccount => MobileStrings.AccountWindow_CouldNotCreateLiveAccountIfTheProblemPersistsPleaseContactSupport;
}
