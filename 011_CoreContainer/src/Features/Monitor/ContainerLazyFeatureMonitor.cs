/*
 * Subscribes to a container's creation events and records, once per feature key, the first time
 * any instance of that feature is created. Each record also notes which instance was being created
 * when it happened. A per-thread stack mirrors nested creations: will-create pushes and did-create
 * pops, so the top is the instance whose construction triggered the current one. Records and the
 * set of seen keys are guarded by a lock, and subscribers are notified outside it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Core.Container.EventArgs;
using Core.Container.Extensions;

namespace Core.Container.Features.Monitor
{
    public class ContainerLazyFeatureMonitor : IContainerLazyFeatureMonitor, IDisposable
    {
        private readonly IContainer _container;
        /// <summary>
        /// Each thread keeps its own stack, so nested resolutions on different threads do not see
        /// each other's parents.
        /// </summary>
        private readonly ThreadLocal<Stack<WillCreateInstanceEventArgs>> _creationStack = new ThreadLocal<Stack<WillCreateInstanceEventArgs>>(()=> new Stack<WillCreateInstanceEventArgs>());
        private readonly object _syncObject = new object();
        private readonly List<IFeatureReportItem> _items = new List<IFeatureReportItem>();
        private readonly HashSet<string> _loadedFeatures = new HashSet<string>();

        public ContainerLazyFeatureMonitor(IContainer container)
        {
            _container = container;
            _container.WillCreateInstance += OnWillCreateInstance;
            _container.DidCreateInstance += OnDidCreateInstance;
        }

        private void OnDidCreateInstance(Type type)
        {
            _creationStack.Value.Pop();
        }

        private void OnWillCreateInstance(WillCreateInstanceEventArgs args)
        {
            RecordFeatureLoadedIfNeeded(args.FeatureKey, args.Type);
            _creationStack.Value.Push(args);
        }

        private void RecordFeatureLoadedIfNeeded(string featureKey, Type requestedType)
        {
            FeatureReportItem reportItem;
            lock (_syncObject)
            {
                if (featureKey == null || _loadedFeatures.Contains(featureKey))
                {
                    return;
                }

                // The feature is recorded before the new args are pushed, so the top of the stack
                // is the requesting parent. An empty stack means a top-level request and leaves
                // the customer fields null.
                var args = _creationStack.Value.Count > 0
                    ? _creationStack.Value.Peek()
                    : (WillCreateInstanceEventArgs?) null;
                reportItem = new FeatureReportItem(featureKey, requestedType, args?.Type, args?.FeatureKey);
                _items.Add(reportItem);
                _loadedFeatures.Add(featureKey);
            }
            FeatureRequested.Raise(reportItem);
        }

        public IFeatureReportItem[] GetReport()
        {
           lock (_syncObject)
           {
               return _items.ToArray();
           }
        }

        public void Dispose()
        {
            _container.WillCreateInstance -= OnWillCreateInstance;
            _container.DidCreateInstance -= OnDidCreateInstance;
        }

        public event Action<IFeatureReportItem> FeatureRequested;
    }
}
