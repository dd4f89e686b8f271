/*
 * Supplies the fixed connection name that CIdConnection uses for its pipeline manager and logger.
 * It is registered as one shared instance.
 */
using Core.Container.Attributes;

namespace Common.Infrastructure.Connection.Connections.CId
{
    [Export(InstanceKind.Single, typeof(ICIdConnectionNameProvider))]
    public class CIdConnectionNameProvider : ICIdConnectionNameProvider
    {
        public string GetName()
        {
            return "CIdConnection";
        }
    }
}
