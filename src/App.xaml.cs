/*
 * Sets a MenuPage as the root page and exposes one shared Database, created on first access from a
 * file named Items.db3 in the platform's MyDocuments folder.
 */
using System;
using System.IO;

using Xamarin.Forms;
using BRAVELIO.DataBase;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Contracts;

namespace BRAVELIO
{
    public partial class App : Application
    {
        private static Database database;

        public App()
        {
            InitializeComponent();
            MainPage = new MenuPage();
        }

        public static Database Database
        {
            get
            {
                // The first read of Database builds the instance, and later reads return that same
                // object; the log line prints the folder, not the full file path.
                if (database == null)
                {
                    var folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                    database = new Database(System.IO.Path.Combine(folder, "Items.db3"));
                    Console.WriteLine("### The path to the database: " + folder);
                }
                return database;
            }
        }
    }
}
