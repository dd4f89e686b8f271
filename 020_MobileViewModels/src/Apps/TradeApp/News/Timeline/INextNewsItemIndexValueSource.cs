/*
 * Supplies a nullable index, so consumers must handle null; declares no members.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
	public interface INextNewsItemIndexValueSource : IValueSourcePerDependency<int?>
	{
	}
}
