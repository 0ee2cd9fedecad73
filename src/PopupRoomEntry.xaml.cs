/*
 * Popup that reads a cleaned-room count of at most two characters into the record it was given,
 * saves it and closes. It uses the same check order as the break popup: empty, too long, not an
 * integer.
 */
using System;

using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;

namespace BRAVELIO
{


    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupRoomEntry : PopupPage
    {
        EmployeeHistoryListDetail employeeDetail;
        public PopupRoomEntry(EmployeeHistoryListDetail employeeDetail)
        {
            InitializeComponent();
            this.employeeDetail = employeeDetail;
        }

        public async void OnSaveButton(object sender, EventArgs e)
        {
            var text = numberEntry.Text;

            // Check if entry is empty or not
            if(string.IsNullOrEmpty(text))
            {
                await DisplayAlert("", "Bitte geben Sie eine Zahl", "Ok");
                return;
            }

            // Check if entered number has more than 2 digits
            if(text.Length > 2)
            {
                await DisplayAlert("", "Nur 1 oder 2-stellige Zahl bitte", "Ok");
                return;
            }

            int rooms;
            // Parsing only validates the input. The stored value is the raw text, so "07" is saved
            // as "07 Zim." rather than "7 Zim.".
            if (!int.TryParse(text, out rooms))
            {
                await DisplayAlert("", "Bitte geben Sie eine Zahl", "Ok");
                return;
            }

            employeeDetail.CleanedRoom = text + " Zim.";
            await App.Database.SaveEmployeeHistoryItemsAsync(employeeDetail);
            await PopupNavigation.Instance.PopAsync(true);
            UserDialogs.Instance.Toast("Die Eingabe wurde erfolgreich gespeichert");
        }

        public void OnCancelButton(object sender, EventArgs e)
        {
            // Closes without touching or saving the record.
            PopupNavigation.Instance.PopAsync(true);
        }
    }
}
