/*
 * Maps each indicator-list item to a view type id, then maps that id to a layout resource and to a
 * factory that builds the matching view holder. The id from GetItemViewType is the input to
 * GetItemLayoutId and GetViewHolderCreator, so the six constants are the key shared by all three
 * methods. Any view model or id outside those six cases throws ArgumentOutOfRangeException.
 */
using System;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Lines;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Parameters;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Settings.Parameters;
using IExpandableGroup = Common.ViewModels.Collections.IExpandableGroup;
using NumberParameterViewModel = Mobile.ViewModels.Chart.Settings.Parameters.NumberParameterViewModel<int>;
using DecimalParameterViewModel = Mobile.ViewModels.Chart.Settings.Parameters.NumberParameterViewModel<double>;
using MovingAverageParameterViewModel = Mobile.ViewModels.Chart.IndicatorList.Parameters.MovingAverageParameterViewModel;
using SourceParameterViewModel = Mobile.ViewModels.Chart.IndicatorList.Parameters.SourceParameterViewModel;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators
{
    public class IndicatorItemTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// These ids are shared by all three switch points. Adding a row kind needs a case in
        /// GetItemViewType, GetItemLayoutId and GetViewHolderCreator, or the new id falls into a
        /// default branch and throws.
        /// </summary>
        private const int IndicatorTypeId = 0x00;
        private const int IntegerParameterTypeId = 0x01;
        private const int DoubleParameterTypeId = 0x02;
        private const int MovingAverageParameterTypeId = 0x03;
        private const int SourceParameterTypeId = 0x04;
        private const int ColorParameterTypeId = 0x05;

        public int GetItemViewType(object viewModel)
        {
            // The checks run in order and the first match wins. Group rows are tested first, so a
            // view model that is both an IExpandableGroup and a parameter is shown as an indicator
            // row.
            if (viewModel is IExpandableGroup)
            {
                return IndicatorTypeId;
            }

            // NumberParameterViewModel<int> and NumberParameterViewModel<double> are different
            // closed generic types, so an int parameter does not match the double check below.
            if (viewModel is NumberParameterViewModel)
            {
                return IntegerParameterTypeId;
            }

            if (viewModel is DecimalParameterViewModel)
            {
                return DoubleParameterTypeId;
            }

            if (viewModel is MovingAverageParameterViewModel)
            {
                return MovingAverageParameterTypeId;
            }

            if (viewModel is SourceParameterViewModel)
            {
                return SourceParameterTypeId;
            }

            if (viewModel is ColorParameterViewModel)
            {
                return ColorParameterTypeId;
            }

            // A null item fails every is check and lands here too, as does any unlisted view model
            // type.
            throw new ArgumentOutOfRangeException();
        }

        public int GetItemLayoutId(int viewTypeId)
        {
            // For example, a NumberParameterViewModel<double> item yields id 0x02 above, which
            // selects item_chart_create_indicator_parameter_double here.
            switch (viewTypeId)
            {
                case IndicatorTypeId:
                    return Resource.Layout.item_chart_create_indicator_category;

                case IntegerParameterTypeId:
                    return Resource.Layout.item_chart_create_indicator_parameter;

                case DoubleParameterTypeId:
                    return Resource.Layout.item_chart_create_indicator_parameter_double;

                // Moving average and source parameters share one spinner layout. They get
                // different holders in GetViewHolderCreator because each binds a different list
                // property to the spinner.
                case MovingAverageParameterTypeId:
                case SourceParameterTypeId:
                    return Resource.Layout.item_chart_create_indicator_spinner_parameter;

                case ColorParameterTypeId:
                    return Resource.Layout.item_chart_parameter_color;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns a factory delegate, not a holder. Invoking it with the inflated view and binding
        /// context builds the holder for that view type.
        /// </summary>
        public Func<Android.Views.View, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case IndicatorTypeId:
                    return IndicatorRecyclerViewHolderFactory;

                case IntegerParameterTypeId:
                    return IntegerParameterViewHolderFactory;

                case DoubleParameterTypeId:
                    return DoubleParameterViewHolderFactory;

                case MovingAverageParameterTypeId:
                    return MovingAverageParameterViewHolderFactory;

                case SourceParameterTypeId:
                    return SourceParameterViewHolderFactory;

                // Color parameter rows use LineStyleViewHolder together with the
                // item_chart_parameter_color layout.
                case ColorParameterTypeId:
                    return LineStyleViewHolderFactory;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// No row type is reported as clickable. The indicator row handles its own taps through
        /// click bindings in its holder.
        /// </summary>
        public bool IsClickable(int viewType)
        {
            return false;
        }

        /// <summary>
        /// Each factory only forwards the view and binding context to its holder's constructor. The
        /// holders shown declare their bindings in CreateBindings overrides.
        /// </summary>
        private static MvxRecyclerViewHolder IndicatorRecyclerViewHolderFactory(Android.Views.View view, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext bindingContext)
        {
            return new IndicatorRecyclerViewHolder(view, bindingContext);
        }

        private static MvxRecyclerViewHolder MovingAverageParameterViewHolderFactory(Android.Views.View view, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext bindingContext)
        {
            return new MovingAverageParameterRecyclerViewHolder(view, bindingContext);
        }

        private static MvxRecyclerViewHolder SourceParameterViewHolderFactory(Android.Views.View view, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext bindingContext)
        {
            return new SourceParameterRecyclerViewHolder(view, bindingContext);
        }

        private static MvxRecyclerViewHolder IntegerParameterViewHolderFactory(Android.Views.View view, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext bindingContext)
        {
            return new IntegerParameterRecyclerViewHolder(view, bindingContext);
        }

        private static MvxRecyclerViewHolder DoubleParameterViewHolderFactory(Android.Views.View view, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext bindingContext)
        {
            return new DoubleParameterRecyclerViewHolder(view, bindingContext);
        }

        private static MvxRecyclerViewHolder LineStyleViewHolderFactory(Android.Views.View view, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext bindingContext)
        {
            return new LineStyleViewHolder(view, bindingContext);
        }
    }
}
