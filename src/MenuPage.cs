/*
 * Builds the side menu of a master-detail page and swaps the detail pane when an entry is picked.
 * Each menu entry carries a type id, and NavigateFromMenu turns it into a NavigationPage. Each
 * page is created once and cached in MenuPages, so going back to a page shows the same instance
 * with its navigation stack. The Home page is the detail defined in XAML, registered before the
 * menu list is built.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRAVELIO.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BRAVELIO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : MasterDetailPage
    {
        List<HomeMenuItem> menuItem;
        /// <summary>
        /// Cache of one NavigationPage per menu id; entries are added but never removed.
        /// </summary>
        Dictionary<int, NavigationPage> MenuPages = new Dictionary<int, NavigationPage>();

        public MenuPage()
        {
            InitializeComponent();

            MasterBehavior = MasterBehavior.SplitOnPortrait;
            // Seeds the cache so Home reuses the XAML detail instead of a new MainPage. The cast
            // throws InvalidCastException unless Detail is a NavigationPage.
            MenuPages.Add((int)HomeMenuItem.MenuItemType.Home, (NavigationPage)Detail);

            //define menu item list
            menuItem = new List<HomeMenuItem>
            {
                new HomeMenuItem
                {
                    Id = HomeMenuItem.MenuItemType.Home,
                    Icon = IconName.Home,
                    Title = "Home",
                    ChevronRightIcon = IconName.ChevronRight
                },
                new HomeMenuItem
                {
                    Id = HomeMenuItem.MenuItemType.Gallery,
                    Icon = IconName.Photo,
                    Title = "Galerie",
                    ChevronRightIcon = IconName.ChevronRight
                },
                new HomeMenuItem
                {
                    Id = HomeMenuItem.MenuItemType.Setting,
                    Icon = IconName.Cog,
                    Title = "Einstellungen",
                    ChevronRightIcon = IconName.ChevronRight
                },
            };
            ListViewMenu.ItemsSource = menuItem;


            ListViewMenu.ItemSelected += async (sender, e) =>
            {
                // Setting SelectedItem to null below raises ItemSelected again with a null item,
                // and that call ends here.
                if (e.SelectedItem == null)
                    return;

                var id = (int)((HomeMenuItem)e.SelectedItem).Id;
                await NavigateFromMenu(id);

                var listView = sender as ListView;
                if (listView != null)
                    listView.SelectedItem = null;
            };

        }

        /*
         * Navigating to page given by menu item id
         */
        public async Task NavigateFromMenu(int id)
        {            
            // Only the three known ids create a page; any other id adds nothing, and the lookup
            // below then throws KeyNotFoundException.
            if (!MenuPages.ContainsKey(id))
            {
                switch (id)
                {
                    case (int)HomeMenuItem.MenuItemType.Home:
                        MenuPages.Add(id, new NavigationPage(new MainPage()));
                        break;
                    case (int)HomeMenuItem.MenuItemType.Gallery:
                        MenuPages.Add(id, new NavigationPage(new GalleryPage())
                        {
                            BarBackgroundColor = Color.FromRgb(191, 140, 44),
                            BarTextColor = Color.Black
                        });
                        break;
                    case (int)HomeMenuItem.MenuItemType.Setting:
                        MenuPages.Add(id, new NavigationPage(new Setting.SettingPage())
                        {
                            BarBackgroundColor = Color.FromRgb(191, 140, 44),
                            BarTextColor = Color.Black
                        });
                        break;                    
                }
            }
            
            var newPage = MenuPages[id];

            // to prevent to the same page that we are navigating (wont navigate again to the same page)
            if (newPage != null && Detail != newPage)
            {
                // Picking the page already shown skips this whole block, so the menu also stays
                // open.
                Detail = newPage;

                // On Android, a 100 ms pause runs between swapping the detail and closing the
                // menu.
                if (Device.RuntimePlatform == Device.Android)
                    await Task.Delay(100);

                IsPresented = false;
            }
            
        }
    }
}
