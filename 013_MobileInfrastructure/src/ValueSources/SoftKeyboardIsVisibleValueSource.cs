/*
 * Tracks whether the on-screen keyboard is shown. Show and hide events arrive on the UI thread,
 * and each handler queues a main-thread update through the dispatcher. That update changes the
 * stored flag and invalidates the value source only on a real change, and Value returns the flag.
 */
using System;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Infrastructure.Services;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Infrastructure.ValueSources
{
	[Export(InstanceKind.Single, typeof (ISoftKeyboardIsVisibleValueSource))]
	public class SoftKeyboardIsVisibleValueSource : AbstractValueSource<bool>, IDisposable, ISoftKeyboardIsVisibleValueSource
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private bool _isSoftKeyboardVisible;
		private IKeyboardUIThreadEventsSource _keyboardUIThreadEventsSource;

		public SoftKeyboardIsVisibleValueSource(IKeyboardUIThreadEventsSource keyboardUIThreadEventsSource,
			IMainThreadDispatcher mainThreadDispatcher) : base(ThreadKind.NotImportant)
		{
			_keyboardUIThreadEventsSource = keyboardUIThreadEventsSource;
			_mainThreadDispatcher = mainThreadDispatcher;
			_keyboardUIThreadEventsSource.KeyboardWillShowWithHeight += OnKeyboardWillShowInUIThread;
			_keyboardUIThreadEventsSource.KeyboardWillHide += OnKeyboardWillHideInUIThread;
		}

		public override bool Value => _isSoftKeyboardVisible;

		private void OnKeyboardWillHideInUIThread()
		{
			ThreadAssert.IsUI();
#pragma warning disable 4014
			// The dispatch is not awaited (warning 4014 is silenced) and takes no cancellation, so
			// the handler returns to the UI thread at once.
			_mainThreadDispatcher.ExecuteAsync(() => SetIsSoftKeyboardVisible(false), DispatcherPriority.Middle, PublicCancellationToken.None);
#pragma warning restore 4014
		}

		/// <summary>
		/// The keyboard height is ignored, because only visibility is tracked.
		/// </summary>
		private void OnKeyboardWillShowInUIThread(float softKeyboardHeight)
		{
			ThreadAssert.IsUI();
#pragma warning disable 4014
			_mainThreadDispatcher.ExecuteAsync(() => SetIsSoftKeyboardVisible(true),
				DispatcherPriority.Middle, PublicCancellationToken.None);
#pragma warning restore 4014
		}

		private void SetIsSoftKeyboardVisible(bool newValue)
		{
			ThreadAssert.IsMain();

			// Repeated show or hide events with no change return here without calling Invalidate,
			// so listeners hear once per actual change.
			if (_isSoftKeyboardVisible == newValue)
				return;
			_isSoftKeyboardVisible = newValue;
			Invalidate();
		}

		public void Dispose()
		{
			// Detaches both handlers, but updates already queued on the dispatcher can still run.
			_keyboardUIThreadEventsSource.KeyboardWillShowWithHeight -= OnKeyboardWillShowInUIThread;
			_keyboardUIThreadEventsSource.KeyboardWillHide -= OnKeyboardWillHideInUIThread;
			_keyboardUIThreadEventsSource = null;
		}
	}
}
