using System;
using BRAVELIO.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BRAVELIO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GalleryPage : ContentPage
    {

        GalleryViewModel galleryViewModel;

        public GalleryPage()
        {
            InitializeComponent();

            // create new instance of GalleryViewModel
            galleryViewModel = new GalleryViewModel();
            BindingContext = galleryViewModel;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // getting a list of images from the database
            galleryViewModel.ListOfImages = await App.Database.GetGalleryItemsAsync();
        }

        private async void OnSelectedItem(object sender, SelectedItemChangedEventArgs e)
        {
            // get selected item from the listview
            var selectedItem = e.SelectedItem as GalleryDetail;

            // it will navigate if the selected item is not null
            if(selectedItem != null)
            {
                await Navigation.PushAsync(new ImageViewPage(selectedItem), true);
            }

            // deselect the item to avoid two consecutive click events
           var listView = sender as ListView;
            if (listView != null)
                listView.SelectedItem = null;


        }
    }
}
