/*
 * Exposes the session's heart-rate reading to the UI: HeartRate yields a value only once a
 * provider exists and has stopped searching, and OnUpdate tells bindings to re-read it.
 */
using Dravadex.Model;

namespace Dravadex.Devices.HeartRate
{
    internal sealed class HeartRateDeviceViewModel : DeviceViewModel
    {
        public uint? HeartRate
        {
            get
            {
                if (HeartRateProvider != null && (HeartRateProvider.Searching == false))
                    return (HeartRateProvider.CurrentHeartRate);
                return (null);
            }
        }

        #region private members

        /// <summary>
        /// Fetched from the session context on every access, so the view model keeps no provider
        /// reference of its own.
        /// </summary>
        private IHeartRateProvider HeartRateProvider
        {
            get { return (SessionContext.GetHeartRateProvider()); }
        }

        #endregion

        public HeartRateDeviceViewModel(SessionContext sessionContext)
            : base(sessionContext)
        {
        }


        protected override void OnUpdate()
        {
            this.OnPropertyChanged(() => HeartRate);
        }
    }
}
