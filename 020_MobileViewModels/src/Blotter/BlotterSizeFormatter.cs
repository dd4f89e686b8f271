/*
 * Formats a blotter size as quantity text. A contract-for-difference size gives its volume and
 * translated units, joined by a non-breaking space so they stay on one line. A spread-betting size
 * gives its stake and the lowercased stakes word. Null or any other size type falls through to the
 * exception.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.LocalizedStrings.Symbols;

namespace Mobile.ViewModels.Blotter
{
	[Export(InstanceKind.Single, typeof(IBlotterSizeFormatter))]
	public class BlotterSizeFormatter : IBlotterSizeFormatter
	{
		public String FormatAsQuantityString(IBlotterSize blotterSize)
		{
			switch (blotterSize)
			{
				case ContractForDifferenceBlotterSize size:
					var measurementUnitsName = SymbolNameTranslator.Translate(size.MeasurementUnits, true);

					return $"{size.Volume}\u00A0{measurementUnitsName}";
				case SpreadBettingBlotterSize size:
					return $"{size.Stake} {MobileStrings.Stakes.ToLower()}";
			}

			throw new InvalidOperationException("This line should be unachievable");
		}
	}
}
