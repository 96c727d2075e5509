// Stand-in for the vendor's cloud API (the real server cannot be had): HTTP plumbing of the stand-in server.
// Listens on 127.0.0.1 only, merges query and form values into one set of parameters, parses multipart uploads
// and hands each request to the route table of Api.cs.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;

namespace SignIn.CloudStandIn
{
    /// <summary>One request: method, lower-case path, query + form values, raw body, uploaded files. A value sent twice (in the
    /// address and again among the signed parameters) counts once.</summary>
    public class Req
    {
        public string Method, Path, Body;
        public NameValueCollection Params = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
        public List<KeyValuePair<string, byte[]>> Files = new List<KeyValuePair<string, byte[]>>();
        public string this[string key] { get { var v = Params.GetValues(key); return v == null ? null : string.Join(",", v.Distinct()); } }
        public long Long(string key) { long v; return long.TryParse(this[key], out v) ? v : 0; }
        public int Int(string key, int def) { int v; return int.TryParse(this[key], out v) ? v : def; }
    }

    /// <summary>A reply that is not JSON: text (OAuth bodies) or file bytes, with its status.</summary>
    public class Raw
    {
        public int Status = 200;
        public string ContentType = "text/plain; charset=utf-8";
        public byte[] Bytes;
        public static Raw Text(string s, int status = 200) { return new Raw { Bytes = Encoding.UTF8.GetBytes(s), Status = status }; }
    }

    public class StandInServer : IDisposable
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        readonly HttpListener _listener = new HttpListener();
        public readonly Store Store;
        public readonly Api Api;
        public readonly string BaseUri;

        public StandInServer(int port, string sampleFile, string workDir)
        {
            Store = new Store(sampleFile, workDir);
            Api = new Api(Store);
            BaseUri = "http://127.0.0.1:" + port + "/";
            Api.BaseUri = BaseUri;
            _listener.Prefixes.Add(BaseUri);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = _listener.GetContext(); } catch { break; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() { try { _listener.Stop(); _listener.Close(); } catch { } }

        void Handle(HttpListenerContext ctx)
        {
            Raw reply;
            try
            {
                var req = Read(ctx.Request);
                var result = Api.Dispatch(req);
                reply = result as Raw ?? new Raw
                {
                    ContentType = "application/json; charset=utf-8",
                    Bytes = Encoding.UTF8.GetBytes(result is string ? (string)result : JsonConvert.SerializeObject(result))
                };
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                reply = Raw.Text(ex.Message, 500);
            }
            try
            {
                ctx.Response.StatusCode = reply.Status;
                ctx.Response.ContentType = reply.ContentType;
                ctx.Response.ContentLength64 = reply.Bytes.Length;
                ctx.Response.OutputStream.Write(reply.Bytes, 0, reply.Bytes.Length);
                ctx.Response.Close();
            }
            catch { }
        }

        static Req Read(HttpListenerRequest r)
        {
            var req = new Req { Method = r.HttpMethod.ToUpperInvariant(), Path = r.Url.AbsolutePath.ToLowerInvariant() };
            req.Params.Add(HttpUtility.ParseQueryString(r.Url.Query, Encoding.UTF8));
            byte[] body;
            using (var ms = new MemoryStream()) { r.InputStream.CopyTo(ms); body = ms.ToArray(); }
            var type = r.ContentType ?? "";
            if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            {
                ReadMultipart(req, body, type.Substring(type.IndexOf("boundary=", StringComparison.Ordinal) + 9).Trim('"'));
                return req;
            }
            req.Body = Encoding.UTF8.GetString(body);
            if (type.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
            {
                req.Params.Add(HttpUtility.ParseQueryString(req.Body, Encoding.UTF8));
            }
            return req;
        }

        /// <summary>Splits a multipart body (read byte for byte as Latin-1) into form fields and files.</summary>
        static void ReadMultipart(Req req, byte[] body, string boundary)
        {
            var text = Latin1.GetString(body);
            foreach (var part in text.Split(new[] { "--" + boundary }, StringSplitOptions.None))
            {
                var split = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (split < 0) continue;
                var head = part.Substring(0, split);
                var content = part.Substring(split + 4);
                if (content.EndsWith("\r\n")) content = content.Substring(0, content.Length - 2);
                var name = Attr(head, "name");
                var fileName = Attr(head, "filename");
                if (fileName != null) req.Files.Add(new KeyValuePair<string, byte[]>(Encoding.UTF8.GetString(Latin1.GetBytes(fileName)), Latin1.GetBytes(content)));
                else if (name != null) req.Params.Add(name, Encoding.UTF8.GetString(Latin1.GetBytes(content)));
            }
        }

        static string Attr(string head, string key)
        {
            var i = head.IndexOf(" " + key + "=\"", StringComparison.OrdinalIgnoreCase);
            if (i < 0) i = head.IndexOf(";" + key + "=\"", StringComparison.OrdinalIgnoreCase);
            if (i < 0) return null;
            var start = i + key.Length + 3;
            return head.Substring(start, head.IndexOf('"', start) - start);
        }
    }
}
