namespace Common.SharedObject
{
    using System;

    public class Like
    {
        public string Liker { get; set; }

        public DateTime Date { get; set; }
    }
}
