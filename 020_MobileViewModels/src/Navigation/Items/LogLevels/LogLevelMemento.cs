/*
 * Persistable root memento with one flag for whether full logging is enabled, plus a mapper class
 * map that reads and writes that single property through its getter and setter.
 */
#region

using Common.Domain.Persistence;
using Core.Mapper.Configuration;

#endregion

namespace Mobile.ViewModels.Navigation.Items.LogLevels
{
    public class LogLevelMemento : IRootMemento
    {
        #region Properties

        public bool IsFullLogEnabled { get; set; }
        #endregion
    }


    public class LogLevelMementoMap : ClassMap<LogLevelMemento>
    {
        public LogLevelMementoMap()
        {
            Map(m => m.IsFullLogEnabled, m => m.IsFullLogEnabled, (m, value) => m.IsFullLogEnabled = value);
        }
    }
}
