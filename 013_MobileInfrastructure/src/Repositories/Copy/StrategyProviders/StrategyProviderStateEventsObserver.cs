/*
 * Turns provider events pushed by the copy communicator into domain-level Created, Updated and
 * Deleted events. The callback is registered in the constructor and removed by disposing the
 * returned subscription. Each incoming event is dispatched on its action. Created and updated
 * events translate the protobuf provider into a domain object, while a deleted event forwards only
 * the provider id.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Infrastructure.Translators;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
  [Export(InstanceKind.Single, "Copy", typeof(IStrategyProviderStateEventsObserver))]
  public class StrategyProviderStateEventsObserver : IStrategyProviderStateEventsObserver, IDisposable
  {
    private readonly IDisposable _strategyProviderEventSubscription;
    private readonly IStrategyProviderTranslator _translator;

    public StrategyProviderStateEventsObserver(ICopyCommunicator copyCommunicator, IStrategyProviderTranslator translator)
    {
      _translator = translator;
      // Registration happens in the constructor, so events can be delivered before any handler is
      // attached to the three events.
      _strategyProviderEventSubscription = copyCommunicator.RegisterCallback<Core.Connection.Protobuf.JavaMirror.Messages.ProtoJMProviderEvent>(OnStrategyProviderUpdatedEventReceived);
    }

    public event Action<IStrategyProvider> Created;
    public event Action<IStrategyProvider> Updated;
    public event Action<long> Deleted;

    private void OnStrategyProviderUpdatedEventReceived(Core.Connection.Protobuf.JavaMirror.Messages.ProtoJMProviderEvent strategyProviderEvent,
                                                        string cmdId)
    {
      switch (strategyProviderEvent.Action)
      {
        case Core.Connection.Protobuf.JavaMirror.Messages.ProtoCHStrategyProviderUpdateAction.ProtoCHStrategyProviderUpdateActionCreated:
        {
          var strategyProvider = _translator.ToDomain(strategyProviderEvent.StrategyProvider);
          Created.Raise(strategyProvider);
          break;
        }
        case Core.Connection.Protobuf.JavaMirror.Messages.ProtoCHStrategyProviderUpdateAction.ProtoCHStrategyProviderUpdateActionDeleted:
        {
          // Only the id is forwarded, so listeners look up their own instance to act on the
          // deletion.
          Deleted.Raise(strategyProviderEvent.StrategyProvider.StrategyProviderId);
          break;
        }
        case Core.Connection.Protobuf.JavaMirror.Messages.ProtoCHStrategyProviderUpdateAction.ProtoCHStrategyProviderUpdateActionUpdate:
        {
          var strategyProvider = _translator.ToDomain(strategyProviderEvent.StrategyProvider);
          Updated.Raise(strategyProvider);
          break;
        }
        default:
          // An action outside the three handled values throws from inside the communicator
          // callback.
          throw new ArgumentOutOfRangeException();
      }
    }

    public void Dispose()
    {
      _strategyProviderEventSubscription.Dispose();
    }
  }
}
