/*
 * Builds and caches a short display string for each pair of quote type and condition type. The
 * string joins the quote type's enum text, the condition's character from ToChar and the localized
 * price word. GetConditionString wraps both values in a private key struct and hands
 * CreateConditionString to GetOrCreateItem on the dictionary.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    using System.Collections.Generic;
    using Common.Domain.CId.EmailAlerts.PriceAlerts;
    using Common.Domain.Symbols;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Extensions;
    using LocalizedStrings;

    [Export(InstanceKind.Single, typeof(IConditionStringCalculator))]
    public class ConditionStringCalculator : IConditionStringCalculator
    {
        /// <summary>
        /// Cache keyed by both enum values; the class is exported as a single instance, so every
        /// caller shares it.
        /// </summary>
        private readonly Dictionary<ConditionStringKey, string> _conditionStrings = new Dictionary<ConditionStringKey, string>();

        public string GetConditionString(QuoteType quoteType, ConditionType conditionType)
        {
            return _conditionStrings.GetOrCreateItem(new ConditionStringKey(quoteType, conditionType), CreateConditionString);
        }

        private static string CreateConditionString(ConditionStringKey conditionStringKey)
        {
            // Formats as "{QuoteType} {condition char} {Price}", where the enum is written as its
            // member name.
            return $"{conditionStringKey.QuoteType} {conditionStringKey.ConditionType.ToChar()} {MobileStrings.Price}";
        }

        private struct ConditionStringKey
        {
            private readonly int _hashCode;

            public ConditionStringKey(QuoteType quoteType, ConditionType conditionType)
            {
                QuoteType = quoteType;
                ConditionType = conditionType;
                // Computed once, because both fields are readonly; the quote type is multiplied by
                // 397 before the XOR, so quote type 1 with condition type 2 gives 397 ^ 2 = 399.
                _hashCode = (int) quoteType * 397 ^ (int) conditionType;
            }

            public QuoteType QuoteType { get; }

            public ConditionType ConditionType { get; }

            public bool Equals(ConditionStringKey other)
            {
                return QuoteType == other.QuoteType && ConditionType == other.ConditionType;
            }

            public override bool Equals(object obj)
            {
                if (obj is null)
                {
                    return false;
                }

                // Only another ConditionStringKey can be equal; any other type returns false
                // before the unboxing cast.
                return obj is ConditionStringKey && Equals((ConditionStringKey) obj);
            }

            public override int GetHashCode()
            {
                return _hashCode;
            }
        }
    }
}
