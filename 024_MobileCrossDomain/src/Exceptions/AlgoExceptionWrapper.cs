/*
 * Implements IAlgoExceptionsWrapper by delegating to each exception type's Create factory, with
 * the message and inner exception defaulting to null. The two Find methods look for a loading or
 * an activation exception through the FindInnerException extension on the outer exception.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Mobile.CrossDomain.Exceptions
{
  public class AlgoExceptionWrapper : IAlgoExceptionsWrapper
  {
    #region IAlgoExceptionsWrapper Members

    /// <summary>
    /// With the defaults, the result carries the default message. An inner exception passed without
    /// a message is dropped by Create, and the same holds for the activation and aborted variants.
    /// </summary>
    public Exception CreateAlgoLoadingException(string message = null, Exception innerException = null)
    {
      return AlgoLoadingException.Create(message, innerException);
    }

    public Exception CreateAlgoActivationException(string message = null, Exception innerException = null)
    {
      return AlgoActivationException.Create(message, innerException);
    }

    public Exception CreateAlgoAbortedException(string message = null, Exception innerException = null)
    {
      return AlgoAbortedException.Create(message, innerException);
    }

    public Exception CreateAlgoInvalidDataException(string message = null)
    {
      return AlgoInvalidDataException.Create(message);
    }

    public Exception FindAlgoLoadingException(Exception outerException)
    {
      return outerException.FindInnerException<AlgoLoadingException>();
    }

    public Exception FindAlgoActivationException(Exception outerException)
    {
      return outerException.FindInnerException<AlgoActivationException>();
    }

    #endregion
  }
}
