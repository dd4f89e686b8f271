/*
 * Posts actions to the Android main looper through one Handler, serving the UI, main and generic
 * executor interfaces. Its constructor records the constructing thread's id as the thread both
 * UIThreadAssert and MainThreadAssert check against. It therefore has to be built on the main
 * thread for those asserts to match the thread the handler runs on.
 */
using Android.OS;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Infrastructure.Threading;
using JetBrains.Annotations;
using System;
using System.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.Threading
{
    public class DroidSingleThreadExecutor : IUIThreadExecutor, IThreadExecutor, IMainThreadExecutor
    {
        [NotNull]
        private readonly Handler _handler;

        public DroidSingleThreadExecutor()
        {
            _handler = new Handler(Android.App.Application.Context.MainLooper);

            SetThreadId();
        }

        #region Implementation of IThreadExecutor

        public void Execute(Action action)
        {
            _handler.Post(action);
        }

        /// <summary>
        /// Reports null instead of the recorded thread id.
        /// </summary>
        public int? ThreadId => null;

        #endregion

        private static void SetThreadId()
        {
            var checkThreadStrategy = new CheckThreadStrategy(Thread.CurrentThread.ManagedThreadId);
            UIThreadAssert.Initialize(checkThreadStrategy);
            MainThreadAssert.Initialize(checkThreadStrategy);
        }
    }
}
