/*
 * Translates symbol categories between protobuf and domain form, using an asset class container to
 * resolve each category's asset class. Translation is gated: CanTranslate needs the container to
 * be ready and to hold the id, and RequestDependencies asks the container to update.
 * CanTranslateChanged fires whenever the container becomes ready or gains items, so waiting
 * callers can retry. Dispose detaches both container handlers.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Translators
{
    /// <summary>
    /// One single instance serves all five registered interfaces.
    /// </summary>
    [Export(InstanceKind.Single, typeof (ISymbolCategoryTranslator), typeof (IProtoDomainTranslator<ProtoSymbolCategory, ISymbolCategory>), typeof (Common.Infrastructure.IDomainToProtoTranslator<ProtoSymbolCategory, ISymbolCategory>), typeof (IProtoDomainOneWayTranslator<ProtoSymbolCategory, ISymbolCategory>), typeof (ITranslator<ProtoSymbolCategory, ISymbolCategory>))]
    public class SymbolCategoryTranslator : ISymbolCategoryTranslator
    {
        #region Ctor

        public SymbolCategoryTranslator(Common.Infrastructure.IEntitiesContainer<IAssetClass> assetClasses)
        {
            _assetClasses = assetClasses;
            _assetClasses.ItemsAdded += OnItemsAdded;
            _assetClasses.IsReadyChanged += RaiseCanTranslateChanged;
        }

        private void OnItemsAdded()
        {
            RaiseCanTranslateChanged();
        }

        #endregion

        #region ISymbolCategoryTranslator implementation

        /// <summary>
        /// Resolve is called without a check here, so call CanTranslate first. A sort number
        /// outside int range throws OverflowException from the checked cast.
        /// </summary>
        public ISymbolCategory ToDomain(ProtoSymbolCategory protoObject)
        {
            return new SymbolCategory(protoObject.Id, _assetClasses.Resolve(protoObject.AssetClassId))
            {
                Name = protoObject.Name,
                Color = ColorTranslator.ToColor(protoObject.Color),
				IsDefault = protoObject.IsDefault,
				Expanded = protoObject.Expanded,
				SortingNumber = checked((int)protoObject.SortingNumber),
				IsDomEnabled = protoObject.IsDomEnabled
            };
        }

        public bool CanTranslate(ProtoSymbolCategory protoObject)
        {
            return _assetClasses.IsReady && _assetClasses.Contains(protoObject.AssetClassId);
        }

        public void RequestDependencies()
        {
            _assetClasses.UpdateIfRequired();
        }

        /// <summary>
        /// Checks only membership, not readiness, and yields nothing when the asset class is
        /// present; a missing id 7 yields "AssetClass 7".
        /// </summary>
        public IEnumerable<string> GetMissingDependenciesForLog(ProtoSymbolCategory protoObject)
        {
            if (!_assetClasses.Contains(protoObject.AssetClassId))
            {
                yield return "AssetClass " + protoObject.AssetClassId;
            }
        }

	    /// <summary>
	    /// The reverse direction needs no container: the asset class id is read from the domain
	    /// object and the color is written as a hex string.
	    /// </summary>
	    public ProtoSymbolCategory ToProto(ISymbolCategory domainObject)
	    {
		    return new ProtoSymbolCategory
		    {
			    Id = domainObject.Id,
			    AssetClassId = domainObject.AssetClass.Id,
			    Color = ColorTranslator.ToHexString(domainObject.Color),
			    Name = domainObject.Name,
			    IsDefault = domainObject.IsDefault,
			    Expanded = domainObject.Expanded,
			    SortingNumber = domainObject.SortingNumber,
			    IsDomEnabled = domainObject.IsDomEnabled
		    };
	    }

	    #endregion

        private readonly IEntitiesContainer<IAssetClass> _assetClasses;

        public event Action CanTranslateChanged;

        private void RaiseCanTranslateChanged()
        {
            CanTranslateChanged.Raise();
        }

        public void Dispose()
        {
            _assetClasses.IsReadyChanged -= RaiseCanTranslateChanged;
            _assetClasses.ItemsAdded -= OnItemsAdded;
        }
    }
}
