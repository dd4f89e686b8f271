namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// Creates the behaviour that binds a view to each data context it gets.
    /// </summary>
    public interface IBindingBehaviorFactory
    {
        IBindingBehavior Create<TView, TViewModel>(TView view)
            where TView : class, IBindable<TViewModel>
            where TViewModel : class;
    }
}
