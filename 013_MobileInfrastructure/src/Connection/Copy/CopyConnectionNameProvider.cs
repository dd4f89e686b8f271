using Common.Infrastructure.Connection.Connections.CId;

namespace Mobile.Infrastructure.Connection.Copy
{
    /// <summary>
    /// Names the Copy connection, apart from the main CId connection.
    /// </summary>
    public class CopyConnectionNameProvider : ICIdConnectionNameProvider
    {
        public string GetName()
        {
            // Used both as the pipeline name and as the logger name.
            return "CopyConnection";
        }
    }
}
