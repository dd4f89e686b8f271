/*
 * A shared IDisposable that does nothing on disposal. Its private constructor leaves Instance as
 * the only object, to be returned wherever no cleanup is needed.
 */
using System;
using JetBrains.Annotations;

namespace Core.Framework.Extension.Disposables
{
    [PublicAPI]
    public class EmptyDisposable : IDisposable
    {
        public static readonly EmptyDisposable Instance = new EmptyDisposable();

        private EmptyDisposable()
        {
        }

        public void Dispose()
        {
        }
    }
}
