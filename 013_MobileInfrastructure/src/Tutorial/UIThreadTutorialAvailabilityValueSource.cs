/*
 * Carries the tutorial availability flag onto the UI thread. Once the resolver is initialized, it
 * creates, on the main thread, a UI-thread value source that resolves
 * ITutorialAvailabilityValueSource and tests it with Predicate. Until then the value is false.
 */
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.Domain.Tutorial;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Single, typeof(IUIThreadTutorialAvailabilityValueSource))]
    public partial class UIThreadTutorialAvailabilityValueSource : UIThreadValueSourceBase<bool>, IUIThreadTutorialAvailabilityValueSource
    {
        [CanBeNull]
        private IUIThreadValueSource<bool> _uiThreadValueSource;
        private readonly PrivateCancellationToken _privateCancellationToken;

        public UIThreadTutorialAvailabilityValueSource(IUIThreadValueSourceFactory uiThreadValueSourceFactory)
        {
            // The constructor must run on the UI thread.
            ThreadAssert.IsUI();
            _privateCancellationToken = new PrivateCancellationToken();
            // The work is deferred until the resolver is initialized and is tied to a private
            // token. The field is assigned inside the lambda before OnUIThreadValueSourceCreated
            // runs, so that handler already sees it.
            Resolver.Instance.ExecuteInMainThreadWhenInitialized(() => OnUIThreadValueSourceCreated(_uiThreadValueSource = uiThreadValueSourceFactory.Create((IResolver r) => r
                                                                                                                                                   .Resolve<ITutorialAvailabilityValueSource>()
                                                                                                                                                   .Is<ValueSource<bool>, bool>(Predicate))), _privateCancellationToken.PublicToken);
        }

        /// <summary>
        /// Returns false until the inner source exists, and its value afterwards.
        /// </summary>
        protected override bool CalculateValue() => _uiThreadValueSource != null && _uiThreadValueSource.Value;
    }
}
