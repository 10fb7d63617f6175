/*
 * Feeds the main window from the database. It loads all subscriptions once and keeps four lists
 * that each refresh replaces whole; their setters raise PropertyChanged so that bindings reload.
 * Callers pick a movie or subscription by id through the Refresh methods, and the chosen
 * subscription id is kept so that toggling ShowOnlyDownloaded can rebuild both movie lists. A
 * subscription movie's folder sits under the Subscription subfolder of DefaultSavePath, and a
 * movie's folder sits directly under DefaultSavePath.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Livet.Messaging;
using BriteLix.Data;
using BriteLix.Model;
using BriteLix.View;

namespace BriteLix.ViewModel
{
    class MainWindowViewModel : Livet.ViewModel
    {
        /// <summary>
        /// A field initializer, so the database is open before the constructor body queries it;
        /// Database.FilePath is read at that moment.
        /// </summary>
        private readonly DataContext db = Database.Open();
        /// <summary>
        /// Null until RefreshSubscriptionMoviesList runs; until then, toggling the filter leaves
        /// the subscription lists alone.
        /// </summary>
        private long? subscriptionId;

        public MainWindowViewModel()
        {
            ShowSettingCommand = new RelayCommand(_ => Messenger.Raise(new InteractionMessage("ShowSetting")));
            Subscriptions = db.GetTable<SubscriptionTable>().ToList();
            RefreshMoviesList();
        }

        /// <summary>
        /// Raises the message that MainWindow.xaml hands to ShowSettingAction.
        /// </summary>
        public ICommand ShowSettingCommand { get; }

        public List<SubscriptionTable> Subscriptions { get; }

        private List<MovieTable> movies;
        public List<MovieTable> Movies { get => movies; private set => RaisePropertyChangedIfSet(ref movies, value); }

        private List<MovieFileTable> movieFiles;
        public List<MovieFileTable> MovieFiles { get => movieFiles; private set => RaisePropertyChangedIfSet(ref movieFiles, value); }

        private List<SubscriptionMovieTable> subscriptionMovies;
        public List<SubscriptionMovieTable> SubscriptionMovies { get => subscriptionMovies; private set => RaisePropertyChangedIfSet(ref subscriptionMovies, value); }

        private List<SubscriptionMovieFileTable> subscriptionMovieFiles;
        public List<SubscriptionMovieFileTable> SubscriptionMovieFiles { get => subscriptionMovieFiles; private set => RaisePropertyChangedIfSet(ref subscriptionMovieFiles, value); }

        private bool showOnlyDownloaded;
        /// <summary>
        /// When set, both movie lists keep only the movies whose folder exists.
        /// </summary>
        public bool ShowOnlyDownloaded
        {
            get => showOnlyDownloaded;
            set
            {
                // The field must change before the refresh, since Downloaded reads
                // ShowOnlyDownloaded; the lists are rebuilt even when the value is unchanged.
                RaisePropertyChangedIfSet(ref showOnlyDownloaded, value);
                RefreshMoviesList();
                // This path also clears SubscriptionMovieFiles.
                if (subscriptionId.HasValue) { RefreshSubscriptionMoviesList(subscriptionId.Value); }
            }
        }

        public void RefreshMovieFilesList(long movieId)
        {
            // ToList gives an empty list, not null, when no file matches.
            MovieFiles = db.GetTable<MovieFileTable>().Where(f => f.movie_id == movieId).ToList();
        }

        public void RefreshSubscriptionMoviesList(long subscriptionId)
        {
            this.subscriptionId = subscriptionId;
            var list = db.GetTable<SubscriptionMovieTable>().Where(m => m.subscription_id == subscriptionId).ToList();
            // For example, subscription movie 1 passes the filter when
            // DefaultSavePath/Subscription/1 exists.
            SubscriptionMovies = Downloaded(list, Path.Combine(new GlobalSetting().DefaultSavePath, "Subscription"));
            // The files shown belong to a movie of the previous list.
            SubscriptionMovieFiles = null;
        }

        public void RefreshSubscriptionMovieFilesList(long movieId)
        {
            SubscriptionMovieFiles = db.GetTable<SubscriptionMovieFileTable>().Where(f => f.movie_id == movieId).ToList();
        }

        private void RefreshMoviesList()
        {
            Movies = Downloaded(db.GetTable<MovieTable>().ToList(), new GlobalSetting().DefaultSavePath);
        }

        /// <summary>
        /// A movie is downloaded when its folder, named by its id under <paramref name="folder"/>, exists.
        /// </summary>
        private List<T> Downloaded<T>(List<T> list, string folder) where T : IMovie
        {
            // Example: with the filter on and a folder only for id 2, movies 1 and 2 reduce to
            // movie 2; with the filter off, the list comes back as is.
            return ShowOnlyDownloaded ? list.Where(m => Directory.Exists(Path.Combine(folder, m.id.ToString()))).ToList() : list;
        }
    }
}
