/*
 * Keeps the UI-thread indicator instances that belong to one chart in a repository collection
 * bound to the UI thread.
 */
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.AlgoModel.Indicators {
    /// <summary>
    /// PerDependency export: each chart gets its own storage, so indicator lists are not shared
    /// between charts.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IUIThreadIndicatorInstancePerChartStorage))]
    public class UIThreadIndicatorInstancePerChartStorage : IUIThreadIndicatorInstancePerChartStorage {
        private readonly RepositoryItemsCollection<IUIThreadIndicatorInstance> _indicators;

        public UIThreadIndicatorInstancePerChartStorage() {
            // ThreadKind.UI ties the collection to the UI thread.
            _indicators = new RepositoryItemsCollection<IUIThreadIndicatorInstance>(ThreadKind.UI);
        }

        /// <summary>
        /// Callers read the indicators through the IRepositoryItems view; changes go through Add
        /// and Remove.
        /// </summary>
        public IRepositoryItems<IUIThreadIndicatorInstance> Indicators {
            get { return _indicators; }
        }

        public void Add(IUIThreadIndicatorInstance instance) {
            _indicators.Add(instance);
        }

        public void Remove(IUIThreadIndicatorInstance instance) {
            _indicators.Remove(instance);
        }
    }
}
