/*
 * Pairs a user id with a movie URL, and can be passed wherever IAddableToUserElements or
 * IDeliverElement is expected.
 */
namespace Evrifen.Bot.UI.Core.Conversations.Delivers.MovieToUser
{
    using Common.SharedObject;
    using Common.SharedObject.Cinemas;

    public class UserMoviePropaged : IAddableToUserElements,  IDeliverElement
    {
        public string UserId { get; set; }

        public string MovieUrl { get; set; }
    }
}
