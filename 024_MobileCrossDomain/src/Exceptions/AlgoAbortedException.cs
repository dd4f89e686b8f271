/*
 * Serializable exception for an aborted algo run, constructed only through Create. Create picks a
 * constructor according to which arguments are null. The serialization constructor restores only
 * the message and inner exception from their stored entries.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace Mobile.CrossDomain.Exceptions
{
  [Serializable]
  public class AlgoAbortedException : Exception
  {
    private AlgoAbortedException()
    {
    }

    protected AlgoAbortedException(SerializationInfo info, StreamingContext context)
      : base(info.GetString("Message"), info.GetValue("InnerException", typeof(Exception)) as Exception)
    {
    }

    private AlgoAbortedException(string message)
      : base(message)
    {
    }

    private AlgoAbortedException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    /// A null message discards any inner exception: Create(null, ex) returns a bare instance that
    /// has the default message and no inner exception.
    /// </summary>
    public static AlgoAbortedException Create(string message, Exception innerException)
    {
      if (message == null)
      {
        return new AlgoAbortedException();
      }

      if (innerException == null)
      {
        return new AlgoAbortedException(message);
      }

      return new AlgoAbortedException(message, innerException);
    }
  }
}
