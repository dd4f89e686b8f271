/*
 * Serializable exception reporting a failed algo activation, built solely by Create, which selects
 * a constructor depending on which arguments are null. Deserialization rebuilds just the message
 * and inner exception from their stored entries.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace Mobile.CrossDomain.Exceptions
{
  [Serializable]
  public class AlgoActivationException : Exception
  {
    private AlgoActivationException()
    {
    }

    protected AlgoActivationException(SerializationInfo info, StreamingContext context)
      : base(info.GetString("Message"), info.GetValue("InnerException", typeof(Exception)) as Exception)
    {
    }

    private AlgoActivationException(string message)
      : base(message)
    {
    }

    private AlgoActivationException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    /// Create(null, ex) ignores ex and returns an instance with the default message; Create("text",
    /// null) keeps only the message.
    /// </summary>
    public static AlgoActivationException Create(string message, Exception innerException)
    {
      if (message == null)
      {
        return new AlgoActivationException();
      }

      if (innerException == null)
      {
        return new AlgoActivationException(message);
      }

      return new AlgoActivationException(message, innerException);
    }
  }
}
