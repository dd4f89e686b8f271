namespace Mobile.ViewModels.MvcAbstractions
{
    /// <summary>
    /// A platform view as seen by the view models; gesture recognizers are created for it.
    /// </summary>
    public interface IView
    {
    }
}
