// Stand-in for Xam.Plugin.Media, which no registry here serves, and for the device's camera and photo
// library: both take the image file that the environment variable PHOTO_FILE names. Without such a file
// there is no camera and nothing to pick.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static Media Current { get; } = new Media();
    }

    public class Media
    {
        static string Photo => Environment.GetEnvironmentVariable("PHOTO_FILE");

        public bool IsCameraAvailable => File.Exists(Photo);
        public bool IsTakePhotoSupported => File.Exists(Photo);
        public bool IsPickPhotoSupported => File.Exists(Photo);

        // The camera stores its picture under the options' Directory and Name, numbered when taken.
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            var folder = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures, Environment.SpecialFolderOption.Create), options.Directory)).FullName;
            var path = Path.Combine(folder, options.Name);
            for (var i = 1; File.Exists(path); i++)
                path = Path.Combine(folder, Path.GetFileNameWithoutExtension(options.Name) + "_" + i + Path.GetExtension(options.Name));
            File.Copy(Photo, path);
            return Task.FromResult(new MediaFile(path));
        }

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options)
        {
            return Task.FromResult(new MediaFile(Photo));
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize { Full, MaxWidthHeight }

    public enum CameraDevice { Rear, Front }

    public class StoreCameraMediaOptions
    {
        public string Directory { get; set; }
        public string Name { get; set; }
        public bool SaveToAlbum { get; set; }
        public int CompressionQuality { get; set; }
        public CameraDevice DefaultCamera { get; set; }
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }
        public int CompressionQuality { get; set; }
    }

    public class MediaFile : IDisposable
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);

        public void Dispose()
        {
        }
    }
}
