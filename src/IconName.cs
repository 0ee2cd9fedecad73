/*
 * Collects the icon glyphs as shared single-character strings. MainViewModel and MenuPage copy
 * them into records and menu items, which show them with the icon font chosen by the FontFamily
 * properties.
 */
namespace BRAVELIO
{
    public class IconName
    {
        public IconName()
        {
        }

        public static readonly string Time = "\uF20F";
        public static readonly string Record = "\uF1D7";
        public static readonly string Star = "\uF1FE";
        public static readonly string Check = "\uF12C";
        public static readonly string Camera = "\uF123";
        public static readonly string ChevronRight = "\uF12F";
        public static readonly string Home = "\uF189";
        public static readonly string Photo = "\uF1C0";
        public static readonly string Cog = "\uF139";
        public static readonly string Hourglass = "\uF18A";
    }
}
