/*
 * Test helpers that drive the app through its views as a user would and then wait for the effects.
 * The static constructor points HOME at a new temporary folder and sends all console output into a
 * synchronized buffer, where the stubs' alerts, toasts and share requests land. Start resets the
 * stub state that tests change and loads a fresh App. The tap, press and row helpers then fire the
 * events the platform would, and Until or UntilShown poll for the outcome. Parallel tests are
 * turned off because all of this state is process-wide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRAVELIO.Tests
{
    // Drives the app as a user would, through the views as the XAML wires them, on the platform stand-in.
    static class Ui
    {
        /// <summary>
        /// Tests observe dialogs through this buffer, since the stubs print alerts, toasts and
        /// shares to the console.
        /// </summary>
        static readonly StringWriter output = new StringWriter();
        /// <summary>
        /// The synchronized wrapper's members lock on the wrapper itself, so locking console keeps
        /// reads and clears from interleaving with a write from another thread.
        /// </summary>
        static readonly TextWriter console = TextWriter.Synchronized(output);

        static readonly string folder = Directory.CreateTempSubdirectory("bravelio").FullName;

        static Ui()
        {
            // The documents folder, and so Items.db3, lies in a new folder for each run.
            Environment.SetEnvironmentVariable("HOME", folder);
            Directory.CreateDirectory(Path.Combine(folder, "Documents"));
            Console.SetOut(console);
            FormsPlatform.Init();
        }

        public static string Output
        {
            get { lock (console) return output.ToString(); }
        }

        public static MenuPage Start()
        {
            // Resets the stub state that earlier tests may have changed: no photo, alerts
            // accepted, vibration available, empty output.
            Environment.SetEnvironmentVariable("PHOTO_FILE", null);
            FormsPlatform.AlertAnswer = true;
            Xamarin.Essentials.Vibration.Supported = true;
            lock (console) output.GetStringBuilder().Clear();
            var app = new App();
            FormsPlatform.LoadApplication(app);
            return (MenuPage)app.MainPage;
        }

        public static TabPage Tabs(MenuPage menu) => (TabPage)((NavigationPage)menu.Detail).CurrentPage;

        public static string Photo(params byte[] content)
        {
            var file = Path.Combine(folder, Guid.NewGuid() + ".jpg");
            File.WriteAllBytes(file, content);
            Environment.SetEnvironmentVariable("PHOTO_FILE", file);
            return file;
        }

        public static void Until(Func<bool> condition)
        {
            // Polls every 20 ms up to 500 times, about ten seconds, then asserts once more, so a
            // condition that never holds fails the test instead of hanging.
            for (var i = 0; i < 500 && !condition(); i++)
                Thread.Sleep(20);
            Assert.True(condition());
        }

        public static void UntilShown(string text) => Until(() => Output.Contains(text));

        /// <summary>
        /// Pre-order walk: the element itself, then each logical child's subtree in order.
        /// </summary>
        public static IEnumerable<Element> All(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(All));

        /// <summary>
        /// Single throws when there is no element of the type or more than one, so callers rely on
        /// it being unique.
        /// </summary>
        public static T One<T>(Element root) where T : Element => All(root).OfType<T>().Single();

        public static Label Icon(Page page, string icon) => All(page).OfType<Label>().Single(label => label.Text == icon);

        public static void Tap(View view)
        {
            // Asserts the view is enabled first, so tapping a disabled view fails the test instead
            // of firing its recognizers.
            Assert.True(view.IsEnabled);
            foreach (var recognizer in view.GestureRecognizers.OfType<TapGestureRecognizer>())
                recognizer.SendTapped(view);
        }

        public static void Press(Button button) => ((IButtonController)button).SendClicked();

        public static void Press(Element root, string text) => Press(All(root).OfType<Button>().Single(b => b.Text == text));

        public static void Activate(MenuItem item) => ((IMenuItemController)item).Activate();

        public static void TapRow(ListView list, int row)
        {
            ((IListViewController)list).NotifyRowTapped(row, list.TemplatedItems[row]);
            // Waits until the selection is cleared again, so the helper returns only after the
            // page's tap handling has reset it; a list that keeps its selection makes this fail.
            Until(() => list.SelectedItem == null);
        }

        public static MenuItem RowAction(ListView list, int row) => list.TemplatedItems[row].ContextActions.Single();

        public static void Choose(MenuPage menu, string entry)
        {
            var list = menu.FindByName<ListView>("ListViewMenu");
            // Taps the menu row at the index of the entry with that title.
            TapRow(list, list.ItemsSource.Cast<Models.HomeMenuItem>().ToList().FindIndex(item => item.Title == entry));
        }

        // Sets the times and saves them, confirmed; returns once the record is stored.
        public static void SaveWorkTime(MainPage page, TimeSpan start, TimeSpan end)
        {
            var pickers = All(page).OfType<TimePicker>().ToArray();
            pickers[0].Time = start;
            pickers[1].Time = end;
            // The first picker takes the start and the second the end; the output is cleared
            // before pressing so that an earlier save's message cannot satisfy the wait.
            lock (console) output.GetStringBuilder().Clear();
            Press(page, "Speichern");
            UntilShown("Die Arbeitszeit wurde erfolgreich gespeichert");
        }
    }
}
