/*
 * Blotter entry that keeps a target and its symbol read-only. The static BlotterItemType field
 * hides the enum type name, so the base receives Target.
 */
using System;

using Common.Domain.Symbols;
using Common.Domain.Targets;

namespace Mobile.Domain.Blotter.Events
{
	public class TargetBlotterItem : BlotterItemBase, ITargetBlotterItem
	{
		public static readonly BlotterItemType BlotterItemType = BlotterItemType.Target;

		public TargetBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, ITarget target, ISymbol symbolModel)
			: base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
		{
			Target = target;
			SymbolModel = symbolModel;
		}

		public ITarget Target { get; }
		public ISymbol SymbolModel { get; }
	}
}
