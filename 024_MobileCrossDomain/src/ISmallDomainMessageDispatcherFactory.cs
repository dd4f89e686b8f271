/*
 * Creates an IMessageDispatcher from the types of its sending, handling and waiting strategies.
 */
using System;
using Mobile.CrossDomain.Dispatchers;

namespace Mobile.CrossDomain
{
  public interface ISmallDomainMessageDispatcherFactory
  {
    IMessageDispatcher Create(Type sendingStrategyType, Type handlingStrategyType, Type waitingStrategyHandlingType);
  }
}
