/*
 * Describes an algo type through read-only members: name, parameters, type full name, assembly
 * name, type GUID and custom attributes.
 */
using System;
using System.Collections.Generic;

namespace Mobile.CrossDomain.Metadata
{
    public interface IAlgoMetadata
    {
        string Name { get; }
        
        IEnumerable<ParameterMetadata> Parameters { get; }
        
        string TypeFullName { get; }
        
        string TypeAssemblyName { get; }
        
        Guid TypeGuid { get; }
        
        IEnumerable<AttributeMetadata> CustomAttributes { get; }
    }
}
