/*
 * Suspends validation on the given validator and returns a disposable that resumes it when
 * disposed, so validation stays off for the span of a using block.
 */
namespace Mobile.ViewModels.Extensions
{
    using System;
    using Common.ViewModels.Validation;
    using Core.Framework.Extension.Disposables;

    public static class AbstractValidatorExtensions
    {
        /// <summary>
        /// Creates a scope with suppressed validation of the specified validator.
        /// </summary>
        public static IDisposable CreateValidationSuppressionScope(this IAbstractValidator abstractValidator)
        {
            abstractValidator.SuspendValidation();
            var disposableObject = new DisposableObject();
            // Resume runs only on disposal, so the caller owns the returned object and validation
            // stays suspended until it is disposed.
            disposableObject.WhenDisposed(abstractValidator.ResumeValidation);

            return disposableObject;
        }
    }
}
