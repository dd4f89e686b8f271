/*
 * Fixed indexes, zero to five, for the six startup performance tabs, with critical events first.
 */
namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public enum StartupPerformanceTabs
    {
        CriticalEvents = 0,
        Hotspots = 1,
        ContainerEvents = 2,
        BootstrapEvents = 3,
        UIEvents = 4,
        FullLog = 5,
    }
}
