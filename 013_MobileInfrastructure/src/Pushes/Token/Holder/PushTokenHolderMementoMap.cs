/*
 * Mapper configuration that exposes the memento's Token property by name through a getter and
 * setter pair.
 */
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.Pushes.Token.Holder
{
    public class PushTokenHolderMementoMap : ClassMap<PushTokenHolderMemento>
    {
        public PushTokenHolderMementoMap()
        {
            Map(nameof(PushTokenHolderMemento.Token), t => t.Token, (t, value) => t.Token = value);
        }
    }
}
