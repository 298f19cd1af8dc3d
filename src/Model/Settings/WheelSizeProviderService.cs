/*
 * Offers wheel-size choices: two fixed presets plus one custom entry whose circumference comes
 * from the profile. Both the list and the custom item are built on first access and then cached,
 * so later profile changes do not alter them.
 */
using System.Collections.Generic;
using Dravadex.Properties;

namespace Dravadex.Model.Settings
{
    internal sealed class WheelSizeProviderService
    {
        private readonly IProfile profile;
        private List<WheelSizeItem> wheelSizeItems;
        private WheelSizeItem customWheelSizeItem;

        public IEnumerable<WheelSizeItem> WheelSizes
        {
            // Example: the first read yields 700x23 (2097), then 700x25 (2105), then the custom
            // item; later reads return that same list.
            get { return this.wheelSizeItems ?? (this.wheelSizeItems = this.CreateWheelSizeItems ()); }
        }

        public WheelSizeProviderService ( IProfile profile )
        {
            this.profile = profile;
        }

        public WheelSizeItem CustomWheelSizeItem
        {
            get
            {
                return this.customWheelSizeItem ?? (this.customWheelSizeItem = new WheelSizeItem
                {
                    DisplayName = Resources.WheelSizeProviderService_CustomWheelSizeItem_Name,
                    Circumference = this.profile.SpeedAndCadenceProfile.WheelSize
                });
            }
        }

        private List<WheelSizeItem> CreateWheelSizeItems ()
        {
          var wheelSizeItems = new List<WheelSizeItem> (CreateDefaultWheelSizeItems ());
          // Adds the cached custom instance, so this list entry and CustomWheelSizeItem are the
          // same object.
          wheelSizeItems.Add (CustomWheelSizeItem);
          return wheelSizeItems;
        }

        private static IEnumerable<WheelSizeItem> CreateDefaultWheelSizeItems ()
        {
            return new List<WheelSizeItem>
            {
              new WheelSizeItem { DisplayName = "700x23", Circumference = 2097 },
              new WheelSizeItem { DisplayName = "700x25", Circumference = 2105 }
            };
        }
    }
}
