/*
 * Holds the current push token in a persisted memento and announces changes. Setting a different
 * value writes it to the memento, asks the persistence service to save, logs it and raises
 * TokenChanged. The service must be constructed on the main thread.
 */
using System;
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using ILogger = Core.Framework.Extension.Application.Instrumentation.Log.ILogger;
using LoggerFactory = Core.Framework.Extension.Application.Instrumentation.Log.LoggerFactory;

namespace Mobile.Infrastructure.Pushes.Token.Holder
{
    [Export(InstanceKind.Single, typeof(IPushTokenPersistenceService))]
    public class PushTokenPersistenceService : IPushTokenPersistenceService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushTokenPersistenceService));
        private readonly PushTokenHolderMemento _memento;
        private readonly IPersistenceService _persistenceService;

        public PushTokenPersistenceService(PushTokenHolderMemento memento, IPersistenceService persistenceService)
        {
            ThreadAssert.IsMain();

            _memento = memento;
            _persistenceService = persistenceService;
        }

        public string Token
        {
            get => _memento.Token;
            set
            {
                // Assigning the current value again does nothing: no save and no TokenChanged.
                // Setting the same token twice in a row raises the event once.
                if (value == _memento.Token)
                {
                    return;
                }

                _memento.Token = value;
                // The save is started but not awaited, so the setter logs and raises TokenChanged
                // without waiting for it to finish.
                _persistenceService.SaveAsync();
                _logger.Info("New push token: " + value);
                TokenChanged.Raise();
            }
        }

        public event Action TokenChanged;
    }
}
