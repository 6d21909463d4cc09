namespace Common.Updaters.Notes
{
    using SharedObject;

    public interface ILikeFactory
    {
        Like Create(string liker);
    }
}
