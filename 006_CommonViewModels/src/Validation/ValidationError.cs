/*
 * Immutable pair of a property name and its validation message.
 */
namespace Common.ViewModels.Validation
{
    public class ValidationError
    {
        public ValidationError(string propertyName, string errorMessage)
        {
            PropertyName = propertyName;
            ErrorMessage = errorMessage;
        }

        public string PropertyName { get; }

        public string ErrorMessage { get; }

        /// <summary>
        /// Produces text such as "PropertyName: Age, ErrorMessage: Required".
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(PropertyName)}: {PropertyName}, {nameof(ErrorMessage)}: {ErrorMessage}";
        }
    }
}
