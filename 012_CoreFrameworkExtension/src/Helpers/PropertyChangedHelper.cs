using System;
using System.Linq.Expressions;

namespace Core.Framework.Extension.Helpers
{
    public static class PropertyChangedHelper
    {
        /// <summary>
        /// The name of the property the expression reads, the name a PropertyChanged event carries:
        /// vm => vm.Price gives "Price", and vm => vm.Order.Price gives the last one, "Price". The
        /// boxing of a value-type property (vm => (object)vm.Volume) is looked through.
        /// </summary>
        public static string GetPropertyName<T, TProperty>(Expression<Func<T, TProperty>> propertyExpression)
        {
            if (propertyExpression == null)
                throw new ArgumentNullException(nameof(propertyExpression));

            var body = propertyExpression.Body;
            while (body is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
                body = unary.Operand;

            if (body is MemberExpression member)
                return member.Member.Name;

            throw new ArgumentException($"The expression '{propertyExpression}' does not read a property.", nameof(propertyExpression));
        }
    }
}
