/*
 * Extends the last-logged-user memento with a dictionary of last logins keyed by Pellaro id.
 */
namespace Common.Infrastructure.Server.PersistingMechanism.Users
{
	using System.Collections.Generic;

	using Common.Infrastructure.Persistence.Users;

	public class FrontendLastLoggedUserMemento : LastLoggedUserMemento
	{
		public Dictionary<long, long> LastLoggedAccountsPerPellaro { get; set; }

		public FrontendLastLoggedUserMemento()
		{
			// Starting empty lets a freshly built memento be read and written without null checks.
			LastLoggedAccountsPerPellaro = new Dictionary<long, long>();
		}
	}
}
