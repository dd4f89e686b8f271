/*
 * Binds the shared create-account storage to the live memento, so live account settings are kept
 * apart from demo ones.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Login.Demo
{
	[Export(InstanceKind.Single, typeof(ICreateLiveAccountPropertiesStorage))]
	public class CreateLiveAccountPropertiesStorage : CreateAccountPropertiesStorage, ICreateLiveAccountPropertiesStorage
	{
		public CreateLiveAccountPropertiesStorage(CreateLiveAccountMemento memento)
			: base(memento)
		{
		}
	}
}
