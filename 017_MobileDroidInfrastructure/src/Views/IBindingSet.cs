namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// A set of declared bindings; none of them exists until Apply.
    /// </summary>
    public interface IBindingSet
    {
        void Apply();
    }
}
