/*
 * Serves as the base for check-box list items. It holds a title and a checked flag in mobile
 * thread-safe fields created against this view model. The derived class seeds them through the
 * constructor and must release them through Dispose.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Threading;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Accounts.Selector
{
	public abstract class CheckBoxItemViewModelBase : ViewModel, ICheckBoxItemViewModel
	{
		private readonly IMobileThreadSafeField<bool> _isChecked;
		private readonly IMobileThreadSafeField<string> _title;

		protected CheckBoxItemViewModelBase(string title = null, bool isChecked = false)
		{
			_title = MobileThreadSafeFields.CreateMutable(this, title);
			_isChecked = MobileThreadSafeFields.CreateMutable(this, isChecked);
		}

		public string Title
		{
			get => _title.Get();
			// Only subclasses can rename the item, while IsChecked stays publicly settable for the
			// check box.
			protected set => _title.Set(value);
		}

		public bool IsChecked
		{
			get => _isChecked.Get();
			set => _isChecked.Set(value);
		}

		public virtual void Dispose()
		{
			_isChecked.Dispose();
			_title.Dispose();
		}
	}
}
