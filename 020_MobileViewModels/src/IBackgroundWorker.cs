/*
 * Contract for running actions in the background, stopping, and sleeping.
 */
using System;

namespace Mobile.ViewModels;

public interface IBackgroundWorker
{
    void ExecuteAsync(Action action);
    void BeginStop();
    void Sleep(int millisecondsTimeout);
}
