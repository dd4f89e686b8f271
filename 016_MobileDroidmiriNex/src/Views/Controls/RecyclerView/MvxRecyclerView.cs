/*
 * Android RecyclerView that passes its bindable properties (items, template id, template selector,
 * click and long-click commands) through to whatever IMvxRecyclerAdapter is set as its adapter.
 * The layout-inflation constructor installs a new MvxRecyclerAdapter, so properties bound from XML
 * reach it. Each setter reads Adapter again when it runs, and nothing is copied when the adapter
 * is replaced.
 */
using System;
using System.Collections;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using MvvmCross.Binding.Attributes;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	/// <summary>
	/// RecyclerView whose items, templates and item commands are set through its
	/// IMvxRecyclerAdapter (Adapter); without an adapter they are ignored.
	/// </summary>
	[Register("mvvmcross.droid.support.v7.recyclerview.MvxRecyclerView")]
	public class MvxRecyclerView : global::AndroidX.RecyclerView.Widget.RecyclerView
	{
		/// <summary>
		/// Used when inflated from a layout: default style 0 and a fresh MvxRecyclerAdapter.
		/// </summary>
		public MvxRecyclerView(Context context, IAttributeSet attrs)
			: this(context, attrs, 0, new MvxRecyclerAdapter())
		{
		}

		public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter)
			: base(context, attrs, defStyle)
		{
			// With a null adapter every forwarded property reads null or 0 and ignores writes.
			if (adapter != null)
			{
				Adapter = adapter;
			}
		}

		/// <summary>
		/// JNI constructor for wrapping an existing Java object; it sets no adapter.
		/// </summary>
		protected MvxRecyclerView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Hides the base property. The getter gives null when the current adapter is not an
		/// IMvxRecyclerAdapter; the setter casts, so a value that is not also a
		/// RecyclerView.Adapter clears the adapter.
		/// </summary>
		public new IMvxRecyclerAdapter Adapter
		{
			get => GetAdapter() as IMvxRecyclerAdapter;
			set => SetAdapter(value as global::AndroidX.RecyclerView.Widget.RecyclerView.Adapter);
		}

		[MvxSetToNullAfterBinding]
		public IEnumerable ItemsSource
		{
			get => Adapter?.ItemsSource;
			set
			{
				var adapter = Adapter;
				if (adapter != null)
				{
					adapter.ItemsSource = value;
				}
			}
		}

		public int ItemTemplateId
		{
			// Reads 0 when there is no adapter.
			get => Adapter?.ItemTemplateId ?? 0;
			set
			{
				var adapter = Adapter;
				if (adapter != null)
				{
					adapter.ItemTemplateId = value;
				}
			}
		}

		public IMvxTemplateSelector ItemTemplateSelector
		{
			get => Adapter?.ItemTemplateSelector;
			set
			{
				var adapter = Adapter;
				if (adapter != null)
				{
					adapter.ItemTemplateSelector = value;
				}
			}
		}

		public ICommand ItemClick
		{
			get => Adapter?.ItemClick;
			set
			{
				var adapter = Adapter;
				if (adapter != null)
				{
					adapter.ItemClick = value;
				}
			}
		}

		public ICommand ItemLongClick
		{
			get => Adapter?.ItemLongClick;
			set
			{
				var adapter = Adapter;
				if (adapter != null)
				{
					adapter.ItemLongClick = value;
				}
			}
		}
	}
}
