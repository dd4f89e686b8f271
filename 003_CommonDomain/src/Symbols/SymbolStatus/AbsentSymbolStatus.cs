/*
 * A status whose state is Absent and which refuses every order operation.
 */
namespace Common.Domain.Symbols.SymbolStatus
{
    public class AbsentSymbolStatus : EmptySymbolStatusBase
    {
        public AbsentSymbolStatus()
        {
            SymbolState = Symbols.SymbolState.Absent;
        }
    }
}
