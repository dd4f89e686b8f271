/*
 * Holds the global raise strategy, which starts as direct raising; SetInstance replaces it for
 * every later read of Instance.
 */
namespace Core.Framework.Extension.NotifyPropertyChanged
{
    public static class NotifyPropertyChangedRaiseStrategy
    {
        public static INotifyPropertyChangedRaiseStrategy Instance { get; private set; } = new DirectNotifyPropertyChangedRaiseStrategy();

        public static void SetInstance(INotifyPropertyChangedRaiseStrategy strategy)
        {
            Instance = strategy;
        }
    }
}
