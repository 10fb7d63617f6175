/*
 * Runs MainWindowViewModel against a fresh SQLite file and save folder in a random temp folder.
 * xUnit makes a new instance for each test, so the constructor points the static Database.FilePath
 * and Settings.Default.DefaultSavePath there and seeds the rows, and Dispose deletes the folder
 * afterwards. The settings change stays in memory, as Save is never called.
 */
using System;
using System.IO;
using System.Linq;
using BriteLix.Data;
using BriteLix.Properties;
using BriteLix.ViewModel;
using Livet.Messaging;
using Xunit;

namespace BriteLix.Tests
{
    public class MainWindowViewModelTests : IDisposable
    {
        /// <summary>
        /// A random name keeps each test's database and folders apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string savePath;

        public MainWindowViewModelTests()
        {
            Database.FilePath = Path.Combine(folder, "test.db");
            savePath = Path.Combine(folder, "save");
            Settings.Default.DefaultSavePath = savePath;
            var day = new DateTime(2026, 1, 1);
            using (var db = Database.Open())
            {
                db.GetTable<MovieTable>().InsertAllOnSubmit(new[] { 1, 2 }.Select(id =>
                    new MovieTable { id = id, item_name = "movie" + id, purchase_datetime = day, updated_at = day }));
                // The array gives each file's movie_id and the index i gives its id, so files 1
                // and 2 belong to movie 1 and file 3 to movie 2.
                db.GetTable<MovieFileTable>().InsertAllOnSubmit(new[] { 1, 1, 2 }.Select((movie, i) =>
                    new MovieFileTable { id = i + 1, movie_id = movie, bitrate = 1000, size = 10, time = 60 }));
                db.GetTable<SubscriptionTable>().InsertAllOnSubmit(new[] { 1, 2 }.Select(id =>
                    new SubscriptionTable { id = id, name = "subscription" + id }));
                // In the same way, subscription movies 1 and 2 fall in subscription 1 and movie 3
                // in subscription 2, named sub0 to sub2.
                db.GetTable<SubscriptionMovieTable>().InsertAllOnSubmit(new[] { 1, 1, 2 }.Select((subscription, i) =>
                    new SubscriptionMovieTable { id = i + 1, subscription_id = subscription, item_name = "sub" + i, purchase_datetime = day, updated_at = day }));
                db.GetTable<SubscriptionMovieFileTable>().InsertAllOnSubmit(new[] { 1, 2, 2 }.Select((movie, i) =>
                    new SubscriptionMovieFileTable { id = i + 1, movie_id = movie, bitrate = 1000, size = 10, time = 60 }));
                // Rows reach the file only at this call, so the raw updates below must come after
                // it.
                db.SubmitChanges();
                // The purchase date may be null, as the schema allows.
                db.ExecuteCommand("UPDATE movies SET purchase_datetime = NULL WHERE id = {0}", 2);
                db.ExecuteCommand("UPDATE subscription_movies SET purchase_datetime = NULL WHERE id = {0}", 2);
            }
        }

        public void Dispose()
        {
            // Recursive, so the database file and any movie folders are removed in one call.
            Directory.Delete(folder, recursive: true);
        }

        [Fact]
        public void RefreshListsGiveTheRowsOfTheGivenIdAlone()
        {
            var vm = new MainWindowViewModel();
            // With the filter off both movies come back, including movie 2 with its null purchase
            // date.
            Assert.Equal(new long[] { 1, 2 }, vm.Movies.Select(m => m.id));
            Assert.Equal(new[] { "subscription1", "subscription2" }, vm.Subscriptions.Select(s => s.name));

            vm.RefreshMovieFilesList(1);
            // File 3 belongs to movie 2 and is left out.
            Assert.Equal(new long[] { 1, 2 }, vm.MovieFiles.Select(f => f.id));

            vm.RefreshSubscriptionMoviesList(1);
            Assert.Equal(new long[] { 1, 2 }, vm.SubscriptionMovies.Select(m => m.id));
            vm.RefreshSubscriptionMovieFilesList(2);
            Assert.Equal(new long[] { 2, 3 }, vm.SubscriptionMovieFiles.Select(f => f.id));

            vm.RefreshSubscriptionMoviesList(2);
            Assert.Equal(new long[] { 3 }, vm.SubscriptionMovies.Select(m => m.id));
            // Choosing another subscription clears the files listed under the previous one.
            Assert.Null(vm.SubscriptionMovieFiles);
        }

        [Fact]
        public void ShowOnlyDownloadedKeepsMoviesWhoseFolderExists()
        {
            // Only movie 2 has a folder under the save path, and only subscription movie 1 has one
            // under the Subscription subfolder.
            Directory.CreateDirectory(Path.Combine(savePath, "2"));
            Directory.CreateDirectory(Path.Combine(savePath, "Subscription", "1"));
            var vm = new MainWindowViewModel();
            // Chosen first, so the setter below also refilters the subscription list.
            vm.RefreshSubscriptionMoviesList(1);

            vm.ShowOnlyDownloaded = true;
            Assert.Equal(new long[] { 2 }, vm.Movies.Select(m => m.id));
            Assert.Equal(new long[] { 1 }, vm.SubscriptionMovies.Select(m => m.id));

            vm.ShowOnlyDownloaded = false;
            Assert.Equal(2, vm.Movies.Count);
            Assert.Equal(2, vm.SubscriptionMovies.Count);
        }

        [Fact]
        public void DeleteFolderRemovesTheMovieFolderWithItsFiles()
        {
            var movieFolder = Path.Combine(savePath, "Subscription", "1");
            Directory.CreateDirectory(movieFolder);
            // The file makes the folder non-empty, so DeleteFolder must remove the folder's
            // contents as well.
            File.WriteAllText(Path.Combine(movieFolder, "movie.mp4"), "data");
            var vm = new MainWindowViewModel();
            vm.RefreshSubscriptionMoviesList(1);

            // Index 0 is expected to be subscription movie 1, whose folder was made above; index 1
            // has no folder.
            vm.SubscriptionMovies[0].DeleteFolder();
            Assert.False(Directory.Exists(movieFolder));
            // A movie never downloaded has no folder, and that is no error.
            vm.SubscriptionMovies[1].DeleteFolder();
        }

        [Fact]
        public void ShowSettingCommandRaisesTheMessageThatMainWindowListensFor()
        {
            var vm = new MainWindowViewModel();
            var raised = new System.Collections.Generic.List<InteractionMessage>();
            vm.Messenger.Raised += (sender, message) => raised.Add(message);

            vm.ShowSettingCommand.Execute(null);
            // Assert.Single also fails when more than one message was raised.
            Assert.Equal("ShowSetting", Assert.Single(raised).MessageKey);
        }
    }
}
