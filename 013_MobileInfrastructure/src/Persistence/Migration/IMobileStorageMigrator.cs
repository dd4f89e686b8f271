/*
 * Migrates stored data and returns it as a dictionary of dynamic variants keyed by string.
 */
using System.Collections.Generic;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence.Migration
{
    public interface IMobileStorageMigrator
    {
        Dictionary<string, DynamicVariantType> Migrate();
    }
}
