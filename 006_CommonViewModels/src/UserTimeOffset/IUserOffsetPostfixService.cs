/*
 * Appends the offset postfix to text and signals postfix changes through both an event and
 * listeners.
 */
using System;
using Common.Domain.Application.Events;

namespace Common.ViewModels.UserTimeOffset
{
	public interface IUserOffsetPostfixService
	{
		string AddOffsetPostfix(string text);

		string OffsetPostfix { get; }

		event Action PostfixChanged;

		IEvent<IUserOffsetPostfixChangedEventListener> PostfixChangedEvent { get; }
	}
}
