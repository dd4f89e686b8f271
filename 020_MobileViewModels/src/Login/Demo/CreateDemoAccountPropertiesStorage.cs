/*
 * Binds the shared create-account storage to the demo memento, giving demo account settings their
 * own single-instance storage.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Login.Demo;

namespace Mobile.ViewModels.Login.Demo
{
	[Export(InstanceKind.Single, typeof(ICreateDemoAccountPropertiesStorage))]
	public class CreateDemoAccountPropertiesStorage : CreateAccountPropertiesStorage, ICreateDemoAccountPropertiesStorage
	{
		public CreateDemoAccountPropertiesStorage(CreateDemoAccountMemento memento)
			: base(memento)
		{
		}
	}
}
