/*
 * Supplies the path of the folder used for logs.
 */
namespace Common.Domain.Application
{
    public interface ILogFolderPathService
    {
        string GetLogsFolderPath();
    }
}
