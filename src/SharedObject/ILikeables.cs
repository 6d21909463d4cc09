namespace Common.SharedObject
{
    using System.Collections.Generic;

    public interface ILikeables
    {
        List<Like> Likes { get; set; }
    }
}
