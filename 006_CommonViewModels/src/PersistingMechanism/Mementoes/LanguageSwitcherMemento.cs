namespace Common.ViewModels.PersistingMechanism.Mementoes
{
    using Common.Domain.Persistence;

    public class LanguageSwitcherMemento : IRootMemento, IStorableMemento
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LanguageSwitcherMemento"/> class.
        /// </summary>
        public LanguageSwitcherMemento()
        {
            // This default stays in place until a stored value is mapped onto it.
            LocalizationCulture = "en-US";
        }

        /// <summary>
        /// Gets or sets the localization culture.
        /// </summary>
        /// <value>
        /// The localization culture.
        /// </value>
        public string LocalizationCulture { get; set; }
    }
}
