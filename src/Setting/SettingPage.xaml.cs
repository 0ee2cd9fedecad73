/*
 * Builds the settings page from its compiled XAML and binds it to a new SettingViewModel.
 */
using BRAVELIO.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BRAVELIO.Setting
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingPage : ContentPage
    {
        public SettingPage()
        {
            InitializeComponent();
            BindingContext = new SettingViewModel();
        }
    }
}
