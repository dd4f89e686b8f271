/*
 * Creates scroll recognizers for a platform view, either plain or wrapped in
 * SinglePointerScrollGestureRecognizerWithThrottling, which also gets the injected local time
 * service.
 */
using Common.Domain.Time;
using Mobile.Droid.Infrastructure.GestureRecognizers;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public class SinglePointerScrollGestureRecognizerFactory : ISinglePointerScrollGestureRecognizerFactory
    {
        private readonly ILocalTimeService _localTimeService;

        public SinglePointerScrollGestureRecognizerFactory(ILocalTimeService localTimeService)
        {
            _localTimeService = localTimeService;
        }

        public ISinglePointerScrollGestureRecognizer Create(IView view) =>
            new SinglePointerScrollGestureRecognizer((Android.Views.View)view);

        /// <summary>
        /// The throttled variant wraps a new plain recognizer from Create, so each call adds
        /// another handler to the view's Touch event.
        /// </summary>
        public ISinglePointerScrollGestureRecognizer CreateWithThrottling(IView view) =>
            new SinglePointerScrollGestureRecognizerWithThrottling(Create(view), _localTimeService);
    }
}
