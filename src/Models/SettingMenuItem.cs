/*
 * One settings menu entry: its kind, its title and an optional version text shown beside it.
 */
using Xamarin.Forms;

namespace BRAVELIO.Models
{
    public class SettingMenuItem
    {
        public enum SettingMenuItemType
        {
            AppVersion,
            Imprint
        }

        public SettingMenuItemType ID { get; set; }

        public string Title { get; set; }
        public string VersionNumber { get; set; }
    }
}
