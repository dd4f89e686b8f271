using System;
using System.Windows.Input;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	/// <summary>
	/// A RecyclerView row bound to its item through its own binding context. A click executes
	/// Click (LongClick for a long click) with the item when it can execute and reports the
	/// row's position through ItemSelected. Detached from the window the row lets go of its item
	/// and takes it back when attached again; recycled, it forgets it.
	/// </summary>
	public class MvxRecyclerViewHolder : global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder, IMvxRecyclerViewHolder
	{
		private ICommand _click;
		private ICommand _longClick;
		private bool _clickSubscribed;
		private bool _longClickSubscribed;
		private object _cachedDataContext;

		public MvxRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView)
		{
			BindingContext = context;
			// A tap on the row reports its position (ItemSelected) even when no Click command is set.
			ItemView.Click += OnItemViewClick;
			_clickSubscribed = true;
		}

		protected MvxRecyclerViewHolder(IntPtr handle, JniHandleOwnership transfer)
			: base(handle, transfer)
		{
		}

		public event Action<int> ItemSelected;

		public IMvxBindingContext BindingContext { get; set; }

		public object DataContext
		{
			get => BindingContext.DataContext;
			set => BindingContext.DataContext = value;
		}

		public ICommand Click
		{
			get => _click;
			set
			{
				_click = value;
				if (_click != null && !_clickSubscribed)
				{
					ItemView.Click += OnItemViewClick;
					_clickSubscribed = true;
				}
			}
		}

		public ICommand LongClick
		{
			get => _longClick;
			set
			{
				_longClick = value;
				if (_longClick != null && !_longClickSubscribed)
				{
					ItemView.LongClick += OnItemViewLongClick;
					_longClickSubscribed = true;
				}
			}
		}

		public virtual void OnAttachedToWindow()
		{
			if (_cachedDataContext != null && DataContext == null)
			{
				DataContext = _cachedDataContext;
			}
		}

		public virtual void OnDetachedFromWindow()
		{
			_cachedDataContext = DataContext;
			DataContext = null;
		}

		public virtual void OnViewRecycled()
		{
			_cachedDataContext = null;
			DataContext = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_clickSubscribed)
				{
					ItemView.Click -= OnItemViewClick;
					_clickSubscribed = false;
				}

				if (_longClickSubscribed)
				{
					ItemView.LongClick -= OnItemViewLongClick;
					_longClickSubscribed = false;
				}

				BindingContext?.ClearAllBindings();
			}

			base.Dispose(disposing);
		}

		private void OnItemViewClick(object sender, EventArgs e)
		{
			ExecuteCommandOnItem(Click);
			ItemSelected?.Invoke(AdapterPosition);
		}

		private void OnItemViewLongClick(object sender, View.LongClickEventArgs e)
		{
			e.Handled = ExecuteCommandOnItem(LongClick);
		}

		private bool ExecuteCommandOnItem(ICommand command)
		{
			var item = DataContext;
			if (command == null || item == null || !command.CanExecute(item))
			{
				return false;
			}

			command.Execute(item);
			return true;
		}
	}
}
