/*
 * Contract exposing a server Time and an UpdateTime method taking a start server time.
 */
using System;

namespace Mobile.CrossDomain
{
  public interface IServerTimeProvider
  {
    DateTime Time { get; }

    void UpdateTime(DateTime startServerDateTime);
  }
}
