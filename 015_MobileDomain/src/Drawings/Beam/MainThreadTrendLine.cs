/*
 * Trend line drawing over a TrendLineMemento; it adds only its TrendLine drawing type to the
 * shared beam behavior.
 */
namespace Mobile.Domain.Drawings.Beam;

public class MainThreadTrendLine : MainThreadBeamBase<TrendLineMemento>,
	IMainThreadTrendLine,
	IDrawingWithExtendToInfinityOption,
	IDrawingWithShowAngleOption
{
	public MainThreadTrendLine(TrendLineMemento memento) : base(memento)
	{
	}

	public override DrawingType DrawingType => DrawingType.TrendLine;
}
