/*
 * Seven nullable Fibonacci target values, exposed through IAutochartist.Targets; each is null when
 * absent.
 */
namespace Mobile.Domain.Autochartist
{
	public interface IFibonacciAutochartistTargets
	{
		double? Target3 { get; }

		double? Target5 { get; }

		double? Target6 { get; }

		double? Target7 { get; }

		double? Target10 { get; }

		double? Target12 { get; }

		double? Target16 { get; }
	}
}
