/*
 * Starts the push system by resolving its services from the container. Message handling comes
 * first: it resolves the notification service and starts push processing with this container.
 * Token handling follows and only resolves the token receiver and sender. The resolved instances
 * are not kept here; whatever they do at startup happens when the container builds them.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Pushes.Messages;
using Mobile.Infrastructure.Pushes.Messages.Notifications;
using Mobile.Infrastructure.Pushes.Token;
using Mobile.Infrastructure.Pushes.Token.Holder;
using Mobile.Infrastructure.Pushes.Token.Sender;

namespace Mobile.Infrastructure.Pushes
{
    [Export(InstanceKind.Single, typeof(IPushSystemBootstrapper))]
    public class PushSystemBootstrapper : IPushSystemBootstrapper
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushSystemBootstrapper));
        private readonly IComponentContext _componentContext;
        public PushSystemBootstrapper(IComponentContext componentContext)
        {
            _componentContext = componentContext;
        }

        public void Start()
        {
            _logger.Info("PushSystem is starting");

            InitializeMessagesHandling();
            InitializeTokenHandling();

            _logger.Info("PushSystem is started");
        }

        private void InitializeTokenHandling()
        {
            _componentContext.Resolve<IPushTokenReceiver>();
            _componentContext.Resolve<IPushTokenSender>();
        }

        private void InitializeMessagesHandling()
        {
            _componentContext.Resolve<IPushNotificationService>();
            var pushProcessingService = _componentContext.Resolve<IPushProcessingService>();
            // Passes the container so processing can resolve its translator, filter and listener;
            // any pushes already queued are drained during this call.
            pushProcessingService.StartProcessing(_componentContext);
        }
    }
}
