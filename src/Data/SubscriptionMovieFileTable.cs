/*
 * Maps rows of the subscription_movie_files table, shaped like movie_files; MainWindowViewModel
 * picks a subscription movie's files by matching movie_id to that movie's id.
 */
using System.Data.Linq.Mapping;

namespace BriteLix.Data
{
    [Table(Name = "subscription_movie_files")]
    class SubscriptionMovieFileTable
    {
        /// <summary>
        /// The primary key that LINQ to SQL uses to tell rows apart.
        /// </summary>
        [Column(Name = "id", DbType = "INT", IsPrimaryKey = true, CanBeNull = false)]
        public long id { get; set; }

        [Column(Name = "movie_id", DbType = "INT", CanBeNull = false)]
        public long movie_id { get; set; }

        [Column(Name = "bitrate", DbType = "INT", CanBeNull = false)]
        public long bitrate { get; set; }

        [Column(Name = "size", DbType = "INT", CanBeNull = false)]
        public long size { get; set; }

        /// <summary>
        /// Playing time in seconds.
        /// </summary>
        [Column(Name = "time", DbType = "INT", CanBeNull = false)]
        public long time { get; set; }
    }
}
