/*
 * Swaps the floating action button's background tint between the tint it had at construction and a
 * one-color disabled tint whenever Enabled changes. Each Context-based constructor calls Init.
 * Init captures the default tint, builds the disabled tint from a color resource, applies it if
 * the button starts disabled, and only then sets the flag that lets the Enabled setter swap tints.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;

using Google.Android.Material.FloatingActionButton;

using System;

namespace Mobile.Droid.miriNex.Views.Controls {
    [Register("mobile.droid.ctrader.views.controls.DecoratedFloatingButton")]
    public class DecoratedFloatingButton : FloatingActionButton {
        private ColorStateList _defaultBackgroundTintList;
        private ColorStateList _disabledBackgroundTintList;

        private bool _isBackgroundTintInitialized;

        public DecoratedFloatingButton(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) {}

        public DecoratedFloatingButton(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr) {
            Init();
        }

        public DecoratedFloatingButton(Context context, IAttributeSet attrs)
            : base(context, attrs) {
            Init();
        }

        public DecoratedFloatingButton(Context context)
            : base(context) {
            Init();
        }

        public override bool Enabled {
            get => base.Enabled;
            set {
                base.Enabled = value;

                // The flag stays false until Init has captured both tints, so an earlier call
                // leaves the tint alone. The JNI-handle constructor never calls Init, so for such
                // instances the flag stays false.
                if (_isBackgroundTintInitialized)
                    BackgroundTintList = value ? _defaultBackgroundTintList : _disabledBackgroundTintList;
            }
        }

        private void Init() {
            _defaultBackgroundTintList = BackgroundTintList;

            var defaultColor = Context.Resources.GetColor(Resource.Color.fab_disabled_background);

            // A single empty state set matches every view state, so this list shows the disabled
            // color whatever state the button is in.
            _disabledBackgroundTintList = new ColorStateList(
                new[] {
                    new int[0],
                },
                new[] {
                    (int) defaultColor,
                });

            if (!Enabled)
                BackgroundTintList = _disabledBackgroundTintList;

            _isBackgroundTintInitialized = true;
        }
    }
}
