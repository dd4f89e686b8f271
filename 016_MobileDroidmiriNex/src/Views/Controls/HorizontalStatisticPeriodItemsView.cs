/*
 * Shows statistic periods as a horizontal row of selectable text items, one
 * SelectablePlaneTextItemView per period option, with the option's title as its text. A divider
 * drawable sits between items. Padding depends on the period: OneDay and OneWeek get only start
 * padding, All gets only end padding, and the other listed periods get both.
 */
using System;
using Android.Content;
using Android.Runtime;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Extensions;
using Mobile.Domain.Extensions;
using Android.Util;
using Android.Widget;
using Android.Views;
using AndroidX.Core.Content.Resources;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.HorizontalStatisticPeriodItemsView")]
    public class HorizontalStatisticPeriodItemsView : ItemsControl<IListOptionViewModelWithValue<StrategyRoiPeriod>>
    {
        /// <summary>
        /// Eight units converted through ScaleExtensions.ToPixels, then ToInt. It is applied only
        /// as start and end padding, never as top or bottom.
        /// </summary>
        private readonly int _verticalPadding = ScaleExtensions.ToPixels(8).ToInt();

        public HorizontalStatisticPeriodItemsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override ViewGroup CreateItemsPanel()
        {
            // ShowDividers.Middle draws the divider only between children, not before the first
            // child or after the last.
            var linearLayout = new LinearLayout(Context) {Orientation = Orientation.Horizontal, ShowDividers = ShowDividers.Middle};

            linearLayout.SetDividerDrawable(ResourcesCompat.GetDrawable(Resources, Resource.Drawable.DividerBetweenPeriods, Context?.Theme));
                
            return linearLayout;
        }

        protected override View CreateViewByViewModel(IListOptionViewModelWithValue<StrategyRoiPeriod> viewModel)
        {
            var periodItem = new SelectablePlaneTextItemView(Context)
            {
                Text = viewModel.Title
            };

            switch (viewModel.Value)
            {
                case StrategyRoiPeriod.OneDay:
                case StrategyRoiPeriod.OneWeek:
                    periodItem.SetPaddingRelative(_verticalPadding, 0, 0, 0);
                    break;
                case StrategyRoiPeriod.OneMonth:
                case StrategyRoiPeriod.ThreeMonths:
                case StrategyRoiPeriod.SixMonths:
                case StrategyRoiPeriod.OneYear:
                case StrategyRoiPeriod.TwoYears:
                    periodItem.SetPaddingRelative(_verticalPadding, 0, _verticalPadding, 0);
                    break;
                case StrategyRoiPeriod.All:
                    periodItem.SetPaddingRelative(0, 0, _verticalPadding, 0);
                    break;
                default:
                    // A StrategyRoiPeriod value with no case here throws, so each period the row
                    // may show needs a case.
                    throw new ArgumentOutOfRangeException();
            }

            return periodItem;
        }
    }
}
