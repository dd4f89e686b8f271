/*
 * Exposes the demo-account creation error text from MobileStrings; the expression-bodied property
 * reads the resource on each access instead of caching it.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.Login.TradingAccountsWindow.Pages.CreateAccount;

[Export(InstanceKind.Single, typeof(ICreateDemoAccountMessages))]
public class CreateDemoAccountMessages : ICreateDemoAccountMessages
{
    public string CanNotCreateAccount => MobileStrings.CouldNotCreateDemoAccountIfTheProblemPersistsPleaseContactSupport;
}
