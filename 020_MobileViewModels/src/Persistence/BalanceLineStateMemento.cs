/*
 * Stores one balance-line state. The map converts the enum through EnumToIntConverter, so the
 * value is read and written as an int.
 */
using Common.Domain.Persistence;
using Core.Mapper;
using Core.Mapper.Converters;
using Core.Mapper.Configuration;
using Mobile.ViewModels.Main.BalanceLine;

namespace Mobile.ViewModels.Persistence
{
    public class BalanceLineStateMemento : IRootMemento
    {
        public BalanceLineStateMemento()
        {
            // New mementos start at BalancePage until a stored or assigned value replaces it.
            State = BalanceLineState.BalancePage;
        }

        public BalanceLineState State { get; set; }
    }

    public class BalanceLineStateMementoMap : ClassMap<BalanceLineStateMemento>
    {
        public BalanceLineStateMementoMap()
        {
            Map(nameof(BalanceLineStateMemento.State),
                t => t.State,
                (t, value) => t.State = value)
            .UseTypeConverter<EnumToIntConverter<BalanceLineState>>();
        }
    }
}
