/*
 * Popup that reads a break length in whole minutes, writes it into the work-time record it was
 * given, saves that record and closes. Checks run in this order: empty, more than three
 * characters, not an integer. A failed check shows a message and leaves the popup open with the
 * record unchanged.
 */
using System;

using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;

namespace BRAVELIO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupBreakTimeEntry : PopupPage
    {
        EmployeeHistoryListDetail employeeDetail;
        public PopupBreakTimeEntry(EmployeeHistoryListDetail employeeDetail)
        {
            InitializeComponent();
            this.employeeDetail = employeeDetail;
        }

        public async void OnSaveButton(object sender, EventArgs e)
        {
           
            var text = numberEntry.Text;

            // Check if entry is empty or not
            if (string.IsNullOrEmpty(text))
            {
                await DisplayAlert("", "Bitte geben Sie eine Zahl", "Ok");
                return;
            }

            // Check if entered number has more than 3 digits
            if (text.Length > 3)
            {
                await DisplayAlert("", "Nur 2 oder 3-stellige Zahl bitte", "Ok");
                return;
            }

            int minutes;
            if (!int.TryParse(text, out minutes))
            {
                await DisplayAlert("", "Bitte geben Sie eine Zahl", "Ok");
                return;
            }

            // Example: Format.Minute turns 45 into "0:45 Min." and 120 into "2:00 Min.". The
            // length check caps input at 999, which gives "16:39 Min.".
            employeeDetail.BreakDuration = Format.Minute(minutes);
            await App.Database.SaveEmployeeHistoryItemsAsync(employeeDetail);
            await PopupNavigation.Instance.PopAsync(true);
            UserDialogs.Instance.Toast("Die Eingabe wurde erfolgreich gespeichert");

        }

        public void OnCancelButton(object sender, EventArgs e)
        {
            // Closes without saving; the pop is not awaited.
            PopupNavigation.Instance.PopAsync(true);
        }
    }
}
