/*
 * Shared base for ray and trend line drawings over a BeamMemento. The start and end points wrap
 * the memento's points, and both options read and write the memento directly. Setting an option to
 * a new value raises Updated and then SettingsChanged; setting the same value raises nothing.
 */
namespace Mobile.Domain.Drawings.Beam;

public abstract class MainThreadBeamBase<TMemento> : MainThreadDrawingBase<TMemento>,
	IMainThreadBeam,
	IDrawingWithExtendToInfinityOption,
	IDrawingWithShowAngleOption where TMemento : BeamMemento
{
	protected MainThreadBeamBase(TMemento memento) : base(memento)
	{
		StartPoint = new PointWithMemento(Memento.StartPoint);
		EndPoint = new PointWithMemento(Memento.EndPoint);
	}

	public IPoint StartPoint { get; }
	public IPoint EndPoint { get; }

	public bool ExtendToInfinity
	{
		get => Memento.ExtendToInfinity;
		set
		{
			if (Memento.ExtendToInfinity == value)
				return;
			Memento.ExtendToInfinity = value;
			RaiseUpdated();
			RaiseSettingsChanged();
		}
	}

	public bool ShowAngle
	{
		get => Memento.ShowAngle;
		set
		{
			if (Memento.ShowAngle == value)
				return;
			Memento.ShowAngle = value;
			RaiseUpdated();
			RaiseSettingsChanged();
		}
	}
}
