using System.Collections;
using System.Collections.Generic;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Application;

namespace Mobile.ViewModels.Collections
{
    /// <summary>
    /// Clients can't subscribe to collection changes in datasource that works on background thread, because the UI is not working with correct data in this case.
    /// I can't convert scrollableLiveLogData to main thread, because tablerow enumerators runs on background thread.
    /// I can't convert tablerow enumerators to main thread, because there are lot of locks in algo classes.
    /// Clients can still subscribe to background collection instance... but there are no changes done when they are added into the collection,
    /// client can subscribe to collection behind linq query... which will propagate changes reasonably after some time.
    /// 
    /// ViewModel can work with background collection synchronously. View or model(viewModelExpandableCollectionAdapter) should receive this collection
    /// and make a copy accessible only on the main thread.
    /// Then it can respond on it's collection changes in main thread and perform main thread operations e.g. create a viewmodels.
    /// </summary>
    public static class UIThreadCollectionExtension
    {
        /// <summary>
        /// Resolved on first use and then cached for every later wrapper.
        /// </summary>
        private static IUIThreadDispatcher _uiThreadDispatcher;

        public static UIThreadCollection<T> AsUIThreadCollection<T>(this IEnumerable<T> sourceCollection)
        {
            return new UIThreadCollection<T>(GetUIThreadDispatcher(), sourceCollection);
        }

        /// <summary>
        /// Items are typed as object. Casts in IList members therefore never fail.
        /// </summary>
        public static UIThreadCollection<object> AsUIThreadCollection(this IEnumerable sourceCollection)
        {
            return new UIThreadCollection<object>(GetUIThreadDispatcher(), sourceCollection);
        }

        private static IUIThreadDispatcher GetUIThreadDispatcher()
        {
            return _uiThreadDispatcher ?? (_uiThreadDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>());
        }
    }
}
