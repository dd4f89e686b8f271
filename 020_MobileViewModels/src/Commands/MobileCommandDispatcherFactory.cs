namespace Mobile.ViewModels.Commands
{
    /// <summary>
    /// The dispatcher factory every command takes at construction. Until the application sets
    /// another one, commands run on the calling thread.
    /// </summary>
    public static class MobileCommandDispatcherFactory
    {
        public static IMobileCommandDispatcherFactory Instance { get; private set; } = new SingleThreadMobileCommandDispatcherFactory();

        public static void SetInstance(IMobileCommandDispatcherFactory factory)
        {
            Instance = factory;
        }
    }
}
