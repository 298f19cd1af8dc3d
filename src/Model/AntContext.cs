/*
 * Owns a single AntDevice, created with the context and disposed with it; Service exposes that
 * device's discovery service.
 */
using ANT_Managed_Library;

namespace Dravadex.Model
{
    sealed class AntContext : Fx.DisposableObject
    {
        public DiscoveryService Service
        {
            get { return this.AntDevice.DiscoveryService; }
        }

        /// <summary>
        /// Gets the current <see cref="AntDevice"/>.
        /// </summary>
        public AntDevice AntDevice
        {
            get { return antDevice; }
        }
        AntDevice antDevice;

        public AntContext()
        {
            antDevice = new AntDevice();
        }

        protected override void DisposeManagedResources()
        {
            // Clearing the field after disposal means a second call finds null and skips disposing
            // the device again.
            if (this.AntDevice != null)
            {
                this.AntDevice.Dispose();
                this.antDevice = null;
            }
        }
    }
}
