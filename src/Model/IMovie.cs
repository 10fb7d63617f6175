/*
 * Gives the id that names a movie's download folder.
 */
namespace BriteLix.Model
{
    interface IMovie
    {
        long id { get; }
    }
}
