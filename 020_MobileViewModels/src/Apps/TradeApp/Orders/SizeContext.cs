/*
 * Holds a mutable Size for one lifetime scope, together with a runtime id generated per instance,
 * and raises ValueChanged only when a set actually changes the value.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Instrumentation;
using Common.Domain.Sizes;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    [Export(InstanceKind.PerLifetimeScope, typeof(ISizeContext))]
    public class SizeContext : ISizeContext
    {
        private Size _size;

        public long RuntimeId { get; }

        public SizeContext(Size size)
        {
            _size = size;
            RuntimeId = RuntimeIdProvider.GenerateId();
        }

        public Size Value
        {
            get => _size;
            set
            {
                // Equality is decided by object.Equals, so assigning an equal size raises no
                // event.
                if (Equals(_size, value))
                {
                    return;
                }

                _size = value;
                ValueChanged.Raise();
            }
        }

        public event Action ValueChanged;
    }
}
