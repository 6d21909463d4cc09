namespace Common.SharedObject.Cinemas
{
    /// <summary>
    /// Marks an element delivered to a user.
    /// </summary>
    public interface IDeliverElement
    {
    }
}
