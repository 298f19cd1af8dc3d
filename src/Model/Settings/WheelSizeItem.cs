/*
 * Plain data item pairing a display name with an integer circumference, both settable.
 */
namespace Dravadex.Model.Settings
{
    internal sealed class WheelSizeItem
    {
        public WheelSizeItem()
        {
        }

        public string DisplayName { get; set; }

        public int Circumference { get; set; }
    }
}
