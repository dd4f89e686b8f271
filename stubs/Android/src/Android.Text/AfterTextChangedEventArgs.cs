namespace Android.Text
{
    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) => Editable = editable;

        public IEditable Editable { get; }
    }
}
