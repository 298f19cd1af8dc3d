using Dravadex.Model.Settings;

namespace Dravadex.Model
{
    /// <summary>
    /// Joins the ANT device, the rider's profile, the recorded session and the sensors' providers.
    /// </summary>
    internal sealed class SessionContext
    {
        private HeartRateMonitorContext heartRateMonitorContext;
        private SpeedAndCadenceMonitorContext speedAndCadenceMonitorContext;

        public SessionContext(AntContext antContext)
        {
            this.AntContext = antContext;
            this.Profile = ProfileSerializer.Load();
            this.Session = new Session();
        }

        public AntContext AntContext { get; private set; }

        public IProfile Profile { get; set; }

        public Session Session { get; private set; }

        /// <summary>
        /// Starts the search for both sensors, each on a free channel of the opened device, and
        /// hands their providers to the session.
        /// </summary>
        public void Initialize()
        {
            this.heartRateMonitorContext = new HeartRateMonitorContext(this);
            this.speedAndCadenceMonitorContext = new SpeedAndCadenceMonitorContext(this);
            this.heartRateMonitorContext.Initialize();
            this.speedAndCadenceMonitorContext.Initialize();

            this.Session.AddHeartRateMonitor(this.GetHeartRateProvider());
            this.Session.AddSpeed(this.GetSpeedProvider());
            this.Session.AddCadence(this.GetCadenceProvider());
        }

        public IHeartRateProvider GetHeartRateProvider()
        {
            return this.heartRateMonitorContext == null ? null : this.heartRateMonitorContext.Provider;
        }

        public ISpeedProvider GetSpeedProvider()
        {
            return this.speedAndCadenceMonitorContext == null ? null : this.speedAndCadenceMonitorContext.Provider;
        }

        public ICadenceProvider GetCadenceProvider()
        {
            return this.speedAndCadenceMonitorContext == null ? null : this.speedAndCadenceMonitorContext.Provider;
        }
    }
}
