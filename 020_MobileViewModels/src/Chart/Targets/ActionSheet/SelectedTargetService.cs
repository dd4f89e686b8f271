/*
 * Holds the one selected target shared within the Chart scope. Changed is raised only when a
 * different reference is assigned, so assigning the same instance again, or null twice, raises
 * nothing.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Common.Domain.Targets;
using Mobile.ViewModels.Targets.Trade;

namespace Mobile.ViewModels.Chart.Targets.ActionSheet
{
    [Export(InstanceKind.Single, "Chart", typeof(ISelectedTargetService))]
    public class SelectedTargetService : ISelectedTargetService
    {
        private ITarget _selectedTarget;

        public ITarget Target
        {
            get { return _selectedTarget; }
            set
            {
                if (_selectedTarget == value)
                    return;
                _selectedTarget = value;
                Changed.Raise();
            }
        }

        public event Action Changed;
    }
}
