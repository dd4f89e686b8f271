/*
 * Turns a month number from 1 to 12 into its localized short name from the string resources. Any
 * other value, including 0 or 13, falls through the switch to the exception.
 */
using System;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Services
{
	[Export(InstanceKind.Single,
		typeof (IShortMonthFormatService)
		)]
	public class ShortMonthFormatService : IShortMonthFormatService
	{
		public string Format(int month)
		{
			switch (month)
			{
				case 1:
					return MobileStrings.Jan;
				case 2:
					return MobileStrings.Feb;
				case 3:
					return MobileStrings.Mar;
				case 4:
					return MobileStrings.Apr;
				case 5:
					// May uses the MayShort resource, while the other eleven months use their
					// plain abbreviations.
					return MobileStrings.MayShort;
				case 6:
					return MobileStrings.Jun;
				case 7:
					return MobileStrings.Jul;
				case 8:
					return MobileStrings.Aug;
				case 9:
					return MobileStrings.Sep;
				case 10:
					return MobileStrings.Oct;
				case 11:
					return MobileStrings.Nov;
				case 12:
					return MobileStrings.Dec;
			}

			throw new ArgumentOutOfRangeException($"Unknown month: {month}");
		}
	}
}
