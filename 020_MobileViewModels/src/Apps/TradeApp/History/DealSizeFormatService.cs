/*
 * Formats a deal size for its symbol with the size formatter's long-volume form, and shows the
 * localized dash when there is no size. It is registered as a single shared instance.
 */
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
	[Export(InstanceKind.Single, typeof(IDealSizeFormatService))]
	public class DealSizeFormatService : IDealSizeFormatService
	{
		private readonly ISizeFormatter _sizeFormatter;

		public DealSizeFormatService(ISizeFormatter sizeFormatter)
		{
			_sizeFormatter = sizeFormatter;
		}

		public string FormatSize(Size size, ISymbol symbol)
		{
			if (size != null)
				return _sizeFormatter.FormatWithLongVolume(size, symbol);

			return MobileStrings.Dash;
		}
	}
}
