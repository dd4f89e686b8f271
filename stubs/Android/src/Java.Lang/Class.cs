using System.Reflection;
using Android.Runtime;
using Java.Lang.Reflect;

namespace Java.Lang
{
    /// <summary>A Java class named by its [Register] name (or its .NET name); found among the loaded assemblies.</summary>
    public sealed class Class : Object
    {
        private Class(string name, Type type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }

        public Type Type { get; }

        public string SimpleName => Name.Substring(Name.LastIndexOf('.') + 1);

        public static Class FromType(Type type)
        {
            var register = type.GetCustomAttribute<RegisterAttribute>(false);
            return new Class(register?.Name.Replace('/', '.') ?? type.FullName, type);
        }

        public static Class ForName(string className)
        {
            var javaName = className.Replace('/', '.');
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }

                foreach (var type in types)
                {
                    var register = type.GetCustomAttribute<RegisterAttribute>(false);
                    if (register != null && register.Name.Replace('/', '.') == javaName)
                    {
                        return new Class(javaName, type);
                    }
                }
            }

            throw new ClassNotFoundException(className);
        }

        public bool IsInstance(Object obj) => obj != null && Type.IsInstanceOfType(obj);

        public Method GetMethod(string name, params Class[] parameterTypes)
        {
            // Unlike Java, names match ignoring case, only the parameter count is compared, and
            // the first match wins.
            var methods = Type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                              .Where(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)
                                          && m.GetParameters().Length == (parameterTypes?.Length ?? 0))
                              .ToList();
            if (methods.Count == 0)
            {
                throw new NoSuchMethodException(name);
            }

            return new Method(methods[0]);
        }

        public override string ToString() => "class " + Name;
    }
}
