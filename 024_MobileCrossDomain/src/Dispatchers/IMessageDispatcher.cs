/*
 * Message exchanger that can be paired with another dispatcher as addressee, refresh its data, and
 * begin stopping, which is signalled through StopRequested.
 */
using System;

namespace Mobile.CrossDomain.Dispatchers
{
  public interface IMessageDispatcher : IMessageExchanger, IDisposable
  {
    void SetAddressee(IMessageDispatcher messageDispatcher);

    void Join(IMessageDispatcher addressee);

    void RefreshData();

    void BeginStop();

    event Action StopRequested;
  }
}
