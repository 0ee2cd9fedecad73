/*
 * Base view model that supplies bindable helpers: date and time strings read from the clock on
 * each get, icon names, a platform-specific icon font name, and three settable properties that
 * raise PropertyChanged through OnPropertyChanged. The computed helpers raise no change event, so
 * a bound view picks up a new value only when the binding is evaluated again.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BRAVELIO.DataBase;
using System.ComponentModel;

namespace BRAVELIO
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        #region Helper

        public string Year => DateTime.Now.Year.ToString();
        /// <summary>
        /// Gives a two-digit day and the full month name in the current culture, e.g. 05. März
        /// under a German culture.
        /// </summary>
        public string DayAndMonth => DateTime.Now.ToString("dd. MMMM");
        /// <summary>
        /// HH is the 24-hour clock, so a quarter past two in the afternoon shows as 14:15.
        /// </summary>
        public string CurrentLocalTime => DateTime.Now.ToString("HH:mm");


        #region Icon

        public string CheckIcon => IconName.Check;
        public string CameraIcon => IconName.Camera;
        public string DashboardIcon => IconName.Hourglass;

        #endregion

        public string FontFamily
        {
            get
            {
                // On Android the font is referenced by file name, then '#', then family name;
                // other platforms get the plain name below.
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

        private Color grayDarkColor = Color.FromRgb(96, 96, 96);

        public Color GrayDarkColor
        {
            get { return grayDarkColor; }
            // Every setter raises PropertyChanged, even when the new value equals the old one.
            set
            {
                grayDarkColor = value;
                OnPropertyChanged("GrayDarkColor");
            }
        }

        private ImageSource image;

        public ImageSource Image
        {
            get { return image; }
            set
            {
                image = value;
                OnPropertyChanged("Image");
            }
        }

        private string title = string.Empty;

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                OnPropertyChanged("Title");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The string passed must match the property name exactly for bindings to refresh; each
        /// setter passes its own name literally.
        /// </summary>
        public void OnPropertyChanged(string info)
        {
            // When no handler is attached, nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion
    }
}
