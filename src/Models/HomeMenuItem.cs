/*
 * One home menu entry: the page it opens, its title and icon glyphs, and the per-platform font
 * family that draws them.
 */
using Xamarin.Forms;

namespace BRAVELIO.Models
{
    public class HomeMenuItem
    {
        public enum MenuItemType
        {
            Home,
            Gallery,
            Setting
        }

        public MenuItemType Id { get; set; }

        public string Title { get; set; }

        public string Icon { get; set; }

        public string ChevronRightIcon { get; set; }

        public string FontFamily
        {
            get
            {
                // Android needs the font file name before the family name.
                if (Device.RuntimePlatform == Device.Android)
                    return "Elusive-Icons.ttf#Elusive-Icons Regular";
                else
                    return "elusiveicons";
            }

        }

    }
}
