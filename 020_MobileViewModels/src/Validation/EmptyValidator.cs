/*
 * Single shared validator with no rules, so GetErrors returns no errors for any non-null object.
 */
namespace Mobile.ViewModels.Validation
{
	public class EmptyValidator : MobileValidatorBase<object>
	{
		public static readonly EmptyValidator Instance = new EmptyValidator();

		private EmptyValidator()
		{
		}
	}
}
