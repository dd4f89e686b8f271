namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// A back stack fragment that is shown as a dialog over the screen instead of replacing it.
    /// </summary>
    public interface IDialogFragment
    {
    }
}
