namespace Common.Connection.Log
{
    /// <summary>
    /// The service that decides how much of a protobuf object goes into the log.
    /// </summary>
    public interface IProtoLogBuilderSettingsService
    {
    }
}
