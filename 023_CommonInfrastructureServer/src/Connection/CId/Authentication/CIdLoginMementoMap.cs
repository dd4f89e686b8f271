/*
 * Registers a getter and setter pair for each CIdLoginMemento property; a property added to the
 * memento needs its own Map entry here to be covered by this map.
 */
using Core.Mapper.Configuration;

namespace Common.Infrastructure.Server.Connection.CId.Authentication
{
    public class CIdLoginMementoMap : ClassMap<CIdLoginMemento>
    {
        public CIdLoginMementoMap()
        {
            Map(x => x.AuthToken, (t, value) => t.AuthToken = value);
            Map(x => x.IsAutoLoginNeeded, (t, value) => t.IsAutoLoginNeeded = value);
        }
    }
}
