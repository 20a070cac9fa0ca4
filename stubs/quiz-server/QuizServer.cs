// Stand-in for the quiz game's question server: a plain local replacement, not the real service.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Serves GET .../sendFromTxt.php?&amp;index=N from dataFolder/levelN.txt as "q;o1;o2;o3;o4;n;" groups.
/// Accepts both origin-form ("/path?query") and proxy absolute-form ("http://host/path?query") targets.
/// </summary>
public class QuizServer
{
    readonly string dataFolder;
    TcpListener listener;

    public QuizServer(string dataFolder) { this.dataFolder = dataFolder; }

    /// <summary>Binds to 127.0.0.1 (port 0 = any free port), serves in the background, returns the bound port.</summary>
    public int Start(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        TcpListener l = listener;
        Task.Run(() => AcceptLoop(l));
        return ((IPEndPoint)l.LocalEndpoint).Port;
    }

    public void Stop() { TcpListener l = listener; listener = null; if (l != null) l.Stop(); }

    void AcceptLoop(TcpListener l)
    {
        try { while (true) { TcpClient client = l.AcceptTcpClient(); Task.Run(() => Handle(client)); } }
        catch (SocketException) { }          // listener stopped
        catch (ObjectDisposedException) { }
    }

    void Handle(TcpClient client)
    {
        using (client)
        {
            try
            {
                client.ReceiveTimeout = 10000;
                NetworkStream stream = client.GetStream();
                var reader = new StreamReader(stream, Encoding.ASCII, false, 1024, true);
                string requestLine = reader.ReadLine();
                string header;
                while ((header = reader.ReadLine()) != null && header.Length > 0) { }   // headers are not needed
                int status; string body;
                Respond(requestLine, out status, out body);
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                string reason = status == 200 ? "OK" : status == 404 ? "Not Found" : "Bad Request";
                string head = "HTTP/1.1 " + status + " " + reason + "\r\n"
                    + "Content-Type: text/plain; charset=utf-8\r\n"
                    + "Content-Length: " + bytes.Length + "\r\n"
                    + "Connection: close\r\n\r\n";
                byte[] headBytes = Encoding.ASCII.GetBytes(head);
                stream.Write(headBytes, 0, headBytes.Length);
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();
            }
            catch (IOException) { }
            catch (SocketException) { }
        }
    }

    void Respond(string requestLine, out int status, out string body)
    {
        status = 400; body = "bad request\n";
        string[] parts = (requestLine ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length < 2 || parts[0] != "GET") return;
        string target = parts[1].StartsWith("/") ? "http://localhost" + parts[1] : parts[1];
        Uri uri;
        if (!Uri.TryCreate(target, UriKind.Absolute, out uri)) return;
        if (!uri.AbsolutePath.EndsWith("sendFromTxt.php")) { status = 404; body = "not found\n"; return; }
        int index = -1;
        foreach (string pair in uri.Query.TrimStart('?').Split('&'))
            if (pair.StartsWith("index=") && !int.TryParse(pair.Substring(6), NumberStyles.None, CultureInfo.InvariantCulture, out index))
                index = -1;
        if (index < 0) return;
        string file = Path.Combine(dataFolder, "level" + index + ".txt");
        if (!File.Exists(file)) { status = 404; body = "no questions for level " + index + "\n"; return; }
        status = 200; body = Format(File.ReadAllLines(file));
    }

    /// <summary>The file's lines, six a question (question, four options, answer number), each ended by ';'.
    /// They are sent as they stand: an incomplete last group is left for the game to drop.</summary>
    static string Format(string[] lines)
    {
        var list = new List<string>(lines);
        while (list.Count > 0 && list[list.Count - 1].Trim().Length == 0) list.RemoveAt(list.Count - 1);
        var sb = new StringBuilder();
        for (int i = 0; i < list.Count; i++)
            sb.Append(list[i].Trim().Replace(';', ',')).Append(';');
        return sb.ToString();
    }

    public static void Main(string[] args)
    {
        int port = 8085;
        string fromEnv = Environment.GetEnvironmentVariable("QUIZ_SERVER_PORT");
        string arg = args.Length > 0 ? args[0] : fromEnv;
        if (!string.IsNullOrEmpty(arg) && !int.TryParse(arg, out port)) { Console.Error.WriteLine("bad port: " + arg); Environment.Exit(2); }
        var server = new QuizServer(Path.Combine(AppContext.BaseDirectory, "data"));
        int bound = server.Start(port);
        Console.WriteLine("quiz server stand-in listening on http://127.0.0.1:" + bound + "/");
        var done = new ManualResetEvent(false);
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
        done.WaitOne();
        server.Stop();
    }
}
