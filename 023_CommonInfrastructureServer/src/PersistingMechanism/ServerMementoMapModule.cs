/*
 * Registers one map, for CIdLoginMemento, keyed by that memento type and built through a factory
 * lambda.
 */
namespace Common.Infrastructure.Server.PersistingMechanism
{
	using Common.Infrastructure.Server.Connection.CId.Authentication;

	using Core.Mapper.Configuration;

	public class ServerMementoMapModule : MapModule
	{
		public ServerMementoMapModule()
		{
			this.Register<CIdLoginMemento>(() => new CIdLoginMementoMap());
		}
	}
}
