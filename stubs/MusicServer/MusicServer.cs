// Stand-in for the game's music server (music-server.example): a plain HTTP server on loopback that serves the files of a folder by URL path, reached through the standard http_proxy setting (http_proxy=http://127.0.0.1:PORT).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Servers
{
    public static class MusicServer
    {
        static TcpListener listener;
        static string root;

        // Serves <folder>/<path> for "GET http://music-server.example/<path>" (the proxy form) or "GET /<path>"; 404 when missing.
        public static void Start(string folder, int port)
        {
            Stop();
            root = Path.GetFullPath(folder);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            TcpListener current = listener;
            Task.Run(() => Accept(current));
        }

        public static void Stop()
        {
            if (listener != null) listener.Stop();
            listener = null;
        }

        static async Task Accept(TcpListener current)
        {
            try
            {
                while (true)
                {
                    TcpClient client = await current.AcceptTcpClientAsync();
                    _ = Task.Run(() => Serve(client));
                }
            }
            catch (Exception) { } // stopped
        }

        static void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string[] request = (reader.ReadLine() ?? "").Split(' ');
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    if (request.Length < 2) return;
                    string path = Uri.UnescapeDataString(new Uri(new Uri("http://music-server.example/"), request[1]).AbsolutePath);
                    string file = Path.Combine(root, path.TrimStart('/'));
                    byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("not found");
                    string status = File.Exists(file) ? "200 OK" : "404 Not Found";
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    // As over a real link, a body arrives over some time (16 KiB every 0.2 s), so a download shows its progress.
                    for (int sent = 0; request[0] != "HEAD" && sent < body.Length; sent += 16384)
                    {
                        if (sent > 0) System.Threading.Thread.Sleep(200);
                        stream.Write(body, sent, Math.Min(16384, body.Length - sent));
                    }
                }
            }
            catch (IOException) { } // the client went away
        }
    }
}
