/*
 * Adapts the injected email validator to the dialog text contract. GetErrorMessage forwards the
 * entered text and returns whatever message that validator gives.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Validation
{
	[Export(InstanceKind.Single, typeof(ForgotPasswordDialogEmailValidator))]
	public class ForgotPasswordDialogEmailValidator : IDialogTextValidator
	{
		private readonly IEmailValidator _emailValidator;

		public ForgotPasswordDialogEmailValidator(IEmailValidator emailValidator)
		{
			_emailValidator = emailValidator;
		}

		public string GetErrorMessage(string value)
		{
			return _emailValidator.TryToGetErrorMessage(value);
		}
	}
}
