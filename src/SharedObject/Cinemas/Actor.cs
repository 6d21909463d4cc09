namespace Common.SharedObject.Cinemas
{
    using PersonBases;

    /// <summary>
    /// A person playing in a movie, with the users' ratings of the role.
    /// </summary>
    public class Actor : PersonBase
    {
        public EvaluateElement EvaluateElement { get; set; }
    }
}
