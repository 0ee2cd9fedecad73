/*
 * Tests of the side menu that a fresh app shows: its three entries, the home tabs as the first
 * detail page, and that choosing an entry swaps the detail page while reusing the instance already
 * built for that entry.
 */
using System.Linq;
using BRAVELIO.Models;
using BRAVELIO.Setting;
using Xamarin.Forms;

namespace BRAVELIO.Tests
{
    public class MenuTests
    {
        [Fact]
        public void StartShowsTheMenuWithTheHomeTabsAsDetail()
        {
            var menu = Ui.Start();

            var entries = menu.FindByName<ListView>("ListViewMenu").ItemsSource.Cast<HomeMenuItem>();
            Assert.Equal(new[] { "Home", "Galerie", "Einstellungen" }, entries.Select(item => item.Title));
            var tabs = Ui.Tabs(menu);
            Assert.IsType<MainPage>(tabs.Children[0]);
            Assert.IsType<EmployeeHistoryListPage>(tabs.Children[1]);
        }

        [Fact]
        public void MenuShowsTheChosenPageAndKeepsTheOneShown()
        {
            var menu = Ui.Start();
            var home = menu.Detail;

            Ui.Choose(menu, "Galerie");
            var gallery = menu.Detail;
            Assert.IsType<GalleryPage>(((NavigationPage)gallery).CurrentPage);
            Ui.Choose(menu, "Galerie");
            // Choosing the entry already shown keeps the same detail instance.
            Assert.Same(gallery, menu.Detail);

            Ui.Choose(menu, "Einstellungen");
            var settings = Assert.IsType<SettingPage>(((NavigationPage)menu.Detail).CurrentPage);
            Assert.Equal("Einstellungen", settings.Title);
            var rows = Ui.One<ListView>(settings).TemplatedItems.Cast<TextCell>().Select(cell => cell.Text + " " + cell.Detail);
            // The Impressum row has an empty detail, hence the trailing space from the
            // concatenation.
            Assert.Equal(new[] { "App Version 1.2", "Impressum " }, rows);

            Ui.Choose(menu, "Home");
            // Home brings back the very detail page shown at start, not a new one.
            Assert.Same(home, menu.Detail);
        }
    }
}
