// 020's ChartViewModelFactory imports this namespace but uses none of its types, so it is declared
// here without any.
namespace Core.Mapper.Interfaces.Outgoing {
}
