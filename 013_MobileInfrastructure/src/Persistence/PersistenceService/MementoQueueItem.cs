/*
 * Names a memento to load by its identity and its type. Equality and hash use only Identity. Two
 * items with the same identity but different types are therefore equal. An item with a null
 * Identity throws from GetHashCode.
 */
using System;

namespace Mobile.Infrastructure.Persistence.PersistenceService
{
	public readonly struct MementoQueueItem
	{
		public string Identity { get; }
		public Type Type { get; }

		public MementoQueueItem(string identity, Type type)
		{
			Identity = identity;
			Type = type;
		}

		public bool Equals(MementoQueueItem other)
		{
			return Identity == other.Identity;
		}

		public override bool Equals(object obj)
		{
			if (obj is MementoQueueItem mementoQueueItem)
				return Equals(mementoQueueItem);

			return false;
		}

		public override int GetHashCode()
		{
			return Identity.GetHashCode();
		}

		public override string ToString()
		{
			// Reads Type.Name, so the type must be set for this to succeed.
			return $"{nameof(MementoQueueItem)}(Identity: '{Identity}', Type: '{Type.Name}')";
		}
	}
}
