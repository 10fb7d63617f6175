/*
 * Maps rows of the subscriptions table; MainWindowViewModel loads every row once, when it is
 * constructed.
 */
using System.Data.Linq.Mapping;

namespace BriteLix.Data
{
    [Table(Name = "subscriptions")]
    class SubscriptionTable
    {
        [Column(Name = "id", DbType = "INT", IsPrimaryKey = true, CanBeNull = false)]
        public long id { get; set; }

        [Column(Name = "name", DbType = "NVARCHAR", CanBeNull = false)]
        public string name { get; set; }
    }
}
