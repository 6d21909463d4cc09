namespace Stubs
{
    using System;
    using System.Threading;

    /// <summary>
    /// Runs the MongoDB and SMTP stand-ins on loopback until stopped. Arguments: the MongoDB port
    /// (default 27017) and the SMTP port (default 2525).
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var mongo = new MongoStub(args.Length > 0 ? int.Parse(args[0]) : 27017);
            var smtp = new SmtpStub(args.Length > 1 ? int.Parse(args[1]) : 2525);
            smtp.Received += message => Console.WriteLine($"SMTP stand-in received:\n{message}");
            Console.WriteLine($"MongoDB stand-in on 127.0.0.1:{mongo.Port}, SMTP stand-in on 127.0.0.1:{smtp.Port}");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
