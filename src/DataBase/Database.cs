/*
 * Wraps one SQLite async connection holding two tables, employee history and gallery entries, and
 * offers load, lookup, save and delete for each. Gallery items can also step to the neighbouring
 * row and test whether a row is first or last. Each of these loads the whole table and works on
 * the list in the order it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRAVELIO.DataBase;
using SQLite;

namespace BRAVELIO.DataBase
{
   public class Database
    {
        readonly SQLiteAsyncConnection database;
        public Database(string name)
        {
            database = new SQLiteAsyncConnection(name);
            // Wait blocks until both tables exist, so any method called after construction finds
            // them.
            database.CreateTableAsync<EmployeeHistoryListDetail>().Wait();
            database.CreateTableAsync<GalleryDetail>().Wait();
        }

        public Task<List<EmployeeHistoryListDetail>> GetEmployeeHistoryItemsAsync()
        {
            return database.Table<EmployeeHistoryListDetail>().ToListAsync();
        }

        public Task<EmployeeHistoryListDetail> GetEmployeeHistoryItemAsync(int id)
        {
            return database.Table<EmployeeHistoryListDetail>().Where(i => i.ID == id).FirstOrDefaultAsync();
        }

        public Task<int> SaveEmployeeHistoryItemsAsync(EmployeeHistoryListDetail item)
        {
            // An ID of 0 marks a row not yet stored, so it is inserted; any other ID updates the
            // existing row.
            if (item.ID != 0)
            {
                return database.UpdateAsync(item);
            }
            else
            {
                return database.InsertAsync(item);
            }
        }

        public Task<int> DeleteEmployeeHistoryItemAsync(EmployeeHistoryListDetail item)
        {
            return database.DeleteAsync(item);
        }

        public Task<List<GalleryDetail>> GetGalleryItemsAsync()
        {
            return database.Table<GalleryDetail>().ToListAsync();
        }

        public Task<GalleryDetail> GetGalleryItemAsync(int id)
        {
            return database.Table<GalleryDetail>().Where(i => i.ID == id).FirstOrDefaultAsync();
        }

        public async Task<GalleryDetail> GetGalleryNextAsync(int imageId)
        {
            var galleryItems = await database.Table<GalleryDetail>().ToListAsync();
            var imageIndex = galleryItems.FindIndex(i => i.ID == imageId);
            // imageId is expected to be present and not the last item; for the last item index + 1
            // is past the end and the indexer throws.
            var nextImage = galleryItems[imageIndex + 1];
            return nextImage;
        }

        public async Task<GalleryDetail> GetGalleryPreviousAsync(int imageId)
        {
            var galleryItems = await database.Table<GalleryDetail>().ToListAsync();
            var imageIndex = galleryItems.FindIndex(i => i.ID == imageId);
            // This mirrors GetGalleryNextAsync: for the first item index - 1 is -1 and the indexer
            // throws.
            var previousImage = galleryItems[imageIndex - 1];
            return previousImage;
        }


        public async Task<bool> IsLastImage(int imageId)
        {
            var galleryItems = await database.Table<GalleryDetail>().ToListAsync();
            // With an empty table LastOrDefault yields null, so this expects at least one gallery
            // row.
            var lastImage = galleryItems.LastOrDefault();
            return lastImage.ID == imageId;
        }

        public async Task<bool> IsFirstImage(int imageId)
        {
            var galleryItems = await database.Table<GalleryDetail>().ToListAsync();
            var firstImage = galleryItems.FirstOrDefault();
            return firstImage.ID == imageId;
        }

        public Task<int> SaveGalleryItemsAsync(GalleryDetail item)
        {
            if (item.ID != 0)
            {
                return database.UpdateAsync(item);
            }
            else
            {
                return database.InsertAsync(item);
            }
        }

        public Task<int> DeleteGalleryItemAsync(GalleryDetail item)
        {
            return database.DeleteAsync(item);
        }
    }
}
