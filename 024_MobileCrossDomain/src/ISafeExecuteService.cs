/*
 * Contract for running an action under a given name, used here to raise application events.
 */
using System;

namespace Mobile.CrossDomain
{
  public interface ISafeExecuteService
  {
    void Execute(string methodName, Action action);
  }
}
