/*
 * Broker message kind, Unvalidate 0 or Validate 1, marked for data contract serialization.
 */
using System.Runtime.Serialization;

namespace Common.Domain.ProfileManagement.Messaging.Messages.Broker
{
    [DataContract]
    public enum ValidationMessageType
    {
        Unvalidate = 0,
        Validate = 1
    }
}
