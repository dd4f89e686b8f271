/*
 * Keeps only drawings whose symbol equals the name returned by the supplied delegate. The delegate
 * is called anew for each check, so the filter follows later symbol changes.
 */
using System;
using Common.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings
{
	public class DrawingFilter : IRepositoryItemsFilter<IMainThreadDrawing>
	{
		public DrawingFilter(Func<string> getSymbolName)
		{
			_getSymbolName = getSymbolName;
		}

		public bool MatchesTheFilter(IMainThreadDrawing drawing)
		{
			string symbolName = _getSymbolName();
			return drawing.SymbolName == symbolName;
		}

		public event Action Changed;
		private readonly Func<string> _getSymbolName;
	}
}
