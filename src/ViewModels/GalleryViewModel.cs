/*
 * Backs the gallery page and holds the list of stored images, which it reloads from App.Database
 * on refresh, after a delete and after a photo is picked from the device. Each command property
 * builds a new Command on every read. Adding a photo stores the picked file's path as a new row,
 * then reloads the list so the view shows it.
 */
using BRAVELIO;
using BRAVELIO.Models;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using System.Collections.Generic;
using System.IO;
using Plugin.Media.Abstractions;
using Plugin.Media;

namespace BRAVELIO.ViewModels
{
    public class GalleryViewModel : BaseViewModel
    {
        GalleryDetail galleryItem;
        private List<GalleryDetail> _listOfImages;
        private bool _isRefreshing;
        public List<GalleryDetail> ListOfImages
        {
            get
            {
                return this._listOfImages;
            }
            set
            {
                // Every reload returns a new list from the database, so the check only suppresses
                // reassigning the same instance.
                if (_listOfImages != value)
                {
                    this._listOfImages = value;

                    OnPropertyChanged(nameof(ListOfImages));
                }
            }
        }
        public bool IsRefreshing
        {
            get => this._isRefreshing;
            set
            {
                // The change is raised on every set, even when the value is unchanged, so the
                // refresh indicator always gets the update.
                this._isRefreshing = value;
                OnPropertyChanged("IsRefreshing");
            }
        }

        public GalleryViewModel()
        {
            Title = "Galerie";
            _listOfImages = new List<GalleryDetail>();
        }

        public ICommand RefreshCommand
        {
            get
            {
                return new Command(async () =>
                {
                    IsRefreshing = true;
                    ListOfImages = await App.Database.GetGalleryItemsAsync();
                    IsRefreshing = false;
                });
            }
        }

        public ICommand OnItemDeleteCommand
        {
            get { return new Command(DeleteSelectedItem); }
        }

        async void DeleteSelectedItem(object sender)
        {
            GalleryDetail itemToDelete = sender as GalleryDetail;

            // Nothing is deleted unless the user confirms; the list is then reloaded rather than
            // edited in place.
            bool result = await Application.Current.MainPage.DisplayAlert("Datei Löschen ", " Möchten Sie diese Datei löschen? ", " Ja ", " Nein ");

            if (result)
            {
                await App.Database.DeleteGalleryItemAsync(itemToDelete);
                ListOfImages = await App.Database.GetGalleryItemsAsync();
            }
        }

        public Command OnAddButtonClicked
        {
            get
            {
                return new Command(async () =>
              {
                  if (!CrossMedia.Current.IsPickPhotoSupported)
                  {
                      await Application.Current.MainPage.DisplayAlert("Nicht unterstützte Fotos ", " Fotos haben keine Berechtigung.", "OK");
                      return;
                  }

                  // Photos are scaled down to a maximum width and height and re-encoded at quality
                  // 92.
                  MediaFile file = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions
                  {
                      PhotoSize = PhotoSize.MaxWidthHeight,
                      CompressionQuality = 92
                  });

                  // A null file means the pick was cancelled, and nothing is stored.
                  if (file == null) return;

                  // ID stays 0, so SaveGalleryItemsAsync inserts a new row; the timestamp is
                  // day.month.year with 24-hour time.
                  galleryItem = new GalleryDetail()
                  {
                      ImagePath = file.Path,
                      Name = "Int. Bild",
                      DateTime = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"),
                      ChevronRightIcon = IconName.ChevronRight
                  };

                  await App.Database.SaveGalleryItemsAsync(galleryItem);
                  ListOfImages = await App.Database.GetGalleryItemsAsync();

                  // The stream factory takes the file's stream and then disposes the MediaFile.
                  Image = ImageSource.FromStream(() =>
                  {
                      var stream = file.GetStream();
                      file.Dispose();
                      return stream;
                  });
              });
            }
        }
    }
}
