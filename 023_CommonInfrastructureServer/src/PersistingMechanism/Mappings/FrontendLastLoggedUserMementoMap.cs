/*
 * Adds the per-Pellaro dictionary of FrontendLastLoggedUserMemento to the inherited
 * last-logged-user mapping; the base constructor runs first, so the inherited properties are
 * mapped before this one.
 */
namespace Common.Infrastructure.Server.PersistingMechanism.Mappings
{
	using Common.Infrastructure.Persistence.Mappings;
	using Common.Infrastructure.Server.PersistingMechanism.Users;

	public class FrontendLastLoggedUserMementoMap : LastLoggedUserMementoMap<FrontendLastLoggedUserMemento>
	{
		public FrontendLastLoggedUserMementoMap()
		{
			this.Map(nameof(FrontendLastLoggedUserMemento.LastLoggedAccountsPerPellaro), t => t.LastLoggedAccountsPerPellaro, (t, value) => t.LastLoggedAccountsPerPellaro = value);
		}
	}
}
