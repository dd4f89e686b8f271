/*
 * Lets code fix a converter's parameter up front by wrapping the converter in a ConverterWrapper
 * that supplies the given parameter on every call.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public static class ConverterExtensions
	{
		public static IMvxValueConverter WithParameter(this IMvxValueConverter converter, object parameter)
		{
			return new ConverterWrapper(converter, parameter);
		}
	}
}
