/*
 * Disposable service exposing a task with a boolean result for the wait on a first symbol.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols
{
    public interface IWaitingForFirstSymbolService : IDisposable
    {
        Task<bool> Task { get; }
    }
}
