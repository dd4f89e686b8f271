namespace Common.ViewModels.PersistingMechanism
{
    using Common.ViewModels.PersistingMechanism.Mementoes;
    using Core.Mapper.Configuration;

    public class LanguageSwitcherMementoMap : ClassMap<LanguageSwitcherMemento>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LanguageSwitcherMementoMap"/> class.
        /// </summary>
        public LanguageSwitcherMementoMap()
        {
            // Only the culture is mapped; any member added to the memento is not stored unless it
            // is mapped here too.
            Map(p => p.LocalizationCulture, x => x.LocalizationCulture, (x, value) => { x.LocalizationCulture = value; });
        }
    }
}
