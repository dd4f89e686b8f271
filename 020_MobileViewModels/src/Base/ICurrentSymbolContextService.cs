/*
 * Holds the current symbol context and raises SymbolContextChanged, an event with no arguments.
 */
using System;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Base;

public interface ICurrentSymbolContextService
{
	ISymbolContext CurrentSymbolContext { get; }
	event Action SymbolContextChanged;
}
