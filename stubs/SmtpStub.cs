// SMTP stand-in: a small mail server on a loopback port, in place of the site's SMTP server for the
// tests and the example. It keeps every message received so that a caller can read it.
namespace Stubs
{
    using System;
    using System.Collections.Concurrent;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;

    public class SmtpStub : LoopbackServer
    {
        public SmtpStub(int port)
            : base(port)
        {
        }

        public ConcurrentQueue<string> Messages { get; } = new ConcurrentQueue<string>();

        public event Action<string> Received;

        /// <summary>
        /// Answers EHLO, HELO, MAIL, RCPT and the like with 250, takes DATA up to the lone dot and
        /// closes on QUIT.
        /// </summary>
        protected override void Serve(NetworkStream stream)
        {
            var reader = new StreamReader(stream, Encoding.UTF8);
            var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" };
            writer.WriteLine("220 localhost SMTP stand-in");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var verb = line.Split(' ')[0].ToUpperInvariant();
                if (verb == "QUIT")
                {
                    writer.WriteLine("221 bye");
                    return;
                }

                if (verb == "DATA")
                {
                    writer.WriteLine("354 end data with <CRLF>.<CRLF>");
                    var message = new StringBuilder();
                    while ((line = reader.ReadLine()) != null && line != ".")
                    {
                        message.AppendLine(line.StartsWith(".") ? line.Substring(1) : line);
                    }

                    Messages.Enqueue(message.ToString());
                    Received?.Invoke(message.ToString());
                }

                writer.WriteLine("250 OK");
            }
        }
    }
}
