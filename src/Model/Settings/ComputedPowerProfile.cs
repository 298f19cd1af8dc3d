/*
 * Fixed cubic, squared and linear coefficients, assigned in the constructor. Private setters mean
 * no other code can change them after construction.
 */
namespace Dravadex.Model.Settings
{
    internal sealed class ComputedPowerProfile : IComputedPowerProfile
    {
        public float CubicTerm { get; private set; }
        public float SquaredTerm { get; private set; }
        public float LinearTerm { get; private set; }

        public ComputedPowerProfile()
        {
            this.CubicTerm = 0.0191079f;
            this.SquaredTerm = 0.0691654f;
            this.LinearTerm = 4.22497f;
        }
    }
}
