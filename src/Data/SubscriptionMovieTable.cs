/*
 * Maps rows of the subscription_movies table to a LINQ to SQL entity that implements IMovie, and
 * lets a row remove the folder kept on disk for it under the default save path from GlobalSetting.
 */
using System.Data.Linq.Mapping;
using System.IO;
using System;
using BriteLix.Model;

namespace BriteLix.Data
{
    [Table(Name = "subscription_movies")]
    class SubscriptionMovieTable : IMovie
    {
        [Column(Name = "id", DbType = "INT", IsPrimaryKey = true, CanBeNull = false)]
        public long id { get; set; }

        [Column(Name = "subscription_id", DbType = "INT", CanBeNull = false)]
        public long subscription_id { get; set; }

        [Column(Name = "purchase_datetime", DbType = "DATE", CanBeNull = true)]
        public DateTime? purchase_datetime { get; set; }

        [Column(Name = "item_name", DbType = "NVARCHAR", CanBeNull = false)]
        public string item_name { get; set; }

        [Column(Name = "icon_url", DbType = "NVARCHAR", CanBeNull = true)]
        public string icon_url { get; set; }

        [Column(Name = "icon_image", DbType = "BINARY", CanBeNull = true)]
        public byte[] icon_image { get; set; }

        [Column(Name = "updated_at", DbType = "DATE", CanBeNull = false)]
        public DateTime updated_at { get; set; }

        public void DeleteFolder()
        {
            var globalSetting = new GlobalSetting();
            // For id 42 this yields DefaultSavePath/Subscription/42, so id must be set first; an
            // unset id of 0 points at the "0" folder.
            var defaultPath = Path.Combine(globalSetting.DefaultSavePath, "Subscription", id.ToString());
            // A missing folder is skipped rather than raising an exception.
            if (Directory.Exists(defaultPath))
            {
                // Recursive removes every file and subfolder along with the folder itself.
                Directory.Delete(defaultPath, recursive: true);
            }
        }
    }
}
