/*
 * Builds command ids by joining the client identifier and a fresh GUID string without hyphens. The
 * class is exported with InstanceKind.Single, and each call to GetNext reads the current client
 * identifier and asks the GUID service for a new GUID string.
 */
using Common.Connection.Connection;
using Core.Container.Attributes;
using Core.Framework.Extension.Guid;

namespace Common.Infrastructure.Connection.Connections
{
    [Export(InstanceKind.Single, typeof(ICommandIdGenerator))]
    public class CommandIdGenerator : ICommandIdGenerator
    {
        private readonly IClientIdentifierProvider _clientIdentifierProvider;
        private readonly IGuidService _guidService;

        public CommandIdGenerator(IGuidService guidService, IClientIdentifierProvider clientIdentifierProvider)
        {
            _guidService = guidService;
            _clientIdentifierProvider = clientIdentifierProvider;
        }

        public string GetNext()
        {
            // No separator is inserted, so the id is the client identifier text followed directly
            // by the 32 GUID characters.
            return _clientIdentifierProvider.ClientIdentifier + _guidService.CreateNewGuidStringWithoutHyphens();
        }
    }
}
