namespace Common.SharedObject.PersonBases
{
    /// <summary>
    /// A user's rating of the role that Person plays.
    /// </summary>
    public class RoleLiked : ElementBaseLiked
    {
        public PersonBase Person { get; set; }
    }
}
