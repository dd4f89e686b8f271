namespace Mobile.Domain.Blotter.Events
{
	/// <summary>
	/// Size of a blotter trade event: a CFD volume or a spread betting stake.
	/// </summary>
	public interface IBlotterSize
	{
	}
}
