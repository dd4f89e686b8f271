namespace Mobile.ViewModels
{
    /// <summary>
    /// Marks a screen that is not kept in the back stack when another screen is opened over it.
    /// </summary>
    public interface IPageViewModelWithoutBackStack : IFullScreenViewModel
    {
    }
}
