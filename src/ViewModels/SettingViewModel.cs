/*
 * Sets the settings page title and a fixed list of two menu entries, app version and imprint.
 */
using BRAVELIO;
using BRAVELIO.Models;
using System;
using Xamarin.Forms;
using System.Collections.Generic;

namespace BRAVELIO.ViewModels
{
    public class SettingViewModel : BaseViewModel
    {
        public List<SettingMenuItem> ListOfPages { get; set; }
        public SettingViewModel()
        {
            Title = "Einstellungen";
            // Only the version entry carries a VersionNumber; the imprint entry leaves it null.
            ListOfPages = new List<SettingMenuItem>
            {
                new SettingMenuItem
                {
                   ID = SettingMenuItem.SettingMenuItemType.AppVersion,
                   Title = "App Version",
                   VersionNumber = "1.2"
                },
                new SettingMenuItem
                {
                   ID = SettingMenuItem.SettingMenuItemType.Imprint,
                   Title = "Impressum"
                }
            };
        }
    }
}
