namespace Common.Updaters.Notes
{
    using SharedObject;

    public interface IElementLikeBuilder
    {
        void BuildLike(ILikeables element, string liker, bool toLike);
    }
}
