namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        ClassDatetime = 4,
        TextFlagCapCharacters = 4096,
        TextFlagCapWords = 8192,
        TextFlagCapSentences = 16384,
        TextFlagAutoCorrect = 32768,
        TextFlagAutoComplete = 65536,
        TextFlagMultiLine = 131072,
        TextFlagNoSuggestions = 524288,
        TextVariationUri = 16,
        TextVariationEmailAddress = 32,
        TextVariationPersonName = 96,
        TextVariationPassword = 128,
        TextVariationVisiblePassword = 144,
        NumberFlagSigned = 4096,
        NumberFlagDecimal = 8192,
        NumberVariationPassword = 16,
        MaskClass = 15,
        MaskVariation = 4080,
        MaskFlags = 16773120,
    }
}
