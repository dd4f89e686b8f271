/*
 * Renders a live collection of hyperlink view models as spannable text in an AppCompatTextView.
 * The bound collection is subscribed to, and every CollectionChanged event rebuilds the whole text
 * through HyperlinksFormatter.Convert from the current contents. Binding a new collection first
 * detaches the handler from the previous one, and Dispose detaches from the last one, so only one
 * collection drives the text at a time.
 */
using Android.Text;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using static Core.Framework.Extension.Extensions.EnumerableExtensions;
using Mobile.Droid.miriNex.Views.ProfileManagement;
using System.Collections.Generic;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Controls.Hyperlink;
using MvvmCross.Binding.Droid.Target;
using System;
using System.Collections.Specialized;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Bindings
{
    public class HyperlinkUIThreadCollectionBinding : MvxAndroidTargetBinding
    {
        public const string Name = "HyperlinkUIThreadCollectionBinding";


        public HyperlinkUIThreadCollectionBinding(object target)
            : base(target)
        {
        }

        public override Type TargetType => typeof(ISpannable);

        protected override void SetValueImpl(object target, object source)
        {
            // A null source returns before any unsubscribe, so the previous collection stays
            // attached and keeps updating the text.
            if (source is null)
                return;
            
            if (_hyperlinkUIThreadCollection != null)
                _hyperlinkUIThreadCollection.CollectionChanged -= OnCollectionChanged;

            // The source must be a UIThreadCollection of IHyperlinkViewModel; another type makes
            // this cast throw.
            _hyperlinkUIThreadCollection = (UIThreadCollection<IHyperlinkViewModel>) source;

            if (_hyperlinkUIThreadCollection != null)
                _hyperlinkUIThreadCollection.CollectionChanged += OnCollectionChanged;

            SetTextViewValue(target, source);
        }

        private static void SetValueFromList(object target, IEnumerable<IHyperlinkViewModel> source)
        {
            if (source == null)
            {
                return;
            }

            SetTextViewValue(target, source);
        }

        private static void SetTextViewValue(object target, object source)
        {
            // The target must be an AppCompatTextView; the formatted result is set with the
            // Spannable buffer type.
            var tv = (AppCompatTextView) target;
            var spannable = HyperlinksFormatter.Convert((IEnumerable<IHyperlinkViewModel>) source);
            tv.SetText(spannable, TextView.BufferType.Spannable);
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SetValueFromList(Target, _hyperlinkUIThreadCollection);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _hyperlinkUIThreadCollection != null)
            {
                _hyperlinkUIThreadCollection.CollectionChanged -= OnCollectionChanged;
            }

            base.Dispose(isDisposing);
        }

        private UIThreadCollection<IHyperlinkViewModel> _hyperlinkUIThreadCollection;
    }
}
