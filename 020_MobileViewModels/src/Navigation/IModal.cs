namespace Mobile.ViewModels.Navigation
{
    /// <summary>
    /// Marks a view model shown as a modal: it stays on top until one of its own buttons closes
    /// it, so nothing navigates away from it meanwhile.
    /// </summary>
    public interface IModal
    {
    }
}
