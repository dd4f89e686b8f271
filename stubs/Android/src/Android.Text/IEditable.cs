using Java.Lang;

namespace Android.Text
{
    public interface IEditable : ISpannable
    {
        IEditable Append(ICharSequence text);

        IEditable Replace(int st, int en, ICharSequence text);

        IEditable Insert(int where, ICharSequence text);

        IEditable Delete(int st, int en);

        void Clear();

        void ClearSpans();

        IInputFilter[] GetFilters();

        void SetFilters(IInputFilter[] filters);
    }
}
