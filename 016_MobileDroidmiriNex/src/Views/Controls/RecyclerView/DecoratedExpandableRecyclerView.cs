/*
 * Specialises the decorated recycler view for expandable collections. The view puts in its own
 * adapter type through CreateAdapter and forwards the bindable ExpandableCollectionAdapter
 * property to that adapter. The adapter stores the value and passes it to the base
 * SetCollectionAdapter. Item animations are turned off in the constructor.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.Attributes;
using Mobile.ViewModels.Collections;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    [Register("ctrader." + nameof(DecoratedExpandableRecyclerView))]
    public class DecoratedExpandableRecyclerView : DecoratedRecyclerView
    {
        public DecoratedExpandableRecyclerView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            // A null animator means inserts, removals and changes show without animation.
            SetItemAnimator(null);
        }

        private new DecoratedExpandableRecyclerViewAdapter Adapter
        {
            // The cast gives the adapter built by CreateAdapter; an adapter of any other type
            // gives null.
            get => base.Adapter as DecoratedExpandableRecyclerViewAdapter;
            set => base.Adapter = value;
        }

        // Mark the value to be set to null on Unbind, so that the filter would not have 
        // a memory leak in case the binding context is still alive when the Activity is destroyed.
        [MvxSetToNullAfterBinding]
        public IExpandableCollectionAdapter ExpandableCollectionAdapter
        {
            get => Adapter.ExpandableCollectionAdapter;
            set => Adapter.ExpandableCollectionAdapter = value;
        }

        protected override DecoratedRecyclerViewAdapter CreateAdapter(Context context, int headerId, int footerId)
        {
            return new DecoratedExpandableRecyclerViewAdapter(context, headerId, footerId);
        }
    }

    internal class DecoratedExpandableRecyclerViewAdapter : DecoratedRecyclerViewAdapter
    {
        private IExpandableCollectionAdapter _expandableCollectionAdapter;

        public DecoratedExpandableRecyclerViewAdapter(Context context, int headerId, int footerId) : base(context, headerId, footerId, new EmptyRecyclerViewAdapterEventsListener())
        {
        }

        public IExpandableCollectionAdapter ExpandableCollectionAdapter
        {
            get => _expandableCollectionAdapter;
            set
            {
                _expandableCollectionAdapter = value;
                // Storing the field first keeps the getter equal to what the base adapter was
                // given, including null when the binding clears it after unbinding.
                SetCollectionAdapter(value);
            }
        }
    }
}
