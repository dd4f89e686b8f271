/*
 * Android input filter that rebuilds the text an edit would produce and lets NumericValidator
 * accept or reject it. It passes itself to the validator as the provider of MaxDigitsAfterDot.
 */
using System.Linq;
using System.Runtime;
using Android.Runtime;
using Android.Text;
using Core.Framework.Extension.Extensions;
using Java.Lang;
using Mobile.ViewModels.Input;
using Object = Java.Lang.Object;
using String = Java.Lang.String;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class DecimalInputFilter : Object, IInputFilter, INumericValidatorParametersProvider
    {
        /// <summary>
        /// Left null; returning null from an input filter keeps the proposed edit as it is.
        /// </summary>
        private readonly Java.Lang.ICharSequence _acceptEditValue;

        private readonly Java.Lang.ICharSequence _declineEditValue = new String(string.Empty);

        private readonly NumericValidator _numericValidator;

        public DecimalInputFilter(int maxDigitsAfterDot = 2)
        {
            MaxDigitsAfterDot = maxDigitsAfterDot;
            _numericValidator = new NumericValidator(this);
        }

        public int MaxDigitsAfterDot { get; set; }

        public ICharSequence? FilterFormatted(
            ICharSequence? source,
            int start,
            int end,
            ISpanned? dest,
            int dStart,
            int dEnd)
        {
            // A pure deletion (empty source range) is accepted without validation.
            if (IsDeletion(start, end)) return _acceptEditValue;
            // The text after the edit is dest before dStart, then the inserted source slice, then
            // dest from dEnd on. Typing "45" at the end of "12.3" (dStart = dEnd = 4) gives
            // "12.345".
            var sourceChars = source!.Skip(start).Take(end - start);
            var destStartChars = dest!.Take(dStart);
            var destEndChars = dest.Skip(dEnd).Take(dest.Length() - dEnd);
            var result = destStartChars
                .Concat(sourceChars)
                .Concat(destEndChars)
                .JoinToString(string.Empty);

            // A rejected result returns an empty sequence, which drops the inserted text and
            // leaves dest unchanged.
            if (!_numericValidator.Validate(result)) return _declineEditValue;
            return _acceptEditValue;
        }

        private static bool IsDeletion(int start, int end)
            => start == end;
    }
}
