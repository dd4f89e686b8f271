/*
 * Supplies a set of property rows and signals when that set changes.
 */
using System;
using System.Collections.Generic;

namespace Common.ViewModels.SymbolInfo.Providers
{
	public interface ISymbolPropertiesProvider : IDisposable
	{
		IEnumerable<ISymbolPropertyViewModel> Properties { get; }

		event Action PropertiesChanged;
	}
}
