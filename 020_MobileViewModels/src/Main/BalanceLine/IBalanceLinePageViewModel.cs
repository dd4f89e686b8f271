namespace Mobile.ViewModels.Main.BalanceLine
{
    /// <summary>
    /// One page of the balance line.
    /// </summary>
    public interface IBalanceLinePageViewModel : System.ComponentModel.INotifyPropertyChanged
    {
    }
}
