/*
 * Wraps an injected memento, reading and writing its TimeOffset directly, and raises Updated only
 * when a set changes the stored value. It is exported as a single instance, so every consumer
 * shares the one memento it was given.
 */
namespace Mobile.Domain.Time
{
	using System;

	using Common.Domain.Time;

	using Core.Container.Attributes;
	using Core.Framework.Extension.Extensions;

	[Export(InstanceKind.Single, typeof(IUserTimeOffsetStorage))]
	public class UserTimeOffsetStorage : IUserTimeOffsetStorage, IDisposable
	{
		private readonly UserTimeOffsetMemento _memento;

		public UserTimeOffsetStorage(UserTimeOffsetMemento memento)
		{
			_memento = memento;
		}

		public void Dispose()
		{
		}

		public TimeSpan TimeOffset
		{
			get
			{
				return _memento.TimeOffset;
			}

			set
			{
				// Equal values return early, so assigning the same offset twice raises Updated
				// once.
				if (_memento.TimeOffset == value)
				{
					return;
				}

				_memento.TimeOffset = value;
				Updated.Raise();
			}
		}

		public event Action Updated;
	}
}
