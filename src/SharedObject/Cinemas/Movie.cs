namespace Common.SharedObject.Cinemas
{
    using System.Collections.Generic;

    public class Movie
    {
        public string Name { get; set; }

        public List<Actor> Actors { get; set; }
    }
}
