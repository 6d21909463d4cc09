namespace Common.Updaters.Notes
{
    using SharedObject;

    public interface ICommentFactory
    {
        LocalComment CreateComment(string commentator, string comment);
    }
}
