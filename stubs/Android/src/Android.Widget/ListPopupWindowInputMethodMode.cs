namespace Android.Widget
{
    public enum ListPopupWindowInputMethodMode
    {
        FromFocusable = 0,
        Needed = 1,
        NotNeeded = 2,
    }
}
