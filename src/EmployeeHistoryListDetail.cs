/*
 * Holds one saved work-time record as an SQLite table row. Its display fields are preformatted
 * strings, such as the worked hours from Format.Hour and icon glyphs from IconName.
 */
using SQLite;
using Xamarin.Forms;

namespace BRAVELIO
{
    public class EmployeeHistoryListDetail
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string CurrentDate { get; set; }
        public string TimeIcon { get; set; }
        public string WorkedHour { get; set; }
        public string CircleIcon { get; set; }
        public string BreakDuration { get; set; }
        public string StarIcon { get; set; }
        public string CleanedRoom { get; set; }

        /// <summary>
        /// Computed on each read from the runtime platform: Android gets a file-and-family font
        /// reference, other platforms a plain font name, so the glyph strings above render in the
        /// icon font.
        /// </summary>
        public string FontFamily
        {
            get
            {
                if(Device.RuntimePlatform == Device.Android)
                {
                    return "Elusive-Icons.ttf#Elusive-Icons Regular";
                }
                else
                {
                    return "elusiveicons";
                }

            }
        }
    }
}
