using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.TestInstrumentation.AllFlags
{
	/// <summary>
	/// Row holder for one country code: the flag drawable CountryFlags gives for it and the code.
	/// </summary>
	public class AllFlagsItemRecyclerViewHolder : BaseRecyclerViewHolder<string>
	{
		public AllFlagsItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		private ImageView FlagImageView => FindViewById<ImageView>(Resource.Id.icon);

		private TextView CountryCodeTextView => FindViewById<TextView>(Resource.Id.text);

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<string>, string> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			// The row's data context is the code itself.
			bindingSet.BindDrawableId(FlagImageView, code => code, CountryCodeToFlagImageIdConverter.Instance)
				.BindText(CountryCodeTextView, code => code, bindMode: MvxBindingMode.OneWay);
		}
	}
}
