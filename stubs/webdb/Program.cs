// Stand-in for the school's web database, which can't be had here. A small HTTP server on
// 127.0.0.1:PORT: GET /NAME answers the stored text NAME (empty when there is none) and
// POST /NAME stores the request body as that text. UTF-8, one file a name in FOLDER.
// Usage: mono webdb.exe PORT FOLDER
using System;
using System.IO;
using System.Net;
using System.Text;

namespace webdb
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Console.WriteLine("webdb: serving " + Path.GetFullPath(args[1]) + " on port " + args[0]);
            Serve(int.Parse(args[0]), args[1]);
        }

        public static void Serve(int port, string folder)
        {
            Directory.CreateDirectory(folder);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string file = Path.Combine(folder, Path.GetFileName(Uri.UnescapeDataString(context.Request.Url.AbsolutePath)));
                byte[] answer = new byte[0];
                if (context.Request.HttpMethod == "POST")
                {
                    using (StreamReader body = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        File.WriteAllText(file, body.ReadToEnd(), new UTF8Encoding(false));
                    }
                }
                else if (File.Exists(file))
                {
                    answer = File.ReadAllBytes(file);
                }
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }
    }
}
