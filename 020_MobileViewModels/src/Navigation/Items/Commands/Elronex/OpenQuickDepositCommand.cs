/*
 * When run, this command asks the browser service to show the quick deposit page. It keeps no
 * state besides that service, and its Export attribute registers one instance per lifetime scope.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.ELRONEX;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Navigation.Items.Commands.Elronex
{
    [Export(InstanceKind.PerLifetimeScope, typeof(IOpenQuickDepositCommand))]
    public class OpenQuickDepositCommand : MobileCommandBase, IOpenQuickDepositCommand
    {
        private readonly IElronexBrowserService _browserService;

        public OpenQuickDepositCommand(IElronexBrowserService browserService)
        {
            _browserService = browserService;
        }

        protected override void ExecuteForMainThread()
        {
            _browserService.ShowQuickDepositPage();
        }
    }
}
