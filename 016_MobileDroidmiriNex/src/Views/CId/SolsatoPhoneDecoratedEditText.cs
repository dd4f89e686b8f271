/*
 * Shows a default phone code in an empty field, first in the hint and then, once the field is
 * focused, as its starting text. The hint setter remembers the last non-empty localized hint, and
 * TrySetPhoneCodeToHint prefixes that hint with the code. On focus, TryMovePhoneCodeToText writes
 * the code into the text and restores the plain hint. All of this runs only while IsReadyState
 * holds, and the inserted text does not raise the text-changed event.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.Core.Content;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.ViewModels.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.CId
{
    [Register("ctrader.SolsatoPhoneDecoratedEditText")]
    public class SolsatoPhoneDecoratedEditText : SolsatoLoginDecoratedEditText
    {
        private string _defaultPhoneCode;

        private bool _isNeedToSkipRaiseTextChangedEvent;

        private string _localizedHint;
        
        protected SolsatoPhoneDecoratedEditText(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public SolsatoPhoneDecoratedEditText([NotNull] Context context, [NotNull] IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string DefaultPhoneCode
        {
            get => _defaultPhoneCode;
            [UsedImplicitly]
            set
            {
                _defaultPhoneCode = value;
                TrySetPhoneCodeToHint();
            }
        }

        public override Java.Lang.ICharSequence HintFormatted
        {
            get => base.HintFormatted;
            set
            {
                base.HintFormatted = value;
                // An empty or null hint keeps the previous value, so clearing the hint never
                // erases the remembered localized text.
                _localizedHint = value != null && value.Count() > 0 ? value.ToString() : _localizedHint;

                TrySetPhoneCodeToHint();
            }
        }

        private string FormattedPhoneCode => "+" + DefaultPhoneCode + " ";
        
        protected override void OnFocusChange(object sender, FocusChangeEventArgs eventArgs)
        {
            base.OnFocusChange(sender, eventArgs);

            if (eventArgs.HasFocus)
            {
                TryMovePhoneCodeToText();
            }
        }

        private void TrySetPhoneCodeToHint()
        {
            if (!IsReadyState()) return;

            // Stops the hint from being prefixed twice when both the hint setter and the
            // DefaultPhoneCode setter run.
            if (HintFormatted != null && HintFormatted.ToString().StartsWith(FormattedPhoneCode)) return;

            // With DefaultPhoneCode 44 and hint Phone, this gives '+44 Phone' while IsDirty is
            // false.
            var formattedHint = !IsDirty ? FormattedPhoneCode + _localizedHint : _localizedHint ?? "";

            // Writing base.HintFormatted skips this class's setter, which would otherwise store
            // the prefixed hint as _localizedHint and call back into this method.
            base.HintFormatted = new Java.Lang.String(formattedHint);
        }

        private bool IsReadyState()
        {
            // The text must be empty, so a field that already holds typed text never gets the code
            // again.
            return _localizedHint.HasChars() && DefaultPhoneCode.HasChars() && Text.IsNullOrEmpty();
        }

        private void TryMovePhoneCodeToText()
        {
            if (!IsReadyState()) return;

            SetTextSilently(FormattedPhoneCode);

            RemovePhoneCodeFromHint();
        }

        private void RemovePhoneCodeFromHint()
        {
            if (_localizedHint == null) return;

            base.HintFormatted = new Java.Lang.String(_localizedHint);
        }

        private void SetTextSilently(string text)
        {
            // The flag makes OnTextChanged skip RaiseTextChanged for this one write only.
            _isNeedToSkipRaiseTextChangedEvent = true;
            EditText.Text = text;
            _isNeedToSkipRaiseTextChangedEvent = false;
        }

        protected override void OnTextChanged()
        {
            if (!_isNeedToSkipRaiseTextChangedEvent)
            {
                RaiseTextChanged();
            }
        }
    }
}
