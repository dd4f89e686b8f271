/*
 * Holds a value for the UI thread that may only be read after a ready check. The base class tracks
 * readiness and whether it was read; setting the value marks it ready.
 */
using System;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.AlgoModel.Indicators {
    public class UIThreadReadyValue<TValue> : ReadyStatusProviderBase, IUIThreadReadyValue<TValue> {
        private TValue _value;

        public UIThreadReadyValue()
            : base(ThreadKind.UI) {
        }

        public TValue UIThreadValue {
            get {
                ThreadAssert.IsUI();
                // IsReadyWasRead comes from the base class and has to be true before the value can
                // be read.
                if (!IsReadyWasRead) {
                    throw new MemberAccessException("Cannot access UIThreadReadyValue<TValue>.UIThreadValue property before check for ready");
                }
                if (!IsReady) {
                    throw new MemberAccessException("Cannot access UIThreadReadyValue<TValue>.UIThreadValue property when not ready");
                }
                return _value;
            }
            set {
                ThreadAssert.IsUI();
                _value = value;
                // Any assignment, including default(TValue), counts as ready.
                IsReady = true;
            }
        }
    }
}
