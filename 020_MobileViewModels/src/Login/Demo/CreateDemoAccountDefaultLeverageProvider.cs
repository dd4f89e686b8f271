/*
 * Turns the stored demo-account leverage into an optional default. A positive stored value is
 * returned unchanged, while zero or a negative value gives null, meaning no default. For example,
 * a stored 100 gives 100 and a stored 0 gives null.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Login.Demo;

namespace Mobile.ViewModels.Login.Demo
{
	[Export(InstanceKind.Single, typeof(ICreateDemoAccountDefaultLeverageProvider))]
	public class CreateDemoAccountDefaultLeverageProvider : ICreateDemoAccountDefaultLeverageProvider
	{
		readonly ICreateDemoAccountPropertiesStorage _createAccountPropertiesStorage;

		public CreateDemoAccountDefaultLeverageProvider(ICreateDemoAccountPropertiesStorage createAccountPropertiesStorage)
		{
			_createAccountPropertiesStorage = createAccountPropertiesStorage;
		}

		public int? Leverage => _createAccountPropertiesStorage.Leverage > 0 ? _createAccountPropertiesStorage.Leverage : null as int?;
	}
}
