/*
 * Every connection is answered on the loopback interface at a port the system picks. An accept
 * loop on a background thread hands each client to its own thread, which runs the supplied
 * protocol lambda with an ASCII reader and writer. Text that the lambda records goes into one list
 * shared by all connection threads and guarded by a lock, and Received hands out a copy of it.
 * Dispose stops the listener, which ends the accept loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CrystalDelivery.Tests
{
    /// <summary>
    /// A server on this machine in place of an outside one (mail, statistics). Each connection is
    /// served on its own thread by a handler that reads and writes lines and records what it got.
    /// </summary>
    public sealed class FakeServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port; Port reads the chosen one once Start has run.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<string> received = new List<string>();

        public FakeServer(Action<TextReader, TextWriter, Action<string>> serve)
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        // Once Dispose stops the listener, AcceptTcpClient throws a
                        // SocketException, which the catch turns into the end of the accept loop.
                        TcpClient client = listener.AcceptTcpClient();
                        // Background threads do not keep the test process alive if a client never
                        // disconnects.
                        new Thread(() => Serve(client, serve)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException)
                {
                }
            }) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public List<string> Received
        {
            // A copy is returned so callers can enumerate it while connection threads go on adding
            // under the same lock.
            get { lock (received) return received.ToList(); }
        }

        private void Serve(TcpClient client, Action<TextReader, TextWriter, Action<string>> serve)
        {
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    // AutoFlush sends each reply at once, which a client waiting for a status line
                    // needs, and "\r\n" line ends are what SMTP and HTTP expect.
                    StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                    serve(new StreamReader(stream, Encoding.ASCII), writer, text => { lock (received) received.Add(text); });
                }
            }
            catch (IOException)
            {
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }

        /// <summary>Answers every HTTP request with an empty 200 and records its request line.</summary>
        public static FakeServer Http()
        {
            return new FakeServer((reader, writer, record) =>
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    record(line);
                    // Header lines are skipped up to the blank line that ends them; no body is
                    // read.
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    writer.Write("HTTP/1.1 200 OK\r\nContent-Length: 0\r\n\r\n");
                }
            });
        }

        /// <summary>Accepts every SMTP message and records its data.</summary>
        public static FakeServer Smtp()
        {
            return new FakeServer((reader, writer, record) =>
            {
                writer.WriteLine("220 localhost");
                string line;
                // Every command other than DATA and QUIT, including the greeting and the envelope,
                // is answered with 250.
                while ((line = reader.ReadLine()) != null && line != "QUIT")
                {
                    if (line == "DATA")
                    {
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        StringBuilder data = new StringBuilder();
                        while ((line = reader.ReadLine()) != ".") data.AppendLine(line);
                        // The message text up to the lone "." line is recorded as one entry per
                        // message, so Received counts messages.
                        record(data.ToString());
                    }
                    // After DATA, this 250 acknowledges the whole message.
                    writer.WriteLine("250 OK");
                }
                writer.WriteLine("221 Bye");
            });
        }
    }
}
