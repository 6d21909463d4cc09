namespace Common.Tests
{
    using System;
    using Stubs;

    /// <summary>
    /// Starts the MongoDB and SMTP stand-ins on free ports and points the library's settings at
    /// them before MongoContext is first used.
    /// </summary>
    public class ServersFixture
    {
        public ServersFixture()
        {
            var mongo = new MongoStub(0);
            Smtp = new SmtpStub(0);
            MongoUrl = $"mongodb://127.0.0.1:{mongo.Port}/evrifen";
            Environment.SetEnvironmentVariable("EVRIFEN_MONGO_URL", MongoUrl);
            Environment.SetEnvironmentVariable("EVRIFEN_SMTP_HOST", "127.0.0.1");
            Environment.SetEnvironmentVariable("EVRIFEN_SMTP_PORT", Smtp.Port.ToString());
        }

        public string MongoUrl { get; }

        public SmtpStub Smtp { get; }
    }
}
