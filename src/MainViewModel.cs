/*
 * Drives the main page. Saving a shift turns the start and end times the user picked into a new
 * history record, and three tap commands open popups or the camera. The record built by the last
 * successful save is kept in employeeDetail and handed to the break and room popups, which change
 * and save that same instance. A photo taken goes to the gallery table and becomes the preview
 * Image. The property setters raise change notifications so bound controls follow them.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BRAVELIO
{
    public partial class MainViewModel : BaseViewModel
    {
        /// <summary>
        /// Set only by a successful save in OnSavedClicked; until then it is null, and that value
        /// is what the popup commands pass on.
        /// </summary>
        EmployeeHistoryListDetail employeeDetail;
        /// <summary>
        /// Replaced with a new record on every photo taken.
        /// </summary>
        GalleryDetail galleryItem;

        bool isButtonEnabled;
        bool isTappedEnabled;

        TimeSpan startTimeSpan;
        TimeSpan endTimeSpan;

        public bool IsButtonEnabled
        {
            get { return isButtonEnabled; }
            set
            {
                isButtonEnabled = value;
                OnPropertyChanged(nameof(IsButtonEnabled));
            }
        }

        public bool IsTappedEnabled
        {
            get { return isTappedEnabled; }
            set
            {
                isTappedEnabled = value;
                OnPropertyChanged(nameof(IsTappedEnabled));
            }
        }

        /// <summary>
        /// Read as TotalHours on save, so a picked 16:30 counts as 16.5.
        /// </summary>
        public TimeSpan StartTimeSpan
        {
            get { return startTimeSpan; }
            set
            {
                startTimeSpan = value;
                OnPropertyChanged(nameof(StartTimeSpan));
            }
        }

        public TimeSpan EndTimeSpan
        {
            get { return endTimeSpan; }
            set
            {
                endTimeSpan = value;
                OnPropertyChanged(nameof(EndTimeSpan));
            }
        }         

        /// <summary>
        /// Each read builds a new Command. The handler asks for confirmation, computes the shift
        /// length and stores a record only when that length is not negative.
        /// </summary>
        public Command OnSavedClicked
        {
            get
            {
                return new Command(async () =>
                {
                    // configure dialog for save datetime data
                    var selectedOption = await Application.Current.MainPage.
                        DisplayAlert("Arbeitszeit Speichern",
                        "Möchten Sie diese Arbeitszeit speichern?",
                        "Ja",
                        "Nein");

                    if (selectedOption)
                    {
                        // convert double to hours with decimal places
                        var startHour = StartTimeSpan.TotalHours;
                        var endHour = EndTimeSpan.TotalHours;

                        // calculate total hours
                        var totalHour = endHour - startHour;
                        System.Console.WriteLine(totalHour);

                        // Example: start 08:00 (8.0) and end 16:30 (16.5) give 8.5, which
                        // Format.Hour renders as "08:30 Std.". Equal times save "00:00 Std.", and
                        // an end before the start gives a negative value and takes the error
                        // branch.
                        if (totalHour >= 0)
                        {
                            // The break and room fields start as zero placeholders; the popups
                            // later overwrite them in this same object.
                            employeeDetail = new EmployeeHistoryListDetail
                            {
                                CurrentDate = DateTime.Now.ToString("dd. MMMM yyyy"),
                                TimeIcon = IconName.Time,
                                // convert total hours to hours and minutes
                                WorkedHour = Format.Hour(totalHour),
                                CircleIcon = IconName.Hourglass,
                                BreakDuration = "0:00 Min.",
                                StarIcon = IconName.Star,
                                CleanedRoom = "0 Zim."
                            };
                            // The popups call this method again with this same object after
                            // editing it.
                            await App.Database.SaveEmployeeHistoryItemsAsync(employeeDetail);

                            // Flips both flags after the save; bound controls follow through the
                            // notifications raised in the setters.
                            IsTappedEnabled = true;
                            IsButtonEnabled = false;
                            GrayDarkColor = Color.FromRgb(255, 246, 23);                            

                            // delay for slow show the alert
                            await Task.Delay(1200);
                            // display alert if save operation done
                            await Application.Current.MainPage.DisplayAlert("",
                                "Die Arbeitszeit wurde erfolgreich gespeichert",
                                "Ok");

                        }
                        else
                        {
                            await Application.Current.MainPage.DisplayAlert("Fehler",
                                "Bitte überprüfen Sie Ihre Eingabe",
                                "Ok");
                        }
                    }
                });
            }
        }

        // command to open popup page entry for breaktime
        public Command OnBreakTimePickerTapped
        {
            get
            {
                return new Command(async () =>
                {

                    // Vibration throws on devices without the feature; the catch swallows it so
                    // the popup still opens.
                    try
                    {
                        var duration = TimeSpan.FromMilliseconds(30);
                        Vibration.Vibrate(duration);

                    }
                    catch (Exception)
                    {
                        // Feature not supported on device
                    }

                    // Passes the record from the last save; the popup writes BreakDuration into it
                    // and saves it again.
                    await PopupNavigation.Instance.PushAsync(new PopupBreakTimeEntry(employeeDetail));
                });
            }
        }

        // command to open popup page entry for entry room
        public Command OnCheckButtonTapped
        {
            get
            {
                return new Command(async () =>
                {

                    try
                    {
                        var duration = TimeSpan.FromMilliseconds(30);
                        Vibration.Vibrate(duration);

                    }
                    catch (Exception)
                    {
                        // Feature not supported on device
                    }


                    // Works like the break popup, but this popup writes CleanedRoom.
                    await PopupNavigation.Instance.PushAsync(new PopupRoomEntry(employeeDetail));
                });
            }
        }

        // command to take pictures
        public Command OnCameraButtonTapped
        {
            get
            {
                return new Command(async () =>
                {

                    try
                    {
                        var duration = TimeSpan.FromMilliseconds(30);
                        Vibration.Vibrate(duration);

                    }
                    catch (Exception)
                    {
                        // Feature not supported on device
                    }


                    // check for camera is available and supported before proceeding
                    if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                    {
                        // Stops with a message when there is no camera or photo capture isn't
                        // supported.
                        await Application.Current.MainPage.
                             DisplayAlert("Keine Kamera ",
                             " Keine Kamera verfügbar. ",
                             " OK ");
                        return;
                    }
                    else
                    {
                        // configure parameters
                        var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                        {
                            Directory = "Image",
                            Name = "Image.jpg",
                            SaveToAlbum = false,
                            CompressionQuality = 92,
                            DefaultCamera = CameraDevice.Front
                        });

                        // do nothing if the taking pic is cancelled
                        if (file == null)
                            return;


                        // TakePhotoAsync returned null on cancel, which was handled above.
                        // Otherwise file.Path points to the stored photo and becomes the gallery
                        // row's ImagePath.
                        galleryItem = new GalleryDetail
                        {
                            // image path
                            ImagePath = file.Path,
                            // image name
                            Name = "Kam. Bild",
                            // datetime of the taking picture
                            DateTime = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"),
                            ChevronRightIcon = IconName.ChevronRight
                        };
                        System.Console.WriteLine(file.Path);

                        // save images to list
                        await App.Database.SaveGalleryItemsAsync(galleryItem);

                        // display the latest image taken of the preview in main page
                        Image = ImageSource.FromStream(() =>
                        {
                            // The factory runs when the image source loads. It opens the photo
                            // stream, disposes the MediaFile, and returns the stream it opened
                            // before the dispose.
                            var stream = file.GetStream();
                            file.Dispose();
                            return stream;
                        });

                    }
                });
            }
        }
    }
}
