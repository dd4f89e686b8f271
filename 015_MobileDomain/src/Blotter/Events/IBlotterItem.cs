/*
 * Base blotter entry with a type, a UTC time and an analytics label; Update takes a newer item,
 * and Updated notifies listeners.
 */
using System;

namespace Mobile.Domain.Blotter.Events
{
	public interface IBlotterItem
	{
		long? DynamicAndNotUniqueId { get; }
		
		BlotterItemType ItemType { get; }
		
		DateTime UtcItemTime { get; }
		
		string AnalyticItemType { get; }
		
		event Action Updated;

		void Update(IBlotterItem newItem);
	}
}
