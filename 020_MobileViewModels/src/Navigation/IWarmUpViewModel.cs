namespace Mobile.ViewModels.Navigation
{
    /// <summary>
    /// A view model that can be created ahead of navigation and then initialized with
    /// TParameter, the same parameter type its navigation takes.
    /// </summary>
    public interface IWarmUpViewModel<in TParameter>
    {
    }
}
