/*
 * Answers HTTP requests on the loopback address with byte bodies registered by path, and answers
 * 404 with an empty body for any other path. The constructor picks a free port, starts
 * HttpListener on it and runs the accept loop on the thread pool. Dispose closes the listener,
 * which ends that loop.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

/// <summary>An HTTP server on 127.0.0.1 for the tests: serves the given paths, 404 for the rest.</summary>
public sealed class LocalServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly Dictionary<string, byte[]> pages = new Dictionary<string, byte[]>();

    public LocalServer()
    {
        // Binding port 0 makes the system choose a free port, which is read and then released so
        // HttpListener can take it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        listener.Prefixes.Add(Url("/"));
        listener.Start();
        Task.Run(Serve);
    }

    public int Port { get; }
    public string Url(string path) { return "http://127.0.0.1:" + Port + path; }
    public void Add(string path, string text) { pages[path] = Encoding.UTF8.GetBytes(text); }
    public void Add(string path, byte[] body) { pages[path] = body; }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            // After Dispose closes the listener, the pending GetContextAsync throws and the loop
            // returns.
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            byte[] body;
            // Matching uses AbsolutePath, so a query string does not change which body is served.
            if (!pages.TryGetValue(context.Request.Url.AbsolutePath, out body)) { context.Response.StatusCode = 404; body = new byte[0]; }
            await context.Response.OutputStream.WriteAsync(body, 0, body.Length);
            context.Response.Close();
        }
    }

    public void Dispose() { listener.Close(); }
}
