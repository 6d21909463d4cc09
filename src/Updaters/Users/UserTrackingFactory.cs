/*
 * Builds a tracking record for the given user id, with LastActivity set to local now and an empty
 * InviteContactsDialog. This gives the builder's counters and flags an object to change.
 */
namespace Common.Updaters.Users
{
    using System;
    using Datas.CollectionFactories.Users;

    public class UserTrackingFactory : IUserTrackingFactory
    {
        public UserTracking Create(string userid)
        {
            return new UserTracking
            {
                Id = userid,
                LastActivity = DateTime.Now,
                InviteContactsDialog = new AskingInviteContactsTracking()
            };
        }
    }
}
