/*
 * Creates a new, empty strategy context on each call. The factory keeps no reference to it, so
 * disposal is up to the caller.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    using Core.Container.Attributes;

    [Export(Core.Container.Attributes.InstanceKind.Single, typeof(IStrategyContextFactory))]
    public class StrategyContextFactory : IStrategyContextFactory
    {
        #region Methods

        public IStrategyContext Create() => new StrategyContext();

        #endregion
    }
}
