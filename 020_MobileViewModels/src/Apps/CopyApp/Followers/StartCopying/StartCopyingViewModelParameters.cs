/*
 * Carries only the strategy provider id, from which the start-copying page loads the provider
 * during InitializeAsync.
 */
using Core.Framework.Extension.Connection;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    public class StartCopyingViewModelParameters
    {
        public long StrategyProviderId { get; set; }

        /// <summary>
        /// Keeps just the Id, so the page loads the provider by id instead of holding this
        /// instance.
        /// </summary>
        public static StartCopyingViewModelParameters CreateFrom(IStrategyProvider strategyProvider)
        {
            return new StartCopyingViewModelParameters
            {
                StrategyProviderId = strategyProvider.Id
            };
        }
    }
}
