/*
 * A text item that switches between a selected and a deselected look. Setting IsItemSelected on
 * the UI thread swaps between the bold and regular text styles and between two alpha values read
 * from dimension resources at construction. While the view is attached to a window, clicks are
 * forwarded as the parameterless ItemClicked event.
 */
using System;
using Android.Content;
using Android.Widget;
using Android.Util;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class SelectablePlaneTextItemView : TextView, ISelectableItem
    {
        private bool _isItemSelected;
        private float _nonTransparent;
        private float _twoThirdsTransparent;

        public SelectablePlaneTextItemView(Context context) : base(context)
        {
            ReadTransparencyFromResources(context);
        }

        public SelectablePlaneTextItemView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            ReadTransparencyFromResources(context);
        }

        public bool IsItemSelected
        {
            get => _isItemSelected;
            set
            {
                // Asserts the setter runs on the UI thread, since it changes the view's style and
                // alpha directly.
                ThreadAssert.IsUI();
                _isItemSelected = value;
                UpdateStyle(value);
            }
        }

        public event Action ItemClicked;

        private void ReadTransparencyFromResources(Context context)
        {
            var outValue = new TypedValue();
            // One TypedValue is reused for both reads, and each Float is copied into a field
            // before the next GetValue overwrites it.
            context.Resources.GetValue(Resource.Dimension.SelectablePlaneTextItemView_Selected_Text_Transparency, outValue, false);
            _nonTransparent = outValue.Float;
            
            context.Resources.GetValue(Resource.Dimension.SelectablePlaneTextItemView_Deselected_Text_Transparency, outValue, false);
            _twoThirdsTransparent = outValue.Float;
        }

        private void UpdateStyle(bool isSelected)
        {
            this.SetTextAppearanceCompat(Context, isSelected ? Resource.Style.TextBase_Bold : Resource.Style.TextBase_Regular);
            Alpha = isSelected ? _nonTransparent : _twoThirdsTransparent;
            RequestLayout();
            Invalidate();
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // The constructors apply no style, so until the first attach or the first
            // IsItemSelected set the view has neither style nor alpha applied. This call gives a
            // new item its deselected look.
            UpdateStyle(IsItemSelected);
            Click += OnClick;
        }

        protected override void OnDetachedFromWindow()
        {
            Click -= OnClick;
            base.OnDetachedFromWindow();
        }

        private void OnClick(object sender, EventArgs e)
        {
            ItemClicked.Raise();
        }
    }
}
