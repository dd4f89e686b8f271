namespace Mobile.ViewModels.Main.BalanceLine
{
    /// <summary>
    /// Marks a screen that leaves the balance line as it is: the line is neither shown nor hidden for it.
    /// </summary>
    public interface IIgnoredBalanceLineViewModel
    {
    }
}
