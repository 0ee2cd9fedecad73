// The host's part, as the Android head's activity does it: start the platform (here its stand-in),
// create App, start it, and print the menu's entries and the title of the page shown.
using System;
using BRAVELIO;
using BRAVELIO.Models;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

FormsPlatform.Init();
var app = new App();
FormsPlatform.LoadApplication(app);

var menu = (MasterDetailPage)app.MainPage;
foreach (HomeMenuItem item in menu.FindByName<ListView>("ListViewMenu").ItemsSource)
    Console.WriteLine("Menü: " + item.Title);
Console.WriteLine("Angezeigt: " + ((NavigationPage)menu.Detail).CurrentPage.Title);
