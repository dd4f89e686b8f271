/*
 * Drops every leverage above the cap used when the appropriateness test failed, keeping the input
 * order and any duplicates.
 */
using System.Linq;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Login.Live
{
	[Export(InstanceKind.Single, typeof(IAppropriatenessTestLeveragesFilter))]
	public class AppropriatenessTestLeveragesFilter : IAppropriatenessTestLeveragesFilter
	{
		public int[] Filter(int[] allowedLeverages)
		{
			return allowedLeverages.Where(i => i <= AppropriatenessTestLeveragesThresholds.MaxLeverageIfAppropriatenessTestFailed).ToArray();
		}
	}
}
