/*
 * Adapter for BindableFlowLayout that raises DataSetChanged after the base adapter has handled
 * each data change. It can also build item views through a supplied factory instead of MvvmCross
 * template inflation.
 */
using System;
using System.Collections.Specialized;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Core.Framework.Extension.Extensions;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public sealed class BindableFlowLayoutAdapter : MvxAdapter, IMvxAdapterWithChangedEvent
	{
		private Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _funcAsViewFactory;

		public BindableFlowLayoutAdapter(Context context)
			: base(context, new MvxAndroidBindingContext(context, new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context))))
		{
		}

		public BindableFlowLayoutAdapter(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;

		/// <summary>
		/// Routes the call without arguments through the overload with a Reset change, so listeners
		/// are raised on both paths.
		/// </summary>
		public override void NotifyDataSetChanged()
		{
			NotifyDataSetChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
		{
			base.NotifyDataSetChanged(e);

			DataSetChanged.Raise(this, e);
		}

		protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
		{
			// Without a factory, item views come from the item template id as usual.
			if (_funcAsViewFactory == null)
				return base.CreateBindableView(dataContext, parent, templateId);

			return _funcAsViewFactory(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
		}

		/// <summary>
		/// This affects only views created after the call; passing null restores base view
		/// creation.
		/// </summary>
		public void SetFuncAsViewFactory(Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> func)
		{
			_funcAsViewFactory = func;
		}
	}
}
