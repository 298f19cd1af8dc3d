/*
 * Keeps Windows from sleeping or turning off the display while set, using SetThreadExecutionState
 * flags.
 */
namespace Dravadex
{
    internal static class Kernel32Operations
    {
        public static void OverridePowerOptions()
        {
            Kernel32.SetThreadExecutionState(
                Kernel32.EXECUTION_STATE.ES_CONTINUOUS 
                | Kernel32.EXECUTION_STATE.ES_DISPLAY_REQUIRED
                | Kernel32.EXECUTION_STATE.ES_SYSTEM_REQUIRED);
        }

        public static void ResetPowerOptions()
        {
            // ES_CONTINUOUS alone clears the display and system requirements that
            // OverridePowerOptions set.
            Kernel32.SetThreadExecutionState(Kernel32.EXECUTION_STATE.ES_CONTINUOUS);
        }
    }
}
