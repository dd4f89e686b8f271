using System.Reflection;

namespace Java.Lang.Reflect
{
    public sealed class Method : Java.Lang.Object
    {
        private readonly MethodInfo _method;

        internal Method(MethodInfo method)
        {
            _method = method;
        }

        public string Name => _method.Name;

        public Java.Lang.Object Invoke(Java.Lang.Object obj, params Java.Lang.Object[] args)
        {
            try
            {
                return _method.Invoke(_method.IsStatic ? null : obj, args?.Cast<object>().ToArray()) as Java.Lang.Object;
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                // Unlike Java, the exception is not wrapped in InvocationTargetException.
                throw Java.Lang.Throwable.FromException(e.InnerException);
            }
        }
    }
}
