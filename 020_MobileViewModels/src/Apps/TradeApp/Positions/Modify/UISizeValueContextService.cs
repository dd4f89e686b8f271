/*
 * Gives the position size, taken from the scope's size context, as the number that matches the
 * size kind the user has chosen. One instance exists per lifetime scope, so each modify-position
 * screen has its own. Dispose releases only the kind value source this service created itself.
 */
using System;
using Core.Container.Attributes;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Common.Domain.Sizes;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
    [Export(InstanceKind.PerLifetimeScope, "ModifyPosition", typeof(IUISizeValueContextService))]
    public class UISizeValueContextService : IUISizeValueContextService
    {
        private readonly IUISizeKindValueSource _sizeKindValueSource;
        private readonly ISizeContext _sizeContext;

        public UISizeValueContextService(
            IFactory <IUISizeKindValueSource> sizeKindValueSourceFactory,
            ISizeContext sizeContext)
        {
            _sizeKindValueSource = sizeKindValueSourceFactory.Create();
            _sizeContext = sizeContext;
        }

        /// <summary>
        /// The value is recomputed on each read, from the current kind and the current size. Unit
        /// gives volume, Lot and FakeStake both give quantity, and Stake gives stake. Any other
        /// kind throws ArgumentOutOfRangeException.
        /// </summary>
        public decimal Value
        {
            get
            {
                var kind = _sizeKindValueSource.Value;
                switch (kind)
                {
                    case UISizeKind.Unit:
                        return Size.Volume;
                    case UISizeKind.Lot:
                        return Size.Quantity;
                    case UISizeKind.Stake:
                        return Size.Stake;
                    case UISizeKind.FakeStake:
                        return Size.Quantity;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// The size is read from the context on every access, so a new size placed in the context
        /// shows up on the next read of Value.
        /// </summary>
        private Size Size => _sizeContext.Value;

        public void Dispose()
        {
            _sizeKindValueSource.Dispose();
        }
    }
}
