/*
 * Maps rows of the movies table for LINQ to SQL and exposes id through IMovie, so
 * MainWindowViewModel can filter these rows by download folder.
 */
using System.Data.Linq.Mapping;
using System;
using BriteLix.Model;

namespace BriteLix.Data
{
    [Table(Name = "movies")]
    class MovieTable : IMovie
    {
        [Column(Name = "id", DbType = "INT", IsPrimaryKey = true, CanBeNull = false)]
        public long id { get; set; }

        /// <summary>
        /// Nullable in both the column and the type, so a row without a purchase date loads as
        /// null.
        /// </summary>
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
    }
}
