using System;

namespace Dravadex.Fx
{
    /// <summary>
    /// Base for objects that release resources once: a second Dispose does nothing.
    /// </summary>
    internal abstract class DisposableObject : IDisposable
    {
        public bool Disposed { get; private set; }

        public void Dispose()
        {
            if (Disposed)
            {
                return;
            }

            DisposeManagedResources();
            DisposeUnmanagedResources();
            Disposed = true;
        }

        protected virtual void DisposeManagedResources()
        {
        }

        protected virtual void DisposeUnmanagedResources()
        {
        }
    }
}
