/*
 * Holds a list of property view models for one symbol and rebuilds it on each symbol update.
 * Subclasses build the items in CreateProperties, and each rebuild disposes the old items, stores
 * the new ones and raises PropertiesChanged. Properties is empty until the first rebuild.
 */
namespace Common.ViewModels.SymbolInfo.Providers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.Domain.Listeners;
    using Common.Domain.Symbols;
    using Core.Framework.Extension.Extensions;

    public abstract class SymbolPropertiesProviderBase : ISymbolPropertiesProvider
    {
        private readonly IUpdatedEventListener _updatedEventListener;
        protected readonly ISymbol SymbolModel;

        protected SymbolPropertiesProviderBase(ISymbol symbolModel)
        {
            SymbolModel = symbolModel;
            Properties = Enumerable.Empty<ISymbolPropertyViewModel>();

            // Kept in a field so Dispose can remove the same listener instance it added.
            _updatedEventListener = new UpdatedEventListener(OnSymbolModelUpdated);
            SymbolModel.UpdatedEvent.AddListener(_updatedEventListener, true);
        }

        public IEnumerable<ISymbolPropertyViewModel> Properties { get; private set; }

        public event Action PropertiesChanged;

        protected virtual void OnSymbolModelUpdated()
        {
            UpdateProperties();
        }

        protected void UpdateProperties()
        {
            Properties.DisposeAll();
            // ToList builds the items once, so a later disposal reaches the instances that were
            // exposed rather than a fresh enumeration of CreateProperties.
            Properties = CreateProperties().ToList();
            PropertiesChanged.Raise();
        }

        protected abstract IEnumerable<ISymbolPropertyViewModel> CreateProperties();

        public virtual void Dispose()
        {
            SymbolModel.UpdatedEvent.RemoveListener(_updatedEventListener);
            Properties.DisposeAll();
        }
    }
}
