namespace Mobile.Domain.Context
{
    using Core.Container.Attributes;
    using Core.Framework.Extension.Extensions;
    using System;

    /// <summary>
    /// Stop loss state shared within a lifetime scope: a pips distance and whether it is switched
    /// on, both reported through one ValueChanged event.
    /// </summary>
    [Export(InstanceKind.PerLifetimeScope, typeof(IStopLossContext))]
    public class StopLossContext : IStopLossContext
    {
        private bool _isSet;
        private decimal _pipsValue;

        public decimal PipsValue 
        {
            get => _pipsValue;
            set
            {
                // Equal values are ignored, so setting the same pips raises no event.
                if (Equals(_pipsValue, value))
                {
                    return;
                }

                _pipsValue = value;
                ValueChanged.Raise();
            }
        }
        
        public bool IsEnabled
        {
            get => _isSet;
            set
            {
                if (Equals(_isSet, value))
                {
                    return;
                }

                _isSet = value;
                ValueChanged.Raise();
            }
        }

        public event Action ValueChanged;
    }
}
