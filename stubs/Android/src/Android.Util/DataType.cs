namespace Android.Util
{
    public enum DataType
    {
        Null = 0,
        Reference = 1,
        Attribute = 2,
        String = 3,
        Float = 4,
        Dimension = 5,
        Fraction = 6,
        FirstInt = 16,
        IntDec = 16,
        IntHex = 17,
        IntBoolean = 18,
        FirstColorInt = 28,
        IntColorArgb8 = 28,
        IntColorRgb8 = 29,
        IntColorArgb4 = 30,
        IntColorRgb4 = 31,
        LastColorInt = 31,
        LastInt = 31,
    }
}
