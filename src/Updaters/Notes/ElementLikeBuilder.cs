/*
 * Sets or clears one user's like on any ILikeables, creating the like list when it is missing. A
 * like is added only if the liker has none yet, so repeated likes keep a single entry. Unliking
 * removes every entry by that liker. New likes come from the ILikeFactory resolved from the shared
 * Unity container at construction.
 */
using Unity;

namespace Common.Updaters.Notes
{
    using System;
    using System.Linq;
    using Containers;
    using SharedObject;

    public class ElementLikeBuilder : IElementLikeBuilder
    {
        private readonly ILikeFactory _likeFactory;

        public ElementLikeBuilder()
        {
            _likeFactory = UnityContainerCommon.GetContainer().Resolve<ILikeFactory>();
        }

        public void BuildLike(ILikeables element, string liker, bool toLike)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));

            if (element.Likes == null)
            {
                element.Likes =  new System.Collections.Generic.List<Like>();
            }

            if (toLike)
            {
                if (element.Likes.All(a => a.Liker != liker))
                {
                    element.Likes.Add(_likeFactory.Create(liker));
                }
            }
            else
            {
                element.Likes.RemoveAll(a => a.Liker == liker);
            }
        }
    }
}
