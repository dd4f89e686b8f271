namespace Core.Connection.Protobuf.Server.Interfaces
{
    /// <summary>
    /// Marks a model object that a manager may create, change or delete.
    /// </summary>
    public interface IEditableProtoObject
    {
    }
}
