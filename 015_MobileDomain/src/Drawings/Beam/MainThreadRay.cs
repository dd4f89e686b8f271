/*
 * Ray drawing over a RayMemento; it adds only its Ray drawing type to the shared beam behavior.
 */
namespace Mobile.Domain.Drawings.Beam;

public class MainThreadRay : MainThreadBeamBase<RayMemento>,
	IMainThreadRay,
	IDrawingWithExtendToInfinityOption,
	IDrawingWithShowAngleOption
{
	public MainThreadRay(RayMemento memento) : base(memento)
	{
	}

	public override DrawingType DrawingType => DrawingType.Ray;
}
