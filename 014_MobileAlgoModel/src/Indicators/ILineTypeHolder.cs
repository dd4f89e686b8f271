/*
 * Common contract for objects that expose a line type as a string.
 */
namespace Mobile.AlgoModel.Indicators
{
	public interface ILineTypeHolder
	{
		string Type { get; }
	}
}
