/*
 * Client action stage, Submitting 0 or Submitted 1, marked for data contract serialization.
 */
using System.Runtime.Serialization;

namespace Common.Domain.ProfileManagement.Messaging.Messages.Client
{
    [DataContract]
    public enum ClientActionType
    {
        Submitting = 0,
        Submitted = 1
    }
}
