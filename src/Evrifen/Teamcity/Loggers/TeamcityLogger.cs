namespace Evrifen.Teamcity.Loggers
{
    using NLog;

    /// <summary>
    /// Writes through the NLog logger it is given.
    /// </summary>
    public class TeamcityLogger : IProviderLogger
    {
        private readonly Logger _logger;

        public TeamcityLogger(Logger logger)
        {
            _logger = logger;
        }

        public void Info(string message)
        {
            _logger.Info(message);
        }
    }
}
