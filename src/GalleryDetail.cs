/*
 * Describes one taken photo as a row of the ImagesGallery SQLite table: the camera file path, a
 * display name, the capture time as text and a chevron glyph. It uses the same platform-dependent
 * icon font as the work-time records.
 */
using System;
using SQLite;
using Xamarin.Forms;

namespace BRAVELIO
{
    [Table("ImagesGallery")]
    public class GalleryDetail
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string ImagePath { get; set; }
        public string Name { get; set; }
        public string DateTime { get; set; }
        public string ChevronRightIcon { get; set; }

        public string FontFamily
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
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
