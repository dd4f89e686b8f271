/*
 * Serializable exception for a failed algo load, created only through Create, which chooses a
 * constructor by which arguments are null. The serialization constructor restores only the message
 * and inner exception from the stored entries.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace Mobile.CrossDomain.Exceptions
{
  [Serializable]
  public class AlgoLoadingException : Exception
  {
    private AlgoLoadingException()
    {
    }

    protected AlgoLoadingException(SerializationInfo info, StreamingContext context)
      : base(info.GetString("Message"), info.GetValue("InnerException", typeof(Exception)) as Exception)
    {
    }

    private AlgoLoadingException(string message)
      : base(message)
    {
    }

    private AlgoLoadingException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    /// When the message is null any inner exception is lost, so FindAlgoLoadingException would then
    /// find an instance without an inner cause.
    /// </summary>
    public static AlgoLoadingException Create(string message, Exception innerException)
    {
      if (message == null)
      {
        return new AlgoLoadingException();
      }

      if (innerException == null)
      {
        return new AlgoLoadingException(message);
      }

      return new AlgoLoadingException(message, innerException);
    }
  }
}
