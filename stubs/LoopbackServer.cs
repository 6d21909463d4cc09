namespace Stubs
{
    using System.Net;
    using System.Net.Sockets;
    using System.Threading.Tasks;

    /// <summary>
    /// Base of the stand-ins: listens on a loopback port (0 takes a free one) and serves each
    /// connection on its own task.
    /// </summary>
    public abstract class LoopbackServer
    {
        private readonly TcpListener _listener;

        protected LoopbackServer(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            Task.Run(Accept);
        }

        public int Port { get; }

        protected abstract void Serve(NetworkStream stream);

        private async Task Accept()
        {
            while (true)
            {
                var client = await _listener.AcceptTcpClientAsync();
                _ = Task.Run(() =>
                {
                    using (client)
                    {
                        try
                        {
                            Serve(client.GetStream());
                        }
                        catch (System.IO.IOException)
                        {
                            // The peer closed the connection.
                        }
                    }
                });
            }
        }
    }
}
