namespace Dravadex.Model
{
    /// <summary>
    /// The rider's settings, saved as profile.xml and edited in the settings window.
    /// </summary>
    internal interface IProfile
    {
        IAthleteProfile AthleteProfile { get; }

        IViewProfile ViewProfile { get; }

        IComputedPowerProfile ComputedPowerProfile { get; }

        ISpeedAndCadenceProfile SpeedAndCadenceProfile { get; }
    }

    internal interface IAthleteProfile
    {
        string Name { get; set; }

        int MaxHeartRate { get; set; }
    }

    internal interface IViewProfile
    {
        bool ShowHeartRate { get; }

        bool ShowDistance { get; }

        bool ShowSpeed { get; }

        bool ShowComputedPower { get; }

        bool ShowCadence { get; }

        bool ShowHeartRateZone { get; }

        DisplayUnits Units { get; set; }
    }

    internal interface IComputedPowerProfile
    {
        float CubicTerm { get; }

        float SquaredTerm { get; }

        float LinearTerm { get; }
    }

    internal interface ISpeedAndCadenceProfile
    {
        /// <summary>
        /// Wheel circumference in millimetres.
        /// </summary>
        int WheelSize { get; set; }
    }
}
