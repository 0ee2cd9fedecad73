/*
 * Lists employee history entries from the shared database, reloading them each time the page
 * appears, and deletes one entry after the user confirms in a German yes/no alert.
 */
using BRAVELIO.DataBase;
using Xamarin.Forms;

namespace BRAVELIO
{
    public partial class EmployeeHistoryListPage : ContentPage
    {
        public EmployeeHistoryListPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            itemList.ItemsSource = await App.Database.GetEmployeeHistoryItemsAsync();
        }

        public async void OnItemsDeleted(object sender, System.EventArgs e)
        {
            // The menu item's BindingContext is the row's item; if the sender is not a MenuItem,
            // or the context has another type, itemToDelete becomes null.
            var mi = sender as MenuItem;
            var itemToDelete = mi?.BindingContext as EmployeeHistoryListDetail;

            var action = await DisplayAlert("Datei Löschen ", " Möchten Sie diese Datei löschen? ", " Ja ", " Nein ");
            if (action)
            {
                await App.Database.DeleteEmployeeHistoryItemAsync(itemToDelete);
                // Reassigning ItemsSource from a fresh query makes the removed entry disappear.
                itemList.ItemsSource = await App.Database.GetEmployeeHistoryItemsAsync();
            }
        }

        void OnSelectedItem(object sender, SelectedItemChangedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }
    }
}
