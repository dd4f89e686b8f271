/*
 * Creates algo exceptions of four kinds, with message and inner exception defaulting to null;
 * CreateAlgoInvalidDataException takes no inner exception.
 */
using System;

namespace Mobile.CrossDomain.Exceptions
{
    public interface IAlgoExceptionsWrapper
    {
        Exception CreateAlgoLoadingException(string message = null, Exception innerException = null);
        Exception CreateAlgoActivationException(string message = null, Exception innerException = null);
        Exception CreateAlgoAbortedException(string message = null, Exception innerException = null);
        Exception CreateAlgoInvalidDataException(string message = null);

        /// <summary>
        /// The Find methods search from a given outer exception for a loading or activation
        /// exception.
        /// </summary>
        Exception FindAlgoLoadingException(Exception outerException);
        Exception FindAlgoActivationException(Exception outerException); 
    }
}
