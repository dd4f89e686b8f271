namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// A back stack fragment told that it is about to be removed, before its removal is committed.
    /// </summary>
    public interface IFragmentRemoveListener
    {
        void OnFragmentRemove();
    }
}
