/*
 * Serializable exception for invalid algo data; it has no inner-exception constructor, and Create
 * uses the default message when the message is null.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace Mobile.CrossDomain.Exceptions
{
  [Serializable]
  public class AlgoInvalidDataException : Exception
  {
    private AlgoInvalidDataException()
    {
    }

    /// <summary>
    /// Still reads the stored inner exception entry, although no public path creates an instance
    /// with an inner exception.
    /// </summary>
    protected AlgoInvalidDataException(SerializationInfo info, StreamingContext context)
      : base(info.GetString("Message"), info.GetValue("InnerException", typeof(Exception)) as Exception)
    {
    }

    private AlgoInvalidDataException(string message)
      : base(message)
    {
    }

    public static AlgoInvalidDataException Create(string message)
    {
      if (message == null)
      {
        return new AlgoInvalidDataException();
      }

      return new AlgoInvalidDataException(message);
    }
  }
}
