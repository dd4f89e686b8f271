/*
 * Produces a text snapshot of application state for diagnostic reports. It asks every registered
 * troubleshooting service provider for its state and serializes the list. Initialize must run
 * first to store the container and resolve the serializer and the main-thread marshaller.
 * Collection runs on the main thread through a blocking marshal, so GetApplicationState waits for
 * it. Failures are not thrown: a failing provider contributes an exception state, and a failing
 * serializer or marshal makes the call return the exception text instead.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application;
using Core.Container;
using Core.Framework.Extension.Threading;

namespace Common.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState
{
    public class ApplicationDebugStateProvider : IApplicationDebugStateProvider
    {
        public virtual string GetApplicationState()
        {
            if (ComponentContext == null)
            {
                return "GetApplicationState was invoked before Initialize";
            }

            try
            {
                string applicationState = GetApplicationStateInternal(ComponentContext);
                return applicationState;
            }
            catch (Exception e)
            {
                return e.ToString();
            }
        }

        protected string GetApplicationStateInternal(IComponentContext componentContext)
        {
            string result = null;
            // result is set inside the delegate and read after ExecuteBlocking returns. If the
            // delegate has not run by then, null is returned.
            _blockingMainThreadMarshaller.ExecuteBlocking(() => result = GetApplicationStateInMainThread(componentContext));
            return result;
        }

        public void Initialize(IComponentContext container)
        {
            // The first container wins. A later Initialize keeps the earlier context and the
            // services already resolved.
            if (ComponentContext != null)
            {
                return;
            }
            ComponentContext = container;
            _applicationStateSerializer = container.Resolve<IApplicationStateSerializer>();
            _blockingMainThreadMarshaller = container.Resolve<IBlockingMainThreadMarshaller>();
        }

        protected string GetApplicationStateInMainThread(IComponentContext componentContext)
        {
            // Providers are resolved anew on every call, so the snapshot covers whatever the
            // container holds at that moment.
            var serviceStateProviders = componentContext.Resolve<IEnumerable<ITroubleshootingServiceStateProvider>>();

            var serviceStates = new List<IServiceState>();
            foreach (ITroubleshootingServiceStateProvider serviceStateProvider in serviceStateProviders)
            {
                IServiceState state;
                try
                {
                    state = serviceStateProvider.GetState();
                }
                catch (Exception e)
                {
                    // A provider that throws is replaced by an ExceptionServiceState named
                    // Exception, so one failing service does not remove the others from the
                    // snapshot.
                    state = GetExceptionServiceState(e);
                }
                serviceStates.Add(state);
            }

            try
            {
                string applicationState = _applicationStateSerializer.Serialize(serviceStates);
                return applicationState;
            }
            catch (Exception e)
            {
                return e.ToString();
            }
        }

        private static IServiceState GetExceptionServiceState(Exception e)
        {
            return new ExceptionServiceState(e);
        }

        protected IComponentContext ComponentContext;

        private IApplicationStateSerializer _applicationStateSerializer;
        private IBlockingMainThreadMarshaller _blockingMainThreadMarshaller;
    }
}
