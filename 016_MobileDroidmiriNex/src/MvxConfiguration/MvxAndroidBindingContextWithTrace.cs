/*
 * MvvmCross Android binding context that wraps inflation, disposal, data-context changes, delayed
 * binding and each register and clear operation in a SystemTrace.Measure scope, calling the base
 * method inside that scope. No override changes behaviour: arguments pass straight through, and
 * return values come from the base. The constructor registers the instance with
 * MemoryMonitorService, and the finalizer calls its Remove.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Common.Domain.MemoryProfiling;
using Mobile.ViewModels.Services.Performance;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.MvxConfiguration
{
    public class MvxAndroidBindingContextWithTrace : MvxAndroidBindingContext
    {
        public MvxAndroidBindingContextWithTrace(Context droidContext, IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null)
            : base(droidContext, layoutInflaterHolder, source)
        {
            // The matching Remove call is in the finalizer, not in Dispose.
            MemoryMonitorService.Add(this);
        }

        protected override View CommonInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            // The using statement disposes the measure scope after the base returns the view or
            // throws, so the trace covers the whole inflation.
            using (SystemTrace.Measure())
            {
                return base.CommonInflate(resourceId, viewGroup, attachToRoot);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposal is traced whether disposing is true or false.
            using (SystemTrace.Measure())
            {
                base.Dispose(disposing);
            }
        }

        protected override void OnDataContextChange()
        {
            using (SystemTrace.Measure())
            {
                base.OnDataContextChange();
            }
        }

        public override void DelayBind(Action action)
        {
            using (SystemTrace.Measure())
            {
                base.DelayBind(action);
            }
        }

        public override void RegisterBinding(object target, IMvxUpdateableBinding binding)
        {
            // The register and clear overrides below all follow this pattern; a new override
            // should keep its base call inside the scope so that the call is measured.
            using (SystemTrace.Measure())
            {
                base.RegisterBinding(target, binding);
            }
        }

        public override void RegisterBindingsWithClearKey(object clearKey,
            IEnumerable<KeyValuePair<object, IMvxUpdateableBinding>> bindings)
        {
            using (SystemTrace.Measure())
            {
                base.RegisterBindingsWithClearKey(clearKey, bindings);
            }
        }

        public override void RegisterBindingWithClearKey(object clearKey, object target, IMvxUpdateableBinding binding)
        {
            using (SystemTrace.Measure())
            {
                base.RegisterBindingWithClearKey(clearKey, target, binding);
            }
        }

        public override void ClearBindings(object clearKey)
        {
            using (SystemTrace.Measure())
            {
                base.ClearBindings(clearKey);
            }
        }

        public override void ClearAllBindings()
        {
            using (SystemTrace.Measure())
            {
                base.ClearAllBindings();
            }
        }

        protected override void ClearAllDelayedBindings()
        {
            using (SystemTrace.Measure())
            {
                base.ClearAllDelayedBindings();
            }
        }

        protected override void ClearAllDirectBindings()
        {
            using (SystemTrace.Measure())
            {
                base.ClearAllDirectBindings();
            }
        }

        protected override void ClearAllViewBindings()
        {
            using (SystemTrace.Measure())
            {
                base.ClearAllViewBindings();
            }
        }

        ~MvxAndroidBindingContextWithTrace()
        {
            // Remove is called with no argument, unlike Add(this) in the constructor, and it runs
            // on the finalizer thread rather than the UI thread.
            MemoryMonitorService.Remove();
        }
    }
}
