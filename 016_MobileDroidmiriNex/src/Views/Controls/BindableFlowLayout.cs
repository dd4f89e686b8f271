/*
 * Lays out items from an MvvmCross adapter in a wrapping flow layout, so a bound ItemsSource
 * becomes child views. The constructor installs a BindableFlowLayoutAdapter and listens for
 * removed children. Each adapter change is passed to UpdateDataSetFromChange, so the children
 * follow the adapter. Each removed child that owns a binding context has its bindings cleared.
 * Dispose drops both subscriptions.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Google.Android.Material.Internal;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using System.Collections;
using System.Collections.Specialized;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Controls
{
	/// <summary>
	/// BindableFlowLayout with use of Android FlowLayout.
	/// </summary>
	[Register("ctrader.BindableFlowLayout")]
	public class BindableFlowLayout : FlowLayout, IMvxWithChangeAdapter
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("BindableFlowLayout");
		private IMvxAdapterWithChangedEvent _adapter;

		public BindableFlowLayout(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			Adapter = new BindableFlowLayoutAdapter(context);
			ChildViewRemoved += OnChildViewRemoved;
		}

		protected BindableFlowLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		private void AdapterOnDataSetChanged(object sender, NotifyCollectionChangedEventArgs eventArgs)
		{
			this.UpdateDataSetFromChange(sender, eventArgs);
		}

		private void OnChildViewRemoved(object sender, ChildViewRemovedEventArgs childViewRemovedEventArgs)
		{
			// Children without a binding context have nothing to clear and are skipped.
			if (!(childViewRemovedEventArgs.Child is IMvxBindingContextOwner bindingContextOwner))
				return;

			bindingContextOwner.ClearAllBindings();
		}

		public IMvxAdapterWithChangedEvent Adapter
		{
			get => _adapter;
			// Swapping adapters moves ItemsSource and ItemTemplateId to the new adapter before the
			// old one loses its source, so a bound list survives the swap. The old adapter is
			// unsubscribed first so that it cannot update this layout afterwards.
			private set
			{
				var oldAdapter = _adapter;
				if (oldAdapter == value)
					return;

				if (oldAdapter != null)
				{
					oldAdapter.DataSetChanged -= AdapterOnDataSetChanged;
					if (value != null)
					{
						value.ItemsSource = oldAdapter.ItemsSource;
						value.ItemTemplateId = oldAdapter.ItemTemplateId;
					}
				}
				_adapter = value;
				if (_adapter != null)
				{
					_adapter.DataSetChanged += AdapterOnDataSetChanged;
				}
				else
				{
					_logger.Warn("Setting Adapter to null is not recommended - you may lose ItemsSource binding when doing this");
				}
				// This runs only after the copy above; clearing earlier would hand the new adapter
				// a null source.
				if (oldAdapter != null)
					oldAdapter.ItemsSource = null;
			}
		}

		[MvxSetToNullAfterBinding]
		public IEnumerable ItemsSource
		{
			get => Adapter.ItemsSource;
			set => Adapter.ItemsSource = value;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_adapter != null)
				{
					_adapter.DataSetChanged -= AdapterOnDataSetChanged;
				}
				ChildViewRemoved -= OnChildViewRemoved;
			}

			base.Dispose(disposing);
		}
	}
}
