namespace Evrifen.Teamcity.Loggers
{
    public interface IProviderLogger
    {
        void Info(string message);
    }
}
