namespace dorlaTor.API.Internals
{
    /// <summary>
    /// Lets an algo ask for fresh data from the host.
    /// </summary>
    public interface ISmallScriptsController
    {
        void RefreshData();
    }
}
