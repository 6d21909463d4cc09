namespace Common.Email.Service
{
    using System;
    using System.Net.Mail;
    using SharedObject.Conversations;

    /// <summary>
    /// Sends the site's mails through the SMTP server of EVRIFEN_SMTP_HOST and EVRIFEN_SMTP_PORT
    /// (default localhost:25) to the address in EVRIFEN_SITE_EMAIL (default site@localhost).
    /// </summary>
    public sealed class EmailManager
    {
        private static readonly Lazy<EmailManager> Lazy = new Lazy<EmailManager>(() => new EmailManager());

        private readonly string _host = Environment.GetEnvironmentVariable("EVRIFEN_SMTP_HOST") ?? "localhost";
        private readonly int _port = int.Parse(Environment.GetEnvironmentVariable("EVRIFEN_SMTP_PORT") ?? "25");
        private readonly string _siteAddress = Environment.GetEnvironmentVariable("EVRIFEN_SITE_EMAIL") ?? "site@localhost";

        public static EmailManager Instance => Lazy.Value;

        /// <summary>
        /// Tells the site that follower started following another user.
        /// </summary>
        public void SendClientSiteFollowedEmailMessage(UserConversations follower)
        {
            using (var client = new SmtpClient(_host, _port))
            {
                client.Send(_siteAddress, _siteAddress, "New follow", $"User {follower.Id} followed a user.");
            }
        }
    }
}
