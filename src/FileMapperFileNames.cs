/*
 * Names three text files, one per movie quality tier (excellent, just good, bad), as constants.
 * Being const, their values are compiled into each caller.
 */
using Common.SharedObject.Cinemas;

namespace Common
{
    public class FileMapperFileNames
    {
        public FileMapperFileNames()
        {
        }

        public const string MovieExcellent = "quality-movie-excellent.txt";

        public const string MovieJustGood = "quality-movie-just-good.txt";

        public const string MovieBad = "quality-movie-bad.txt";
    }
}
