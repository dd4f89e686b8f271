/*
 * Declares two read-only flags for test tools and development features.
 */
namespace Core.Framework.Extension.Application.Configuration
{
	public interface IShowDevelopmentFeatures
	{
		bool ShowTestTools { get; }
		bool ShowDevelopmentFeatures { get; }
	}
}
