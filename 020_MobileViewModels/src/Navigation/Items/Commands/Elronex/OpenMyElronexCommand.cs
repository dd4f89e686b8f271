using Mobile.Domain.CId.ELRONEX;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Navigation.Items.Commands.Elronex
{
    /// <summary>
    /// Opens the My Elronex page through the browser service; the command keeps no state of its
    /// own.
    /// </summary>
    public class OpenMyElronexCommand : MobileCommandBase, IOpenMyElronexCommand
    {
        private readonly IElronexBrowserService _browserService;

        /// <summary>
        /// The browser service decides how the page is shown; this command only forwards to it.
        /// </summary>
        public OpenMyElronexCommand(IElronexBrowserService browserService)
        {
            _browserService = browserService;
        }

        protected override void ExecuteForMainThread()
        {
            _browserService.ShowMyElronexPage();
        }
    }
}
