/*
 * Code-behind for a page bound to a MainViewModel that it creates itself. Two time picker handlers
 * give a 50 ms vibration whenever a picker's Time changes. The end-time handler also sets
 * IsButtonEnabled on the view model. Both handlers receive every property change and act only when
 * the name is "Time".
 */
using System;


using Xamarin.Forms;
using Xamarin.Essentials;

using Plugin.Media;
using Plugin.Media.Abstractions;

using BRAVELIO.DataBase;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using System.ComponentModel;

namespace BRAVELIO
{
    public partial class MainPage : ContentPage
    {
        private MainViewModel mainViewModel;

        public MainPage()
        {
            InitializeComponent();
            mainViewModel = new MainViewModel();
            BindingContext = mainViewModel;
        }

        private void OnTimePickerPropertyChangedStart(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == "Time")
            {
                // Vibration throws where the feature is unsupported; the exception is swallowed so
                // the time change still goes through.
                try
                {
                    TimeSpan duration = TimeSpan.FromMilliseconds(50);

                    Vibration.Vibrate(duration);
                }
                catch (Exception)
                {
                    // Feature not supported on device
                }
            }
        }
        private void OnTimePickerPropertyChangedEnd(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == "Time")
            {
                try
                {
                    TimeSpan duration = TimeSpan.FromMilliseconds(50);

                    Vibration.Vibrate(duration);
                }
                catch (Exception)
                {
                    // Feature not supported on device
                }

                // Only the end picker enables the button, so choosing a start time alone leaves it
                // unchanged.
                mainViewModel.IsButtonEnabled = true;
            }
        }
    }
}
