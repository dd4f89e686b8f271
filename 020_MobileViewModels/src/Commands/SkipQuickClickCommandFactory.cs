/*
 * Creates a new SkipQuickClickCommand on each call, sharing the injected local time service. Each
 * wrapper subscribes to the wrapped command's CanExecuteChanged, so it should be disposed when no
 * longer needed.
 */
using System;
using System.Windows.Input;
using Common.Domain.Time;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Commands
{
    [Export(InstanceKind.Single, typeof(ISkipQuickClickCommandFactory))]
    public class SkipQuickClickCommandFactory : ISkipQuickClickCommandFactory
    {
        private readonly ILocalTimeService _localTimeService;

        public SkipQuickClickCommandFactory(ILocalTimeService localTimeService)
        {
            _localTimeService = localTimeService;
        }

        public IMobileCommand Create(ICommand command, TimeSpan waitTime)
        {
            return new SkipQuickClickCommand(command, waitTime, _localTimeService);
        }
    }
}
