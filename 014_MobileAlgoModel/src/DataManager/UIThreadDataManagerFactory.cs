/*
 * Returns a new UI-thread data manager on each call, while the factory itself is registered as one
 * shared instance.
 */
using Core.Container.Attributes;

namespace Mobile.AlgoModel.DataManager
{
    [Export(InstanceKind.Single, typeof(IUIThreadDataManagerFactory))]
    public class UIThreadDataManagerFactory : IUIThreadDataManagerFactory
    {
        public IUIThreadDataManager Create()
        {
            return new UIThreadDataManager();
        }
    }
}
