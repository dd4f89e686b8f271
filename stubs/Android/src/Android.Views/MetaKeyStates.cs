namespace Android.Views
{
    [Flags]
    public enum MetaKeyStates
    {
        None = 0,
        ShiftOn = 1,
        AltOn = 2,
        CtrlOn = 4096,
    }
}
