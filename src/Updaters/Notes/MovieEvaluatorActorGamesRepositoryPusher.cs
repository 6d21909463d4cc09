/*
 * Records a user's note on one actor of a movie. The constructor requires a RoleLiked element,
 * then finds the note this user already gave that actor; when that note supports comments, it
 * resolves a comment provider for it. Push creates the actor's evaluation list when it is missing.
 * It then adds a note with the role's degree and comment, or overwrites only the degree of the
 * existing one, and commits.
 */
using Unity;
using Unity.Resolution;

namespace Common.Updaters.Notes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SharedObject;
    using SharedObject.Cinemas;
    using SharedObject.Conversations;
    using SharedObject.PersonBases;
    using Containers;

    public class MovieEvaluatorActorGamesRepositoryPusher : MovieEvaluatorRepositoryPusher
    {
        private readonly RoleLiked _roleLiked;

        public MovieEvaluatorActorGamesRepositoryPusher(UserConversations user, ElementBaseLiked element, Cinema cinema)
            : base(user, element, cinema)
        {
            _roleLiked = ElementLiked as RoleLiked;

            if (_roleLiked == null)
            {
                // ElementLiked is set by the base constructor, and any other element type stops
                // construction here.
                throw new Exception("impossible to cast ElementToAdd to RoleLiked");
            }

            // get item to evaluat
            ElementToEvaluate = GetItemToEvaluate();

            var commentables = ElementToEvaluate as ICommentables;

            if (commentables == null)
            {
                return;
            }

            // The override name must match the constructor parameter of the registered provider,
            // as LocalCommentProvider's "commentables" does, for Unity to pass this item.
            LocalCommentProvider = UnityContainerCommon.GetContainer().Resolve<ILocalCommentProvider>(
                new ParameterOverride("commentables", commentables));
        }

        public override void Push()
        {
            var actor = GetActor();

            if (actor.EvaluateElement == null)
            {
                actor.EvaluateElement = new EvaluateElement();
            }

            if (actor.EvaluateElement.Items == null)
            {
                actor.EvaluateElement.Items = new List<EvaluateItem>();
            }

            // SingleOrDefault throws if the actor already holds two notes from this user. In the
            // else branch the stored comment stays as it was.
            var item = actor.EvaluateElement.Items.SingleOrDefault(a => a.Noter == User.Id);

            if (item == null)
            {
                actor.EvaluateElement.Items.Add(EvaluateItemFactory.Create(_roleLiked.Degree, User.Id, _roleLiked.Comment));
            }
            else
            {
                item.Note = _roleLiked.Degree;
            }

            Commit();
        }

        /// <summary>
        /// Sealed, so the call made in the constructor always runs this version. It yields null
        /// when the actor has no evaluation, no items, or none from this user.
        /// </summary>
        protected sealed override EvaluateItem GetItemToEvaluate()
        {
            return GetActor().EvaluateElement?.Items?.SingleOrDefault(a => a.Noter == User.Id);
        }

        private Actor GetActor()
        {
            // Matches actors by link, not by reference. A missing actor throws here, and two
            // actors with the same link make SingleOrDefault throw.
            var actor = Movie.Actors.SingleOrDefault(a => a.GetLink() == _roleLiked.Person.GetLink());

            if (actor == null)
            {
                throw new Exception($"this role '{_roleLiked.Person.GetLink()}' doesn't exist in data base. internal problem");
            }

            return actor;
        }
    }
}
