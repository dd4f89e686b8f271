namespace dorlaTor.API.Internals.ChartControls.ControlPropertyValueValidators
{
    /// <summary>
    /// Outcome of a validator. Result is the value to store, which may be a converted form of the
    /// value that was checked; a fault carries no result.
    /// </summary>
    internal class ValidationResult
    {
        public static readonly ValidationResult FaultResult = new ValidationResult(false, null);

        private ValidationResult(bool isSuccess, object result)
        {
            IsSuccess = isSuccess;
            Result = result;
        }

        public bool IsSuccess { get; }

        public object Result { get; }

        public static ValidationResult SuccessResult(object result)
        {
            return new ValidationResult(true, result);
        }
    }
}
