/*
 * Exposes a string Key; implementations decide what it identifies.
 */
namespace Mobile.AlgoModel
{
	public interface ITypeId
	{
		string Key { get; }
	}
}
