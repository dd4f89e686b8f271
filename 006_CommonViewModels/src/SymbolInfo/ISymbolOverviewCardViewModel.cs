namespace Common.ViewModels.SymbolInfo
{
	/// <summary>
	/// A card of the symbol overview screen.
	/// </summary>
	public interface ISymbolOverviewCardViewModel : System.ComponentModel.INotifyPropertyChanged
	{
	}
}
