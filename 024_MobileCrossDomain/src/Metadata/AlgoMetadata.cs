using System;
using System.Collections.Generic;
using dorlaTor.API;

namespace Mobile.CrossDomain.Metadata
{
    /// <summary>
    /// What the host knows of an algo type without loading it: its name, parameters, type identity
    /// and the time zone it runs in.
    /// </summary>
    [Serializable]
    public abstract class AlgoMetadata : IAlgoMetadata
    {
        protected AlgoMetadata(string name, string timeZone, AccessRights accessRights,
            IEnumerable<ParameterMetadata> parameters, string typeFullName, string typeAssemblyName, Guid typeGuid,
            IEnumerable<AttributeMetadata> customAttributes)
        {
            Name = name;
            TimeZone = timeZone;
            AccessRights = accessRights;
            Parameters = parameters;
            TypeFullName = typeFullName;
            TypeAssemblyName = typeAssemblyName;
            TypeGuid = typeGuid;
            CustomAttributes = customAttributes;
        }

        public string Name { get; }

        /// <summary>
        /// Time zone id the algo's times are expressed in; "UTC" when the algo declares none.
        /// </summary>
        public string TimeZone { get; }

        public AccessRights AccessRights { get; }

        public IEnumerable<ParameterMetadata> Parameters { get; }

        public string TypeFullName { get; }

        public string TypeAssemblyName { get; }

        public Guid TypeGuid { get; }

        public IEnumerable<AttributeMetadata> CustomAttributes { get; }
    }
}
