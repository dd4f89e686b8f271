/*
 * Adapts a plain Action into an IInvalidatedEventListener, so each OnInvalidated call simply runs
 * that action.
 */
using System;
using Common.Domain.ValueSources;

namespace Common.Domain.Account
{
public class InvalidatedEventListener : IInvalidatedEventListener
{
    private readonly Action _action;

    public InvalidatedEventListener(Action action)
    {
        _action = action;
    }

    public void OnInvalidated()
    {
        _action();
    }
}
}
