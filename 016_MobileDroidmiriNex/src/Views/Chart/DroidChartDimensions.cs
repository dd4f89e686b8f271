/*
 * One shared set of fixed chart layout constants: axis sizes, plus the padding, corner radius,
 * offsets and text size of axis anchor labels. Every value is get-only and set when the single
 * instance is created.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Views.Drawings;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public class DroidChartDimensions : IChartDimensions
    {
        private DroidChartDimensions() { }

        /// <summary>
        /// With the constructor private, this property is the only way to obtain an instance.
        /// </summary>
        public static DroidChartDimensions Instance { get; } = new DroidChartDimensions();
        public float XAxisHeightInDiu { get; } = 15;
        public float YAxisWidthInDiu { get; } = 50;

        public float AnchorVerticalPaddingInDiu { get; } = 3;
        public float AnchorHorizontalPaddingInDiu { get; } = 2;
        public float AnchorCornerRadiusInDiu { get; } = 5;

        //these two value are calculated in such away to position Y axis textView inside AnchorPadding paddings 
        public float AnchorTopOffsetInDiu { get; } = 1;
        public float AnchorLeftOffsetInDiu { get; } = 4;

        public float AnchorTextSize { get; } = 10;
        public int DashSizeCorrection { get; } = 4;
    }
}
