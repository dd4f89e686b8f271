using Core.Mapper;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Common.Infrastructure.Persistence
{
  public interface IFileStorage
  {
    /// <summary>Loads all data from storage file</summary>
    ILoadStorageResult LoadStorageFrom( string filePath );

    /// <summary>Save new storage to file </summary>
    Task<byte[]> SaveStorageToFile( string filename , Dictionary<string , DynamicVariantType> storage );
  }

  public interface ILoadStorageResult
  {
    Dictionary<string, DynamicVariantType> Storage { get; }

    /// <summary>
    /// Reports whether the stored file could be decrypted.
    /// </summary>
    bool IsStorageDecryptable { get; }    
  }
}
