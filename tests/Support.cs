/*
 * Provides the test fixtures: an in-process HTTP server and a launcher for the site. LocalHttp
 * takes a free loopback port, accepts requests on a background thread and answers each one on the
 * thread pool. Site runs the start script, polls Default.aspx until it answers, and sends SIGTERM
 * when disposed. Both must be disposed to free their ports.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// The dialogs share one X display and the site one set of ports: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// An HTTP server on 127.0.0.1 for the tests: Files by path, 404 for the rest, and /slow, which
    /// trickles a megabyte over ten seconds. Requests keeps each raw URL asked for.
    /// </summary>
    sealed class LocalHttp : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// FreePort runs during field initialization, before the constructor registers this prefix.
        /// </summary>
        public readonly string Url = "http://127.0.0.1:" + FreePort() + "/";
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly List<string> Requests = new List<string>();

        public LocalHttp()
        {
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    // GetContext throws once Dispose closes the listener, which ends the loop and
                    // the thread.
                    try { context = listener.GetContext(); } catch { return; }
                    // Answering on the pool lets a /slow transfer run while other requests are
                    // served.
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
            }) { IsBackground = true }.Start();
        }

        void Answer(HttpListenerContext context)
        {
            // The lock is needed because answers run on several pool threads at once.
            lock (Requests) Requests.Add(context.Request.RawUrl);
            HttpListenerResponse response = context.Response;
            try
            {
                string path = context.Request.Url.AbsolutePath;
                if (path == "/slow")
                {
                    // HttpListener needs the length set before the first write.
                    response.ContentLength64 = 100 * 10000;
                    for (int i = 0; i < 100; i++)
                    {
                        response.OutputStream.Write(new byte[10000], 0, 10000);
                        Thread.Sleep(100);
                    }
                }
                else if (Files.TryGetValue(path, out byte[] body))
                {
                    response.ContentLength64 = body.Length;
                    // A HEAD request gets the length but no body.
                    if (context.Request.HttpMethod != "HEAD")
                        response.OutputStream.Write(body, 0, body.Length);
                }
                else
                    response.StatusCode = 404;
                // Closing finishes the response, including a bare 404.
                response.Close();
            }
            catch (Exception) { } // the client went away
        }

        public static int FreePort()
        {
            // Port 0 lets the OS pick a free port. The port is released at once, so another
            // process could take it before it is used.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose() => listener.Close();
    }

    /// <summary>The site as a user starts it: evteRio/start.sh, on 127.0.0.1:8088.</summary>
    public sealed class Site : IDisposable
    {
        public const string Url = "http://127.0.0.1:8088/";
        readonly Process start;

        public Site()
        {
            start = Process.Start(new ProcessStartInfo("bash", Path.Combine(Root, "evteRio", "start.sh")) { UseShellExecute = false });
            // Polls every 500 ms. After 121 failed tries, about a minute, the filter lets the next
            // WebException escape and the fixture fails.
            for (int i = 0; ; i++)
            {
                try { Get("Default.aspx"); return; }
                catch (WebException) when (i < 120) { Thread.Sleep(500); }
            }
        }

        public static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Climbs from the test binaries' folder to the first ancestor that holds evteRio.
                // TrimEnd removes a trailing / so that GetDirectoryName moves up a level.
                while (!Directory.Exists(Path.Combine(dir, "evteRio")))
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        public static string Get(string path)
        {
            using (WebClient client = new WebClient())
                return client.DownloadString(Url + path);
        }

        public void Dispose()
        {
            // Sends SIGTERM to the bash process started above, then waits at most ten seconds for
            // it to exit.
            Process.Start("kill", "-TERM " + start.Id).WaitForExit();
            start.WaitForExit(10000);
        }
    }
}
