/*
 * Kinds of chart pattern that an Autochartist result can describe.
 */
namespace Mobile.Domain.Autochartist
{
	public enum AutochartistType
	{
		Channel,
		Fibonacci,
		KeyLevel,
		Triangle,
		Wedge
	}
}
