/*
 * Test-tool command that raises an event nothing here subscribes to, logging before and after so
 * the log shows whether raising an event with no handlers completes.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Navigation.Items.Commands.TestTools
{
    #pragma warning disable 0067
    [Export(InstanceKind.PerDependency, typeof(ICheckRaiseEventWithoutSubscribersCommand))]
    public class CheckRaiseEventWithoutSubscribersCommand : MobileCommandBase, ICheckRaiseEventWithoutSubscribersCommand
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CheckRaiseEventWithoutSubscribersCommand");
        
        public event Action? EventWithoutSubscribers;

        public CheckRaiseEventWithoutSubscribersCommand()
            : base(true)
        {
        }

        protected override void ExecuteForMainThread()
        {
            _logger.Info("Begin execute CheckRaiseEventWithoutSubscribersCommand");
            // No code in this class attaches a handler, so Raise runs on an empty event; the
            // second log line is written only if this call returns normally.
            EventWithoutSubscribers.Raise();
            _logger.Info($"Raised {nameof(EventWithoutSubscribers)}");
        }
    }
}
