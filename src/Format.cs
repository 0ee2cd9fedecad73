using System;
namespace BRAVELIO
{
    public class Format
    {
        // converting total hour to hours with minute
        public static string Hour(double hours)
        {
            return TimeSpan.FromHours(hours).ToString(@"hh\:mm") + " Std.";
        }

        // converting break duration to minutes
        public static string Minute(double minutes)
        {
            return TimeSpan.FromMinutes(minutes).ToString(@"h\:mm") + " Min.";
        }
    }
}
