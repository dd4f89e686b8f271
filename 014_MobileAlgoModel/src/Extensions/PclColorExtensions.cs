/*
 * Copies a color's alpha, red, green and blue channels, in that order, into ColorData.
 */
using Mobile.CrossDomain.NewChartApi;

namespace Mobile.AlgoModel.Extensions
{
	public static class PclColorExtensions
	{
		public static ColorData ToColorData(this Core.Framework.Extension.System.Color color)
		{
			return new ColorData(color.A, color.R, color.G, color.B);
		}
	}
}
