/*
 * Wraps a Guid as a type identifier whose Key is the Guid's default string form.
 */
using System;

namespace Mobile.AlgoModel.PluginSystem
{
    public class GuidTypeId : ITypeId
    {
        private readonly Guid _key;

        public GuidTypeId(Guid key)
        {
            _key = key;
        }

        public string Key => _key.ToString();
    }
}
