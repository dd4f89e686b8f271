/*
 * Gives the localized label for the demo or live environment; the binding arguments this converter
 * ignores are named with underscores.
 */
using System;
using System.Globalization;
using Common.Domain.Account;
using MvvmCross.Platform.Converters;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Converters
{
	public sealed class EnvironmentTypeToTextConverter : MvxValueConverter<EnvironmentType, string>
	{
		protected override string Convert(EnvironmentType value, Type _, object __, CultureInfo ___)
		{
			switch (value)
			{
				case EnvironmentType.Demo:
					return MobileStrings.Demo;

				case EnvironmentType.Live:
					return MobileStrings.Live;

				default:
					// Any other environment value shows as empty text rather than throwing.
					return string.Empty;
			}
		}

		public static readonly EnvironmentTypeToTextConverter Instance = new EnvironmentTypeToTextConverter();
	}
}
