// Device stand-in for the Xamarin.Essentials members that the app calls; the served package's
// netstandard assembly throws for each of them. Vibrating does nothing (and throws, as on a device
// without a vibrator, when Supported is false), the cache is a folder under the temp path, and the share
// sheet writes the request to the console.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Vibration
    {
        public static bool Supported { get; set; } = true;

        public static void Vibrate(TimeSpan duration)
        {
            if (!Supported)
                throw new NotSupportedException("Vibration");
        }
    }

    public static class FileSystem
    {
        public static string CacheDirectory => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "BRAVELIO-cache")).FullName;
    }

    public static class Share
    {
        public static Task RequestAsync(ShareFileRequest request)
        {
            Console.WriteLine("Share: " + request.Title + " " + request.File.FullPath);
            return Task.CompletedTask;
        }
    }

    public class ShareFileRequest
    {
        public string Title { get; set; }
        public ShareFile File { get; set; }
    }

    public class ShareFile
    {
        public ShareFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }
}
