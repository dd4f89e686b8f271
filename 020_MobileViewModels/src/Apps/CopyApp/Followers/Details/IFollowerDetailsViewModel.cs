/*
 * Follower details page contract: tabbed, full-screen, navigable, tracked for analytics,
 * initialized asynchronously, validated, and owning an action button. It adds a default action
 * button's title, command and visibility, a grayed-background flag and a sequence of action menu
 * items.
 */
using Mobile.Domain.Async;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionMenu;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details
{
    public interface IFollowerDetailsViewModel : ITabbedPageViewModel,
                                                 IPageViewModel,
                                                 IFullScreenViewModel,
                                                 INavigatableViewModel,
                                                 IAnalyticIdProvider,
                                                 IAsyncInitialization,
                                                 IViewModelWithValidation,
                                                 IActionButtonOwner
    {
        string DefaultActionButtonTitle { get; }
        IMobileCommand DefaultActionButtonCommand { get; }
        bool DefaultActionButtonVisible { get; }
        /// <summary>
        /// The only settable member here, so both the view and the view model can write the
        /// grayed-background state.
        /// </summary>
        bool IsGrayedBackgroundVisible { get; set; }

        /// <summary>
        /// Fully qualified, because no using directive here imports System.Collections.Generic.
        /// </summary>
        System.Collections.Generic.IEnumerable<IActionMenuItemViewModel> ActionMenuItems { get; }
    }
}
