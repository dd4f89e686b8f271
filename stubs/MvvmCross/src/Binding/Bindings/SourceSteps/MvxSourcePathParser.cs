// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Linq.Expressions;
using System.Reflection;

namespace MvvmCross.Binding.Bindings.SourceSteps
{
    /// <summary>
    /// Reads a source path from a lambda such as vm => vm.A.B or vm => vm.Errors[name]: properties,
    /// fields and indexers (their arguments evaluated once, when the path is read). vm => vm is
    /// the empty path, the data context itself.
    /// </summary>
    public static class MvxSourcePathParser
    {
        public static IReadOnlyList<MvxSourcePathToken> Parse(LambdaExpression expression)
        {
            var tokens = new List<MvxSourcePathToken>();
            var current = StripConversions(expression.Body);
            while (!(current is ParameterExpression))
            {
                switch (current)
                {
                    case MemberExpression member when member.Member is PropertyInfo property:
                        tokens.Add(new MvxSourcePathToken(property));
                        current = member.Expression;
                        break;
                    case MemberExpression member when member.Member is FieldInfo field:
                        tokens.Add(new MvxSourcePathToken(field));
                        current = member.Expression;
                        break;
                    case MethodCallExpression call when call.Object != null && call.Method.IsSpecialName && call.Method.Name == "get_Item":
                        var indexer = call.Method.DeclaringType.GetProperties()
                            .First(p => p.GetGetMethod() == call.Method || p.GetGetMethod()?.Name == call.Method.Name
                                && p.GetIndexParameters().Length == call.Arguments.Count);
                        tokens.Add(new MvxSourcePathToken(indexer, call.Arguments.Select(Evaluate).ToArray()));
                        current = call.Object;
                        break;
                    case IndexExpression index when index.Object != null:
                        tokens.Add(new MvxSourcePathToken(index.Indexer, index.Arguments.Select(Evaluate).ToArray()));
                        current = index.Object;
                        break;
                    default:
                        throw new NotSupportedException("Not a source path: " + expression);
                }

                current = StripConversions(current);
            }

            tokens.Reverse();
            return tokens;
        }

        private static Expression StripConversions(Expression expression)
        {
            while (expression is UnaryExpression unary
                   && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked || unary.NodeType == ExpressionType.TypeAs))
            {
                expression = unary.Operand;
            }

            return expression;
        }

        private static object Evaluate(Expression argument)
        {
            return argument is ConstantExpression constant
                ? constant.Value
                : Expression.Lambda(argument).Compile().DynamicInvoke();
        }
    }
}
