namespace Common.SharedObject.Cinemas
{
    /// <summary>
    /// An entity known by its link, which caches match entries on.
    /// </summary>
    public interface ILinkable
    {
        string GetLink();
    }
}
