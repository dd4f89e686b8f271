/*
 * Returns the current user's documents folder path through Environment.GetFolderPath with
 * SpecialFolder.MyDocuments.
 */
namespace Core.Framework.Extension.FileManagement
{
    using System;

    public class LegacySpecialFolderPathService : ILegacySpecialFolderPathService
    {
        public string GetPersonalFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }
    }
}
