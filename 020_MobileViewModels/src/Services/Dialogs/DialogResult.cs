/*
 * Carries the outcome of a dialog: the non-generic type records only success, and the generic
 * subtype adds the chosen value. Static Success and Fail helpers build both forms, with Fail
 * leaving the value at its default.
 */
namespace Mobile.ViewModels.Services.Dialogs
{
    public class DialogResult<T> : DialogResult
    {
        public DialogResult(bool success, T value)
            : base(success)
        {
            Value = value;
        }

        public T Value { get; }

        // Иногда нужно сразу проверить результат на конкретное значение, чтобы в ином не вызывать
        // последующий код с дополнительным if'ом.
        public bool SucceededWith(T value)
        {
            // A failed result returns false before any comparison, so the default value stored by
            // Fail<T> is never compared; for example, Fail<bool>() gives false for
            // SucceededWith(false) as well.
            if (!IsSuccess)
                return false;

            return Value.Equals(value);
        }
    }

    public class DialogResult
    {
        public DialogResult(bool success)
        {
            IsSuccess = success;
        }

        public bool IsSuccess { get; }

        public static DialogResult<T> Success<T>(T value)
        {
            return new DialogResult<T>(true, value);
        }

        public static DialogResult<T> Fail<T>()
        {
            return new DialogResult<T>(false, default);
        }

        public static DialogResult Success()
        {
            return new DialogResult(true);
        }

        public static DialogResult Fail()
        {
            return new DialogResult(false);
        }
    }
}
