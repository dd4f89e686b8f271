/*
 * Supplies item views and display text for a spinner-style text field, built on MvvmCross's
 * filtering adapter. Creators passed to SetItemViewCreator replace the base view creation for the
 * selected-item and drop-down templates. The selected-item view gets extra end padding equal to
 * the toolbar icon size. Every view handed out copies the Enabled state of Owner. GetItemText and
 * IsRawValue let the owning control spot an item's raw ToString text and swap in the converted
 * display text.
 */
using System;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Views;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Converters;
using MvvmCross.Droid.Views;
using IMvxAndroidBindingContext = MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext;


namespace Mobile.Droid.miriNex.Views.Controls
{
	public class MaterialBindableSpinnerAdapter : MvxFilteringAdapter
	{
		private readonly int _arrowWidthPixels;
		private Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _dropDownItemCreator;
		private Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _selectedItemCreator;
		private IMvxValueConverter _selectedItemValueConverter;


		public MaterialBindableSpinnerAdapter(Context context)
			: base(context, new MvxAndroidBindingContext(context, new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context))))
		{
			// Read once, in the constructor. GetDimension returns pixels as a float, which is
			// truncated to int.
			_arrowWidthPixels = (int)context.Resources.GetDimension(Resource.Dimension.ToolbarIconSize);
		}


		#region Properties

		/// <summary>
		/// Must be set before any view is requested, because GetBindableView reads Owner.Enabled
		/// without a null check.
		/// </summary>
		public View Owner { get; set; }

		#endregion


		#region Public Methods

		/// <summary>
		/// GetRawItem indexes the unfiltered items, so the position is an IsRawValue index rather
		/// than a filtered row.
		/// </summary>
		public string GetItemText(int position)
		{
			var itemNotFiltered = GetRawItem(position);
			return GetStringValue(itemNotFiltered);
		}


		private string GetStringValue(object item)
		{
			// Uses item.ToString() when no converter is set or when the converter returns null.
			return (_selectedItemValueConverter?.Convert(item, typeof(string), null, CultureInfo.CurrentCulture) ?? item).ToString();
		}

		/// <summary>
		/// Matches against each item's plain ToString, not its converted text, and returns the
		/// first match in ItemsSource order. For example, items [1, 2, 3] and text "2" give index 1
		/// and true. A null source or null text gives -1 and false.
		/// </summary>
		public bool IsRawValue([CanBeNull] string text, out int index)
		{
			if (ItemsSource == null
				|| text == null)
			{
				index = -1;
				return false;
			}

			index = ItemsSource.OfType<object>()
				.Select(i => i.ToString())
				.IndexOf(text);

			return index >= 0;
		}

		#endregion


		#region Protected Overrides

		protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
		{
			// This check runs first. If ItemTemplateId equals DropDownItemTemplateId, as
			// MaterialSpinner sets them, drop-down rows are also built by _selectedItemCreator and
			// get the extra padding.
			if (templateId == ItemTemplateId && _selectedItemCreator != null)
			{
				var item = _selectedItemCreator(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
				var content = item.Content;
				// Keeps the existing padding and widens only the end side. Relative padding puts
				// that space on the left in right-to-left layouts.
				content.SetPaddingRelative(content.PaddingStart, content.PaddingTop, content.PaddingEnd + _arrowWidthPixels, content.PaddingBottom);
				return item;
			}

			if (templateId == DropDownItemTemplateId && _dropDownItemCreator != null)
				return _dropDownItemCreator(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);

			// Used when no creator is set or when the template id matches neither template.
			return base.CreateBindableView(dataContext, parent, templateId);
		}


		protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
		{
			var bindableView = base.GetBindableView(convertView, dataContext, parent, templateId);
			// Runs for new and recycled views alike, so each view reflects Owner's Enabled state
			// at the time it is fetched.
			bindableView.Enabled = Owner.Enabled;

			return bindableView;
		}

		#endregion

		public void SetItemViewCreator(
			Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> dropDownCreator,
			Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> selectedItemCreator = null,
			IMvxValueConverter selectedItemValueConverter = null)
		{
			_dropDownItemCreator = dropDownCreator;
			// If no selected-item creator is passed, the drop-down creator builds the selected
			// view as well.
			_selectedItemCreator = selectedItemCreator ?? dropDownCreator;
			_selectedItemValueConverter = selectedItemValueConverter;
		}
	}
}
