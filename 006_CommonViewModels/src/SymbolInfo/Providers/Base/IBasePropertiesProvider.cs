namespace Common.ViewModels.SymbolInfo.Providers.Base
{
	/// <summary>
	/// Base instrument rows of the symbol info screen.
	/// </summary>
	public interface IBasePropertiesProvider : ISymbolPropertiesProvider
	{
	}
}
