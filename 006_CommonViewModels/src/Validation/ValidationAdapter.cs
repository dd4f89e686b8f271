/*
 * Connects a validator to a view model: errors are fetched from the validator once and cached
 * until a property change or a rule change clears the cache. Callers are expected to call
 * OnBeforePropertyChanged before raising a change, which clears the caches and records the changed
 * property, and then OnAfterPropertyChanged, which raises ErrorsChanged if that property matters
 * to validation. The validation mode decides whether GetError reports errors for properties that
 * have not changed yet.
 */
using System;
using Core.Framework.Extension.Extensions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Common.ViewModels.Validation
{
    public class ValidationAdapter : IValidationAdapter
    {
        private readonly ValidationMode _validationMode;
        private readonly IAbstractValidator _abstractValidator;
        private readonly INotifyPropertyChanged _viewModel;
        /// <summary>
        /// Set by a change notification without a property name unless the mode is
        /// OnExactPropertyChanged; nothing here clears it, so afterwards every property counts as
        /// changed.
        /// </summary>
        private bool _allPropertiesChanged;

        private string _error;
        private readonly HashSet<string> _changedProperties = new HashSet<string>();
        private string[] _errors;
        private IReadOnlyCollection<ValidationError> _validationErrors;

        public ValidationAdapter(IAbstractValidator abstractValidator, INotifyPropertyChanged viewModel, ValidationMode validationMode)
        {
            _abstractValidator = abstractValidator;
            _viewModel = viewModel;
            _validationMode = validationMode;
            _abstractValidator.RulesChanged += AbstractValidatorOnRulesChanged;
        }

        /// <summary>
        /// Fetched lazily and kept until InvalidateErrors sets the cache back to null.
        /// </summary>
        private IReadOnlyCollection<ValidationError> ValidationErrors => _validationErrors ??
                                                                         (_validationErrors =
                                                                             _abstractValidator.GetErrors(_viewModel));

        public bool HasErrors => ValidationErrors.Count > 0;

        /// <summary>
        /// Joins every message with newlines, so two errors "A" and "B" give "A\nB", and an empty
        /// error list gives an empty string.
        /// </summary>
        public string AllErrors => _error ??
                                   (_error = string.Join("\n", Errors));

        public event Action ErrorsChanged;

        public string GetError(string propertyName)
        {
            // Unless the mode is Always, a property that has not been changed reports no error
            // even if it is invalid, so untouched fields show nothing at first.
            var isPropertyChanged = _allPropertiesChanged || _changedProperties.Contains(propertyName);
            if (_validationMode == ValidationMode.Always || isPropertyChanged)
            {
                var firstOrDefault = ValidationErrors.FirstOrDefault(failure => failure.PropertyName == propertyName);
                return firstOrDefault?.ErrorMessage;
            }

            return null;
        }

        /// <summary>
        /// Same lookup as GetError, but ignores the mode and the changed-property tracking.
        /// </summary>
        public string GetErrorForAllProperties(string propertyName)
        {
            var firstOrDefault = ValidationErrors.FirstOrDefault(failure => failure.PropertyName == propertyName);
            return firstOrDefault?.ErrorMessage;
        }

        public IEnumerable<string> GetPropertiesIncludedInValidation()
        {
            return _abstractValidator.GetAllPropertiesIncludedInValidation();
        }

        public IEnumerable<string> Errors => _errors ??
                                             (_errors =
                                                 ValidationErrors.SelectArray(failure => failure.ErrorMessage));

        private void AbstractValidatorOnRulesChanged()
        {
            InvalidateErrors();
            RaiseErrorsChanged();
        }

        public void InvalidateErrors()
        {
            _validationErrors = null;
            _errors = null;
            _error = null;
        }

        public void RaiseErrorsChanged()
        {
            ErrorsChanged.Raise();
        }

        /// <summary>
        /// Clears all cached errors before the view model changes, so the next read queries the
        /// validator against the new state.
        /// </summary>
        public void OnBeforePropertyChanged(string propertyName = null)
        {
            InvalidateErrors();

            if (!string.IsNullOrEmpty(propertyName))
            {
                _changedProperties.Add(propertyName);
                return;
            }

            if (_validationMode != ValidationMode.OnExactPropertyChanged)
                _allPropertiesChanged = true;
        }

        public void OnAfterPropertyChanged(string propertyName = null)
        {
            // A null or empty name means all properties changed, so the event is raised without
            // asking the validator.
            if (string.IsNullOrEmpty(propertyName) ||
                _abstractValidator.IsPropertyIncludedInValidation(propertyName))
                RaiseErrorsChanged();
        }

        public void Dispose()
        {
            _abstractValidator.RulesChanged -= AbstractValidatorOnRulesChanged;
        }
    }
}
