/*
 * Supplies the default rules for ExceptionRecognizer. Three exception types are recognized
 * wherever they are thrown. Two type-and-method pairs are recognized only when that method is on
 * top of the stack. Both getters return the live lists, and the description list is protected, so
 * a subclass can add entries to it.
 */
using System;
using System.Collections.Generic;
using System.Security;

namespace Common.Infrastructure.Instrumentation.ExceptionRecognizer
{
    public class CommonExceptionRecognizerSettingsProvider : IExceptionRecognizerSettingsProvider
    {
        public IEnumerable<Type> GetExceptions()
        {
            return _externalExceptionTypes;
        }

        public IEnumerable<ExceptionDescription> GetExceptionDescriptions()
        {
            return ExternalExceptionDescriptions;
        }

        /// <summary>
        /// These are matched with IsInstanceOfType, so types derived from them are recognized too.
        /// </summary>
        private readonly IList<Type> _externalExceptionTypes = new List<Type>
        {
            typeof(OutOfMemoryException),
            typeof(SecurityException),
            typeof(BadImageFormatException),
        };

        protected readonly IList<ExceptionDescription> ExternalExceptionDescriptions = new List<ExceptionDescription>
        {
            new ExceptionDescription(typeof(NullReferenceException), "System.Windows.Controls.DataGridCellsPanel.get_HasCorrectRealizedColumns"),
            new ExceptionDescription(typeof(DllNotFoundException), "MS.Internal.Automation.UiaCoreTypesApi.RawUiaLookupId")
        };
    }
}
