/*
 * AppCompat spinner that takes its items and layouts from an IMvxAdapter and turns the platform
 * ItemSelected event into a call of the HandleItemSelected command. The public constructor reads
 * the template ids from the layout attributes into the adapter, installs the adapter and
 * subscribes to its own selection event, in that order. Replacing the adapter later copies the
 * items and template ids from the old one, so values bound earlier survive the swap. The
 * item-source setter and the template properties write straight through Adapter and expect an
 * adapter to be set.
 */
using System;
using System.Collections;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Controls.Spinner
{
    /// <summary>
    /// Spinner over an IMvxAdapter: its items and templates are the adapter's (the templates read
    /// from the layout's MvxItemTemplate and MvxDropDownItemTemplate), and a selection executes
    /// HandleItemSelected with the selected item when it can execute.
    /// </summary>
    [Register("mvvmcross.droid.support.v7.appcompat.widget.MvxAppCompatSpinner")]
    public class MvxAppCompatSpinner : AppCompatSpinner
    {
        public MvxAppCompatSpinner(Context context, IAttributeSet attrs, IMvxAdapter adapter)
            : base(context, attrs)
        {
            // Without attributes, as when created in code, the adapter keeps the template ids it
            // already has.
            if (attrs != null)
            {
                adapter.ItemTemplateId = MvxAttributeHelpers.ReadAttributeValue(context, attrs, Resource.Styleable.MvxListView, Resource.Styleable.MvxListView_MvxItemTemplate);
                adapter.DropDownItemTemplateId = MvxAttributeHelpers.ReadAttributeValue(context, attrs, Resource.Styleable.MvxListView, Resource.Styleable.MvxListView_MvxDropDownItemTemplate);
            }

            // Goes through the overriding setter; the base spinner holds no IMvxAdapter yet, so
            // nothing is copied.
            Adapter = adapter;
            ItemSelected += OnItemSelected;
        }

        /// <summary>
        /// JNI constructor: no adapter, no templates and no ItemSelected subscription, so
        /// HandleItemSelected is never run for instances built this way.
        /// </summary>
        protected MvxAppCompatSpinner(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public new IMvxAdapter Adapter
        {
            get => base.Adapter as IMvxAdapter;
            set
            {
                var existing = Adapter;
                // Setting the same instance again does nothing.
                if (ReferenceEquals(existing, value))
                {
                    return;
                }

                // Copies only when both adapters exist. For example, swapping adapter A (items L,
                // template 5) for B gives B items L and template 5; setting null just clears the
                // adapter.
                if (existing != null && value != null)
                {
                    value.ItemsSource = existing.ItemsSource;
                    value.ItemTemplateId = existing.ItemTemplateId;
                    value.DropDownItemTemplateId = existing.DropDownItemTemplateId;
                }

                base.Adapter = value;
            }
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => Adapter?.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public int ItemTemplateId
        {
            get => Adapter.ItemTemplateId;
            set => Adapter.ItemTemplateId = value;
        }

        public int DropDownItemTemplateId
        {
            get => Adapter.DropDownItemTemplateId;
            set => Adapter.DropDownItemTemplateId = value;
        }

        public ICommand HandleItemSelected { get; set; }

        /// <summary>
        /// Reads the raw item at the selected position (null without an adapter) and runs the
        /// command only if CanExecute accepts that item; a null command is ignored.
        /// </summary>
        private void OnItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var command = HandleItemSelected;
            var item = Adapter?.GetRawItem(e.Position);
            if (command != null && command.CanExecute(item))
            {
                command.Execute(item);
            }
        }
    }
}
