/*
 * Event data for an added preference value. The constructor takes the name before the id.
 */
namespace Common.Domain.CId.ListPreferences
{
    public class PreferenceValueAddedArgs
    {
        public PreferenceValueAddedArgs(string name, long id)
        {
            Id = id;
            Name = name;
        }

        public string Name { get; private set; }
        public long Id { get; private set; }
    }
}
