/*
 * Mirrors the heart-rate view model for cadence: the Cadence property yields the provider's value
 * or null, and OnUpdate raises a change notification so bound views refresh.
 */
using Dravadex.Model;

namespace Dravadex.Devices.SpeedAndCadence
{
    internal sealed class CadenceDeviceViewModel : DeviceViewModel
    {
        public uint? Cadence
        {
            get
            {
                // Null while no cadence provider is registered or it is still searching, so the
                // view shows nothing rather than a zero reading.
                if (CadenceProvider != null && (CadenceProvider.Searching == false))
                    return (CadenceProvider.Cadence);
                return (null);
            }
        }

        #region infrastructure

        private ICadenceProvider CadenceProvider
        {
            get
            {
                return (SessionContext.GetCadenceProvider());
            }
        }

        #endregion

        public CadenceDeviceViewModel(SessionContext sessionContext)
            : base(sessionContext)
        {
        }

        protected override void OnUpdate()
        {
            this.OnPropertyChanged(() => Cadence);
        }
    }
}
