using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
    /// <summary>Keeps its text, hint, error and look; every change of text raises the text-changed events, as on Android.</summary>
    public partial class TextView : View
    {
        private ICharSequence _text = new Java.Lang.String(string.Empty);
        private readonly List<ITextWatcher> _watchers = new List<ITextWatcher>();
        private IInputFilter[] _filters = System.Array.Empty<IInputFilter>();
        private readonly Drawable[] _compoundDrawables = new Drawable[4];

        public TextView(Context context) : base(context) { }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override void OnApplyAttributes(IAttributeSet attrs)
        {
            base.OnApplyAttributes(attrs);
            var text = ReadText(attrs, "text");
            if (text != null)
                _text = HoldsEditable ? new SpannableStringBuilder(text) : new Java.Lang.String(text);
            Hint = ReadText(attrs, "hint") ?? Hint;
            if (int.TryParse(attrs.GetAttributeValue(AttributeNames.Android, "maxLines"), out var maxLines))
                MaxLines = maxLines;
            if (attrs.GetAttributeValue(AttributeNames.Android, "textAllCaps") == "true")
                AllCaps = true;
            if (attrs.GetAttributeValue(AttributeNames.Android, "inputType") is { } inputType && AndroidResources.TryGetEnum("inputType", inputType, out var type))
                InputType = (InputTypes)type;
        }

        /// <summary>A literal, or "@string/name" read from the app's values.</summary>
        private string ReadText(IAttributeSet attrs, string name)
        {
            var value = attrs.GetAttributeValue(AttributeNames.Android, name);
            if (value == null || !value.StartsWith("@string/"))
                return value;
            var id = attrs.GetAttributeResourceValue(AttributeNames.Android, name, 0);
            return id == 0 ? value : Context?.Resources?.GetString(id) ?? value;
        }

        /// <summary>EditText keeps its text as an editable.</summary>
        internal virtual bool HoldsEditable => false;

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public string Text
        {
            get => _text.ToString();
            set => SetText(value == null ? null : new Java.Lang.String(value), BufferType.Normal);
        }

        public ICharSequence TextFormatted
        {
            get => _text;
            set => SetText(value, BufferType.Normal);
        }

        public IEditable EditableText => _text as IEditable;

        public void SetText(string text) => Text = text;

        public void SetText(string text, BufferType type) => SetText(text == null ? null : new Java.Lang.String(text), type);

        public void SetText(ICharSequence text) => SetText(text, BufferType.Normal);

        public void SetText(int resid) => Text = Context?.Resources?.GetString(resid);

        /// <summary>Replaces the text (through the input filters) and raises before-, on- and after-text-changed.</summary>
        public virtual void SetText(ICharSequence text, BufferType type)
        {
            text ??= new Java.Lang.String(string.Empty);
            foreach (var filter in _filters)
                text = filter.FilterFormatted(text, 0, text.Length(), new SpannableString(string.Empty), 0, 0) ?? text;
            var old = _text;
            var oldLength = old.Length();
            NotifyBefore(old, 0, oldLength, text.Length());
            _text = HoldsEditable || type == BufferType.Editable
                ? new SpannableStringBuilder(text)
                : type == BufferType.Spannable && text is not ISpannable ? new SpannableString(text) : text;
            SelectionStart = SelectionEnd = HoldsEditable ? _text.Length() : -1;
            NotifyChanged(0, oldLength, _text.Length());
        }

        public void Append(string text) => Append(new Java.Lang.String(text ?? string.Empty));

        public void Append(ICharSequence text) => ReplaceText(_text.Length(), _text.Length(), text);

        /// <summary>Replaces a range of the text as the keyboard does, through the input filters, raising the text events.</summary>
        protected internal void ReplaceText(int start, int end, ICharSequence text)
        {
            text ??= new Java.Lang.String(string.Empty);
            var dest = _text as ISpanned ?? new SpannableString(_text);
            foreach (var filter in _filters)
                text = filter.FilterFormatted(text, 0, text.Length(), dest, start, end) ?? text;
            if (text.Length() == 0 && start == end)
                return;
            NotifyBefore(_text, start, end - start, text.Length());
            var editable = _text as IEditable ?? new SpannableStringBuilder(_text);
            editable.Replace(start, end, text);
            _text = editable;
            SelectionStart = SelectionEnd = start + text.Length();
            NotifyChanged(start, end - start, text.Length());
        }

        private void NotifyBefore(ICharSequence old, int start, int count, int after)
        {
            foreach (var watcher in _watchers.ToArray())
                watcher.BeforeTextChanged(old, start, count, after);
            BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, start, count, after));
        }

        private void NotifyChanged(int start, int before, int after)
        {
            OnTextChanged(_text, start, before, after);
            foreach (var watcher in _watchers.ToArray())
                watcher.OnTextChanged(_text, start, before, after);
            TextChanged?.Invoke(this, new TextChangedEventArgs(_text, start, before, after));
            // For text that is not editable, the watchers get a copy, so changes they make to it
            // do not reach the view. Android instead makes the view's own text editable once
            // watchers are added.
            var editable = _text as IEditable ?? new SpannableStringBuilder(_text);
            foreach (var watcher in _watchers.ToArray())
                watcher.AfterTextChanged(editable);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
        }

        protected virtual void OnTextChanged(ICharSequence text, int start, int lengthBefore, int lengthAfter) { }

        public void AddTextChangedListener(ITextWatcher watcher) => _watchers.Add(watcher);

        public void RemoveTextChangedListener(ITextWatcher watcher) => _watchers.Remove(watcher);

        public virtual void SetFilters(IInputFilter[] filters) => _filters = filters ?? System.Array.Empty<IInputFilter>();

        public virtual IInputFilter[] GetFilters() => _filters;

        public int SelectionStart { get; protected set; } = -1;

        public int SelectionEnd { get; protected set; } = -1;

        public bool HasSelection => SelectionStart >= 0 && SelectionStart != SelectionEnd;

        // Editor actions

        public virtual ImeAction ImeOptions { get; set; }

        /// <summary>
        /// The label is dropped and the id goes to ImeOptions here; Android keeps the label and the
        /// id as its own action label and id, apart from the IME options.
        /// </summary>
        public void SetImeActionLabel(ICharSequence label, ImeAction actionId) => ImeOptions = actionId;

        public void SetImeActionLabel(string label, ImeAction actionId) => ImeOptions = actionId;

        /// <summary>The keyboard's action key (done, next, ...): raises EditorAction; with nothing handling it, "next" moves nowhere.</summary>
        public virtual void OnEditorAction(ImeAction actionCode)
        {
            var args = new EditorActionEventArgs(false, actionCode, null);
            EditorAction?.Invoke(this, args);
        }

        // Look

        public string Hint
        {
            get => HintFormatted?.ToString();
            set => HintFormatted = value == null ? null : new Java.Lang.String(value);
        }

        public ICharSequence HintFormatted { get; set; }

        public string Error
        {
            get => ErrorFormatted?.ToString();
            set => ErrorFormatted = value == null ? null : new Java.Lang.String(value);
        }

        public virtual ICharSequence ErrorFormatted { get; set; }

        /// <summary>
        /// The icon is ignored here, unlike Android, which shows it next to the error.
        /// </summary>
        public void SetError(string error, Drawable icon) => Error = error;

        public virtual GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;

        public virtual InputTypes InputType { get; set; } = InputTypes.ClassText;

        public void SetRawInputType(InputTypes type) => InputType = type;

        public IMovementMethod MovementMethod { get; set; }

        public ITransformationMethod TransformationMethod { get; set; }

        public Typeface Typeface { get; set; }

        private TypefaceStyle _typefaceStyle;

        public void SetTypeface(Typeface tf) => Typeface = tf;

        /// <summary>
        /// Only tf itself is kept as Typeface here; Android switches to the face's variant for the
        /// style.
        /// </summary>
        public virtual void SetTypeface(Typeface tf, TypefaceStyle style)
        {
            Typeface = tf;
            _typefaceStyle = style;
        }

        /// <summary>In pixels.</summary>
        public float TextSize { get; set; } = 14f;

        public void SetTextSize(float size) => SetTextSize(ComplexUnitType.Sp, size);

        /// <summary>
        /// Every unit but Px is scaled by Density alone here. Android uses the font-scaled density
        /// for sp and other factors for pt, in and mm.
        /// </summary>
        public virtual void SetTextSize(ComplexUnitType unit, float size) =>
            TextSize = unit == ComplexUnitType.Px ? size : size * (Context?.Resources?.DisplayMetrics?.Density ?? 1f);

        public ColorStateList TextColors { get; private set; }

        public int CurrentTextColor => TextColors?.DefaultColor ?? Color.Black.ToArgb();

        public ColorStateList HintTextColors { get; private set; }

        public void SetTextColor(Color color) => TextColors = ColorStateList.ValueOf(color);

        public void SetTextColor(ColorStateList colors) => TextColors = colors;

        public void SetHintTextColor(Color color) => HintTextColors = ColorStateList.ValueOf(color);

        public void SetHintTextColor(ColorStateList colors) => HintTextColors = colors;

        /// <summary>
        /// Does nothing here, unlike Android, which sets the colour of links.
        /// </summary>
        public void SetLinkTextColor(Color color) { }

        private int _textAppearance;

        /// <summary>
        /// The id is only stored and no style is applied, unlike Android, which sets text colour,
        /// size and typeface from it.
        /// </summary>
        public void SetTextAppearance(int resId) => _textAppearance = resId;

        public void SetTextAppearance(Context context, int resId) => _textAppearance = resId;

        public bool AllCaps { get; private set; }

        public void SetAllCaps(bool allCaps) => AllCaps = allCaps;

        public int MaxLines { get; set; } = int.MaxValue;

        public void SetMaxLines(int maxLines) => MaxLines = maxLines;

        /// <summary>
        /// Only the maximum is set here; Android's setLines also fixes the minimum.
        /// </summary>
        public void SetLines(int lines) => MaxLines = lines;

        public void SetSingleLine() => SetSingleLine(true);

        /// <summary>
        /// Passing false leaves MaxLines as it is here, unlike Android, which lifts the line limit
        /// again.
        /// </summary>
        public virtual void SetSingleLine(bool singleLine)
        {
            if (singleLine)
                MaxLines = 1;
        }

        public void SetCursorVisible(bool visible) => IsCursorVisible = visible;

        public bool IsCursorVisible { get; private set; } = true;

        public int CompoundDrawablePadding { get; set; }

        public Drawable[] GetCompoundDrawables() => (Drawable[])_compoundDrawables.Clone();

        public virtual void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom)
        {
            _compoundDrawables[0] = left;
            _compoundDrawables[1] = top;
            _compoundDrawables[2] = right;
            _compoundDrawables[3] = bottom;
        }

        /// <summary>
        /// The drawables' bounds are left untouched here, unlike Android, which sets them to the
        /// intrinsic sizes.
        /// </summary>
        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) =>
            SetCompoundDrawables(left, top, right, bottom);

        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) =>
            SetCompoundDrawables(DrawableOf(left), DrawableOf(top), DrawableOf(right), DrawableOf(bottom));

        /// <summary>
        /// Start and end are stored as left and right whatever the layout direction, unlike
        /// Android, which keeps them relative.
        /// </summary>
        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(Drawable start, Drawable top, Drawable end, Drawable bottom) =>
            SetCompoundDrawables(start, top, end, bottom);

        private Drawable DrawableOf(int id) => id == 0 ? null : Context?.GetDrawable(id);

        /// <summary>
        /// These are the plain paddings here; Android adds the compound drawables and their
        /// padding.
        /// </summary>
        public int TotalPaddingLeft => PaddingLeft;

        public int TotalPaddingTop => PaddingTop;

        public int TotalPaddingRight => PaddingRight;

        public int TotalPaddingBottom => PaddingBottom;

        /// <summary>The text laid out as lines of fixed-width characters, from the text size.</summary>
        public Layout Layout => new PlainLayout(_text, TextSize);

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (MovementMethod != null && _text is ISpannable spannable && MovementMethod.OnTouchEvent(this, spannable, e))
                return true;
            return base.OnTouchEvent(e);
        }

        public override string ToString() => base.ToString() + " \"" + Text + "\"";

        public enum BufferType
        {
            Normal,
            Spannable,
            Editable,
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }

            public ImeAction ActionId { get; }

            public KeyEvent Event { get; }
        }
    }
}
