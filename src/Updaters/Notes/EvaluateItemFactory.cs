namespace Common.Updaters.Notes
{
    using System.Collections.Generic;
    using Unity;
    using Containers;
    using Evrifen.Service.Utilities;
    using SharedObject;
    using SharedObject.Cinemas;

    public static class EvaluateItemFactory
    {
        /// <summary>
        /// A new rating with a comment list, holding the comment when it is not empty.
        /// </summary>
        public static EvaluateItem Create(int note, string noter, string comment)
        {
            var item = new EvaluateItem { Note = note, Noter = noter, Comments = new List<LocalComment>() };

            if (!comment.IsNullOrEmpty())
            {
                item.Comments.Add(UnityContainerCommon.GetContainer().Resolve<ICommentFactory>().CreateComment(noter, comment));
            }

            return item;
        }
    }
}
