/*
 * Tests of the gallery, reached from a fresh app through the menu entry "Galerie". One test adds a
 * picture through the stubbed photo picker. It then writes a row straight into the database and
 * pulls to refresh, deletes a row through its context action with the alert first refused and then
 * accepted, and opens a picture. The other test seeds three rows and checks that swipes page
 * through them and stop at both ends, that sharing goes through the cache folder, and that
 * deleting moves to another picture and finally back to the list. Both read App.Database
 * synchronously, and that database is shared by every test of a run.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace BRAVELIO.Tests
{
    public class GalleryTests
    {
        /// <summary>
        /// Blocks on the query with Result; rows persist across the tests of one run, so the first
        /// test compares counts rather than fixed numbers.
        /// </summary>
        static List<GalleryDetail> Stored() => App.Database.GetGalleryItemsAsync().Result;

        static NavigationPage Gallery()
        {
            var menu = Ui.Start();
            Ui.Choose(menu, "Galerie");
            return (NavigationPage)menu.Detail;
        }

        static IEnumerable<GalleryDetail> Rows(ListView list) => list.ItemsSource.Cast<GalleryDetail>();

        [Fact]
        public void GalleryAddsRefreshesDeletesAndOpensPictures()
        {
            var navigation = Gallery();
            var page = (GalleryPage)navigation.CurrentPage;
            var list = Ui.One<ListView>(page);
            Assert.Equal("Galerie", page.Title);
            Assert.Equal(Stored().Count, Rows(list).Count());

            // Ui.Start cleared PHOTO_FILE, so the picker stub reports no support and the page is
            // expected to alert and add no row.
            Ui.Activate(page.ToolbarItems.Single());
            Ui.UntilShown("Alert: Nicht unterstützte Fotos | Fotos haben keine Berechtigung.");
            Assert.Equal(Rows(list).Count(), Stored().Count);

            // A one-byte file set as PHOTO_FILE; the picker stub returns that path unchanged, so
            // the new row's ImagePath must equal it.
            var photo = Ui.Photo(7);
            Ui.Activate(page.ToolbarItems.Single());
            Ui.Until(() => Rows(list).Any(row => row.ImagePath == photo));
            Assert.Equal("Int. Bild", Stored().Single(row => row.ImagePath == photo).Name);

            // Written past the page, so only the refresh below can bring it into the list;
            // IsRefreshing must drop back to false afterwards.
            App.Database.SaveGalleryItemsAsync(new GalleryDetail { ImagePath = "elsewhere.jpg", Name = "Kam. Bild" }).Wait();
            ((IListViewController)list).SendRefreshing();
            Ui.Until(() => Rows(list).Any(row => row.ImagePath == "elsewhere.jpg"));
            Assert.False(list.IsRefreshing);

            // The row at index last is expected to be elsewhere.jpg; with AlertAnswer false the
            // stub answers the confirmation with cancel, so the row must survive.
            var last = Rows(list).Count() - 1;
            FormsPlatform.AlertAnswer = false;
            Ui.Activate(Ui.RowAction(list, last));
            Ui.UntilShown("Alert: Datei Löschen | Möchten Sie diese Datei löschen?");
            Assert.Contains(Stored(), row => row.ImagePath == "elsewhere.jpg");
            FormsPlatform.AlertAnswer = true;
            Ui.Activate(Ui.RowAction(list, last));
            Ui.Until(() => Rows(list).All(row => row.ImagePath != "elsewhere.jpg"));
            Assert.DoesNotContain(Stored(), row => row.ImagePath == "elsewhere.jpg");

            // After the deletion the picked photo is expected to be the last row, and tapping it
            // pushes an ImageViewPage showing that file.
            Ui.TapRow(list, last - 1);
            var view = Assert.IsType<ImageViewPage>(navigation.CurrentPage);
            Assert.Equal(photo, ((FileImageSource)view.FindByName<Image>("ImageView").Source).File);
        }

        [Fact]
        public void ImageViewSwipesSharesAndDeletes()
        {
            // Empties the gallery table so the three seeded rows are the only ones and their order
            // is known.
            foreach (var row in Stored())
                App.Database.DeleteGalleryItemAsync(row).Wait();
            foreach (var name in new[] { "a.jpg", "b.jpg", "c.jpg" })
                App.Database.SaveGalleryItemsAsync(new GalleryDetail { ImagePath = name }).Wait();
            var navigation = Gallery();
            var list = Ui.One<ListView>(navigation.CurrentPage);
            Ui.Until(() => Rows(list).Count() == 3);
            Ui.TapRow(list, 0);
            var view = (ImageViewPage)navigation.CurrentPage;
            var image = view.FindByName<Image>("ImageView");
            string Shown() => ((FileImageSource)image.Source).File;
            // Fires every swipe recognizer of that direction on the image and waits until the
            // shown file is the expected one; a swipe past either end must leave the picture
            // unchanged, as the sequence below checks at a.jpg and c.jpg.
            void Swipe(SwipeDirection direction, string expected)
            {
                foreach (var recognizer in image.GestureRecognizers.OfType<SwipeGestureRecognizer>().Where(r => r.Direction == direction))
                    recognizer.SendSwiped(image, direction);
                Ui.Until(() => Shown() == expected);
            }

            Swipe(SwipeDirection.Right, "a.jpg");
            Swipe(SwipeDirection.Left, "b.jpg");
            Swipe(SwipeDirection.Left, "c.jpg");
            Swipe(SwipeDirection.Left, "c.jpg");
            Swipe(SwipeDirection.Right, "b.jpg");

            Ui.Activate(view.ToolbarItems.Single(item => item.Text == "Teilen"));
            // Sharing is expected to name b.jpg inside the Essentials cache folder, which the stub
            // places under the temp path.
            Ui.UntilShown("Share: Bild " + System.IO.Path.Combine(Xamarin.Essentials.FileSystem.CacheDirectory, "b.jpg"));

            var delete = view.ToolbarItems.Single(item => item.Text == "Löschen");
            FormsPlatform.AlertAnswer = false;
            Ui.Activate(delete);
            Ui.UntilShown("Alert: Bild Löschen | Möchten Sie dieses Bild löschen?");
            Assert.Equal(3, Stored().Count);
            FormsPlatform.AlertAnswer = true;
            // Deleting b.jpg in the middle shows the next picture, c.jpg; deleting c.jpg, now
            // last, falls back to a.jpg; deleting the only one pops back to the gallery list,
            // which must then be empty.
            Ui.Activate(delete);
            Ui.Until(() => Shown() == "c.jpg");
            Assert.Equal(new[] { "a.jpg", "c.jpg" }, Stored().Select(row => row.ImagePath));
            Ui.Activate(delete);
            Ui.Until(() => Stored().Count == 1 && Shown() == "a.jpg");
            Ui.Activate(delete);
            Ui.Until(() => navigation.CurrentPage is GalleryPage);
            Assert.Empty(Stored());
            Ui.Until(() => !Rows(list).Any());
        }
    }
}
