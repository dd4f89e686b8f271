using Mobile.Domain.Blotter.Events;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Blotter.Items
{
	/// <summary>
	/// Orders blotter items for display.
	/// </summary>
	public interface IBlotterItemComparer : IComparer<IBlotterItem>
	{
	}
}
