/*
 * Chart layout sizes that renderers read. The crosshair renderers convert each of these diu values
 * to pixels, including AnchorTextSize.
 */
namespace Mobile.Views.Drawings
{
    public interface IChartDimensions
    {
        float XAxisHeightInDiu { get; }

        float YAxisWidthInDiu { get; }

        float AnchorVerticalPaddingInDiu { get; }

        float AnchorHorizontalPaddingInDiu { get; }

        float AnchorCornerRadiusInDiu { get; }

        float AnchorTopOffsetInDiu { get; }

        float AnchorLeftOffsetInDiu { get; }

        float AnchorTextSize { get; }
        int DashSizeCorrection { get; }
    }
}
