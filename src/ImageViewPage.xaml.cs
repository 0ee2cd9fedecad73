using System;
using System.IO;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BRAVELIO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageViewPage : ContentPage
    {
        GalleryDetail galleryDetail;
        public ImageViewPage(GalleryDetail galleryDetail)
        {
            InitializeComponent();

            this.galleryDetail = galleryDetail;

            // display the selected image from the gallery page
            ImageView.Source = galleryDetail.ImagePath;
        }

        private async void OnSwiped(object sender, SwipedEventArgs e)
        {
            // swiping to get a specific image to the next index of the current image.

            switch (e.Direction)
            {
                //swiping left
                case SwipeDirection.Left:

                    // check if the current image is the last
                    var last = await App.Database.IsLastImage(galleryDetail.ID);
                    if (last)
                    {
                        break;
                    }
                    
                    galleryDetail = await App.Database.GetGalleryNextAsync(galleryDetail.ID);

                    if (ImageView.Source != null)
                    {
                        ImageView.Source = galleryDetail.ImagePath;
                    }

                    break;

                //swiping right
                case SwipeDirection.Right:

                    // check if the current image is the first
                    var first = await App.Database.IsFirstImage(galleryDetail.ID);
                    if (first)
                    {
                        break;
                    }

                    galleryDetail = await App.Database.GetGalleryPreviousAsync(galleryDetail.ID);

                    if (ImageView.Source != null)
                    {
                        ImageView.Source = galleryDetail.ImagePath;
                    }

                    break;
            }
        }

        private async void OnShareButtonClicked(object sender, EventArgs e)
        {
            GalleryDetail storedItem = await App.Database.GetGalleryItemAsync(galleryDetail.ID);
            if (storedItem != null)
            {
                galleryDetail = storedItem;
                string fileName = Path.Combine(FileSystem.CacheDirectory, galleryDetail.ImagePath);

                await Share.RequestAsync(new ShareFileRequest
                {
                    Title = "Bild",
                    File = new ShareFile(fileName)
                });
            }
        }

        private async void OnDeleteButtonClicked(object sender, EventArgs e)
        {
            var selectedOption = await DisplayAlert("Bild Löschen ", " Möchten Sie dieses Bild löschen? ", " Ja ", " Nein ");

            if (selectedOption)
            {
                var isLast = await App.Database.IsLastImage(galleryDetail.ID);
                var isFirst = await App.Database.IsFirstImage(galleryDetail.ID);

                // if the image is not the last for first
                if (!isLast || !isFirst)
                {
                    // show the next image, or the previous one when the deleted image is the last
                    var neighbour = isLast ? await App.Database.GetGalleryPreviousAsync(galleryDetail.ID) : await App.Database.GetGalleryNextAsync(galleryDetail.ID);
                    await App.Database.DeleteGalleryItemAsync(galleryDetail);
                    galleryDetail = neighbour;
                    ImageView.Source = galleryDetail.ImagePath;
                }
                // if the image is the last, navigate the user to the image list
                else if (isLast || isFirst)
                {
                    await App.Database.DeleteGalleryItemAsync(galleryDetail);
                    await Navigation.PopAsync(true);
                }
            }

        }
    }
}
