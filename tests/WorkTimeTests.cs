/*
 * Tests of the home tab, the first child of the tab page that a fresh app shows, and of the
 * history tab beside it. They save a work time through the two time pickers and the save button.
 * They then use the icons that become enabled afterwards: the hourglass and check icons open
 * popups for a break and a room count, and the camera icon adds a picture through the stubbed
 * camera. Records reads the history table synchronously; since the table persists across the run,
 * tests compare against counts taken before they act, or look at the last record.
 */
using System;
using System.IO;
using System.Linq;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace BRAVELIO.Tests
{
    public class WorkTimeTests
    {
        static readonly TimeSpan Eight = new TimeSpan(8, 0, 0);
        static readonly TimeSpan HalfPastFour = new TimeSpan(16, 30, 0);

        static EmployeeHistoryListDetail[] Records() => App.Database.GetEmployeeHistoryItemsAsync().Result.ToArray();

        static MainPage Home() => (MainPage)Ui.Tabs(Ui.Start()).Children[0];

        [Fact]
        public void SavesTheWorkTimeAndRefusesAnEndBeforeTheStart()
        {
            var page = Home();
            var button = Ui.One<Button>(page);
            var before = Records().Length;
            // A fresh home page starts with the save button disabled, and a start time alone does
            // not enable it.
            Assert.False(button.IsEnabled);

            var pickers = Ui.All(page).OfType<TimePicker>().ToArray();
            pickers[0].Time = HalfPastFour;
            Assert.False(button.IsEnabled);
            // An end of 08:00 before a start of 16:30 is expected to give an error alert and store
            // nothing.
            pickers[1].Time = Eight;
            Ui.Press(button);
            Ui.UntilShown("Alert: Fehler | Bitte überprüfen Sie Ihre Eingabe");
            Assert.Equal(before, Records().Length);

            Ui.SaveWorkTime(page, Eight, HalfPastFour);

            // 16:30 minus 08:00 gives the stored 08:30 Std.; break and rooms start at zero, and
            // the date uses the current culture's month name.
            var record = Records().Last();
            Assert.Equal(before + 1, Records().Length);
            Assert.Equal(DateTime.Now.ToString("dd. MMMM yyyy"), record.CurrentDate);
            Assert.Equal(new[] { "08:30 Std.", "0:00 Min.", "0 Zim." }, new[] { record.WorkedHour, record.BreakDuration, record.CleanedRoom });
            // After saving, the button is disabled again and the hourglass and check icons are
            // enabled.
            Assert.False(button.IsEnabled);
            Assert.True(Ui.Icon(page, IconName.Hourglass).IsEnabled);
            Assert.True(Ui.Icon(page, IconName.Check).IsEnabled);
        }

        [Fact]
        public void StoresTheBreakTimeOfTheSavedRecord()
        {
            var page = Home();
            Assert.False(Ui.Icon(page, IconName.Hourglass).IsEnabled);
            Ui.SaveWorkTime(page, Eight, HalfPastFour);
            var id = Records().Last().ID;

            // Tapping the hourglass pushes a PopupBreakTimeEntry as the only popup on the stub's
            // stack.
            Ui.Tap(Ui.Icon(page, IconName.Hourglass));
            var popup = Assert.IsType<PopupBreakTimeEntry>(PopupNavigation.Instance.PopupStack.Single());
            var entry = popup.FindByName<Entry>("numberEntry");
            // An empty entry and a four-digit one are each refused with their own message; the
            // break needs two or three digits.
            Ui.Press(popup, "Speichern");
            Ui.UntilShown("Bitte geben Sie eine Zahl");
            entry.Text = "1234";
            Ui.Press(popup, "Speichern");
            Ui.UntilShown("Nur 2 oder 3-stellige Zahl bitte");
            entry.Text = "4";
            // Typing a non-digit is undone, so the text stays 4.
            entry.Text = "4x";
            Assert.Equal("4", entry.Text);
            entry.Text = "45";
            // Cancel closes the popup without storing the 45, so the record still has no break.
            Ui.Press(popup, "Abbrechen");
            Assert.Empty(PopupNavigation.Instance.PopupStack);
            Assert.Equal("0:00 Min.", App.Database.GetEmployeeHistoryItemAsync(id).Result.BreakDuration);

            Ui.Tap(Ui.Icon(page, IconName.Hourglass));
            popup = (PopupBreakTimeEntry)PopupNavigation.Instance.PopupStack.Single();
            popup.FindByName<Entry>("numberEntry").Text = "45";
            // Once saved, 45 minutes are stored as 0:45 Min., and a toast confirms it.
            Ui.Press(popup, "Speichern");
            Ui.UntilShown("Toast: Die Eingabe wurde erfolgreich gespeichert");
            Assert.Empty(PopupNavigation.Instance.PopupStack);
            Assert.Equal("0:45 Min.", App.Database.GetEmployeeHistoryItemAsync(id).Result.BreakDuration);
        }

        [Fact]
        public void StoresTheCleanedRoomsOfTheSavedRecord()
        {
            var page = Home();
            // With Supported false the stub's Vibrate throws, so this test passes only if the save
            // and the room entry still complete despite that.
            Xamarin.Essentials.Vibration.Supported = false;
            Ui.SaveWorkTime(page, Eight, HalfPastFour);

            Ui.Tap(Ui.Icon(page, IconName.Check));
            var popup = Assert.IsType<PopupRoomEntry>(PopupNavigation.Instance.PopupStack.Single());
            var entry = popup.FindByName<Entry>("numberEntry");
            // Rooms allow one or two digits, so 123 is refused and 12 is stored as 12 Zim.
            entry.Text = "123";
            Ui.Press(popup, "Speichern");
            Ui.UntilShown("Nur 1 oder 2-stellige Zahl bitte");
            entry.Text = "12";
            Ui.Press(popup, "Speichern");
            Ui.UntilShown("Toast: Die Eingabe wurde erfolgreich gespeichert");

            Assert.Empty(PopupNavigation.Instance.PopupStack);
            Assert.Equal("12 Zim.", Records().Last().CleanedRoom);
        }

        [Fact]
        public void TakesAPhotoIntoTheGallery()
        {
            var page = Home();
            var before = App.Database.GetGalleryItemsAsync().Result.Count;
            // Start cleared PHOTO_FILE, so the camera stub reports no camera and the page alerts
            // and adds nothing.
            Ui.Tap(Ui.Icon(page, IconName.Camera));
            Ui.UntilShown("Alert: Keine Kamera | Keine Kamera verfügbar.");
            Assert.Equal(before, App.Database.GetGalleryItemsAsync().Result.Count);

            // The camera stub now copies this three-byte file under the pictures folder, numbering
            // the name if it is taken; the new row must point at a file with those bytes, and the
            // page's image must stream the same bytes.
            Ui.Photo(1, 2, 3);
            // Vibration again throws here, so the picture must be stored regardless.
            Xamarin.Essentials.Vibration.Supported = false;
            Ui.Tap(Ui.Icon(page, IconName.Camera));
            var image = Ui.One<Image>(page);
            Ui.Until(() => image.Source != null);

            var row = App.Database.GetGalleryItemsAsync().Result.Last();
            Assert.Equal(before + 1, App.Database.GetGalleryItemsAsync().Result.Count);
            Assert.Equal("Kam. Bild", row.Name);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(row.ImagePath));
            var shown = new MemoryStream();
            ((StreamImageSource)image.Source).Stream(default).Result.CopyTo(shown);
            Assert.Equal(new byte[] { 1, 2, 3 }, shown.ToArray());
        }

        [Fact]
        public void HistoryListsTheRecordsAndDeletesOneWhenConfirmed()
        {
            var tabs = Ui.Tabs(Ui.Start());
            var history = (EmployeeHistoryListPage)tabs.Children[1];
            var list = history.FindByName<ListView>("itemList");
            Ui.SaveWorkTime((MainPage)tabs.Children[0], Eight, HalfPastFour);
            // Switching the tab makes the stub fire Appearing on the history page, which is
            // expected to reload the list to match the table.
            tabs.CurrentPage = history;
            Ui.Until(() => list.ItemsSource?.Cast<EmployeeHistoryListDetail>().Count() == Records().Length);

            tabs.CurrentPage = tabs.Children[0];
            // A second save, ending at 17:00, must show up too once the history tab is chosen
            // again.
            Ui.SaveWorkTime((MainPage)tabs.Children[0], Eight, new TimeSpan(17, 0, 0));
            tabs.CurrentPage = history;
            Ui.Until(() => list.ItemsSource.Cast<EmployeeHistoryListDetail>().Count() == Records().Length);
            var row = list.ItemsSource.Cast<EmployeeHistoryListDetail>().Count() - 1;
            var id = Records().Last().ID;
            // Tapping the new last row must end with the selection cleared; its context action
            // then deletes the record, first refused and then accepted.
            Ui.TapRow(list, row);

            FormsPlatform.AlertAnswer = false;
            Ui.Activate(Ui.RowAction(list, row));
            Ui.UntilShown("Alert: Datei Löschen | Möchten Sie diese Datei löschen?");
            Assert.NotNull(App.Database.GetEmployeeHistoryItemAsync(id).Result);

            FormsPlatform.AlertAnswer = true;
            Ui.Activate(Ui.RowAction(list, row));
            Ui.Until(() => list.ItemsSource.Cast<EmployeeHistoryListDetail>().All(record => record.ID != id));
            Assert.Null(App.Database.GetEmployeeHistoryItemAsync(id).Result);
        }
    }
}
