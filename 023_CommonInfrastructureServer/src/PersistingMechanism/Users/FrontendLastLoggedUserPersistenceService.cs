/*
 * Remembers the last login in two places: one entry per logged-in Pellaro in the memento's
 * dictionary, and one shared value in its LastLoggedLogin string. Reads prefer the current
 * Pellaro's entry and fall back to the shared value, while writes update both.
 */
namespace Common.Infrastructure.Server.PersistingMechanism.Users
{
	using System;

	using Common.Domain.Connection;
	using Common.Domain.User;

	using Core.Container.Attributes;

	[Export(InstanceKind.Single, typeof(ILastLoggedUserPersistenceService))]
	public class FrontendLastLoggedUserPersistenceService : ILastLoggedUserPersistenceService
	{
		private readonly ICIdMainConnectionStatusProvider _cIdConnectionManager;
		private readonly Lazy<FrontendLastLoggedUserMemento> _mementoLazy;

		public FrontendLastLoggedUserPersistenceService(
			Lazy<FrontendLastLoggedUserMemento> mementoLazy,
			ICIdMainConnectionStatusProvider cIdConnectionManager)
		{
			_mementoLazy = mementoLazy;
			_cIdConnectionManager = cIdConnectionManager;
		}

		private FrontendLastLoggedUserMemento Memento => _mementoLazy.Value;

		private long? LastLoginOfCurrentPellaro
		{
			get
			{
				// LoggedInUser is read without a null check, so this property must only be reached
				// while a user is logged in, as LastLoggedLogin ensures.
				if (!Memento.LastLoggedAccountsPerPellaro.TryGetValue(_cIdConnectionManager.LoggedInUser.UserId, out var lastLogin))
				{
					return null;
				}

				return lastLogin;
			}
			set
			{
				var pellaro = _cIdConnectionManager.LoggedInUser.UserId;

				if (value.HasValue)
				{
					Memento.LastLoggedAccountsPerPellaro[pellaro] = value.Value;
				}
				else
				{
					Memento.LastLoggedAccountsPerPellaro.Remove(pellaro);
				}
			}
		}

		private long? LastLocalLogin
		{
			get
			{
				if (!long.TryParse(Memento.LastLoggedLogin, out var lastLogin))
				{
					return null;
				}

				return lastLogin;
			}
			set
			{
				// Stored as text, so 12345 becomes "12345"; a null value becomes Nullable's text
				// for no value, which the getter fails to parse and so reads back as null.
				Memento.LastLoggedLogin = value.ToString();
			}
		}

		public long? LastLoggedLogin
		{
			get
			{
				if (_cIdConnectionManager.LoggedInUser == null)
				{
					return LastLocalLogin;
				}

				// With entries {7: 100}, user 7 gets 100, while user 8 has no entry and gets the
				// shared value.
				return LastLoginOfCurrentPellaro ?? LastLocalLogin;
			}
			set
			{
				if (_cIdConnectionManager.LoggedInUser != null)
				{
					LastLoginOfCurrentPellaro = value;
				}

				LastLocalLogin = value;
			}
		}
	}
}
