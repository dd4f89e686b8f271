/*
 * Base for handlers that react to culture changes. It must be constructed on the main thread,
 * subscribes to CurrentCultureChanged in the constructor, and leaves the reaction to subclasses.
 * Dispose unsubscribes.
 */
using Common.ViewModels.Localization;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.Localization
{
    public abstract class LanguageSwitchBaseHandler : ILanguageSwitchHandler
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ITopViewModelService _topViewModelService;

        protected LanguageSwitchBaseHandler(ICurrentCultureService currentCultureService,
            ITopViewModelService topViewModelService)
        {
            ThreadAssert.IsMain();

            _currentCultureService = currentCultureService;
            _topViewModelService = topViewModelService;

            _currentCultureService.CurrentCultureChanged += CurrentCultureChanged;
        }

        /// <summary>
        /// True when no view model is on top or the top one is not an authentication view model.
        /// While an IAuthenticationViewModelBase or SolsatoAuthenticationViewModel type is on top,
        /// it is false.
        /// </summary>
        protected bool ShouldRestartApplication =>
            _topViewModelService.ViewModelType == null
            || !(typeof(IAuthenticationViewModelBase).IsAssignableFrom(_topViewModelService.ViewModelType)
                 || typeof(SolsatoAuthenticationViewModel).IsAssignableFrom(_topViewModelService.ViewModelType));

        protected abstract void CurrentCultureChanged();

        public void Dispose()
        {
            _currentCultureService.CurrentCultureChanged -= CurrentCultureChanged;
        }
    }
}
