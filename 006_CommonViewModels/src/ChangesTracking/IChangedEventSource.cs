/*
 * Contract for any object that raises a plain Changed event with no arguments.
 */
using System;

namespace Common.ViewModels.ChangesTracking
{
    public interface IChangedEventSource
    {
        event Action Changed;
    }
}
