namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// A fragment bound to a view model.
    /// </summary>
    public interface IFragmentWithDataContext
    {
        object DataContext { get; }
    }
}
