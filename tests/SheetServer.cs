// Test helper: serves a published reward sheet as tab-separated text on this machine.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

sealed class SheetServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    public string Url { get; }

    public SheetServer()
    {
        // Binding port 0 makes the system pick a free loopback port, which is read and released so
        // the HTTP listener can take it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port + "/sheet.tsv";
        // The prefix is the root, so requests to any path on this port are answered.
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Task.Run(Serve);
    }

    /// <summary>Every third cell from cell 6 is read; a cell starting with "A" opens bomb n's group.</summary>
    static string Sheet()
    {
        // Splitting on tabs puts the first name at cell 6, since "h2\nr1c0" counts as one cell;
        // for bomb 3 it reads "A Coins: 3000-6000", and Gem3 is always "7-7".
        StringBuilder sb = new StringBuilder("h0\th1\th2\nr1c0\tr1c1\tr1c2\tr1c3\t");
        string[] names = { "A Coins", "Gold Bars", "Bones", "Gem1", "Gem2", "Gem3" };
        for (int n = 1; n <= 11; n++)
            for (int c = 0; c < 6; c++)
                sb.Append(names[c] + ": " + (c == 5 ? "7-7" : (1000 * n) + "-" + (2000 * n)) + "\tx\ty\t");
        return sb.ToString();
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            // Stopping the listener makes GetContextAsync throw, which ends the loop.
            try { context = await listener.GetContextAsync(); } catch (Exception) { return; }
            // Each request, whatever its path or method, gets the same sheet body.
            byte[] body = Encoding.UTF8.GetBytes(Sheet());
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    public void Dispose() { listener.Stop(); }
}
