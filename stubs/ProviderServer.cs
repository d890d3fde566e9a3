// Stand-in for the IPTV provider's Xtream Codes server, on 127.0.0.1 at a free port, serving the account, channels and programmes of a JSON data file; Login saves its account as the app's login does.
using Android.Content;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

public class ProviderServer
{
    public string Address;
    JObject data;
    HttpListener listener = new HttpListener();

    public ProviderServer(string dataFile)
    {
        data = JObject.Parse(File.ReadAllText(dataFile));
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        Address = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        listener.Prefixes.Add(Address + "/");
        listener.Start();
        Task.Run(Serve);
    }

    public void Login(string password = null)
    {
        string file = Context.DataDir + "shared_prefs/ISP.xml";
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        new XElement("map", new[] { ("dns", Address), ("username", (string)data["username"]), ("password", password ?? (string)data["password"]) }
            .Select(pref => new XElement("string", new XAttribute("name", pref.Item1), pref.Item2))).Save(file);
    }

    async Task Serve()
    {
        while (true)
        {
            HttpListenerContext context = await listener.GetContextAsync();
            var query = context.Request.QueryString;
            string[] path = context.Request.Url.AbsolutePath.Split('/');
            string body = null;
            if (path[1] == "player_api.php" && query["username"] == (string)data["username"] && query["password"] == (string)data["password"])
            {
                if (query["action"] == "get_live_streams")
                {
                    body = data["channels"].ToString();
                }
                else if (query["action"] == "get_simple_data_table")
                {
                    body = new JObject { ["epg_listings"] = new JArray(((data["programmes"][query["stream_id"] ?? ""] as JArray) ?? new JArray()).Select(programme => new JObject((JObject)programme)
                    {
                        ["title"] = Convert.ToBase64String(Encoding.UTF8.GetBytes((string)programme["title"])),
                        ["has_archive"] = DateTime.Parse((string)programme["end"]) < DateTime.Now ? 1 : 0
                    })) }.ToString();
                }
            }
            else if (path.Length == 7 && path[1] == "timeshift" && path[2] == (string)data["username"] && path[3] == (string)data["password"])
            {
                // The answer is minutes × 1024 NUL bytes rather than archived video, so a file's
                // size shows the length it asked for: 15 minutes gives 15360 bytes.
                body = new string('\0', int.Parse(path[4]) * 1024);
            }
            context.Response.StatusCode = body == null ? 404 : 200;
            context.Response.Close(Encoding.UTF8.GetBytes(body ?? ""), false);
        }
    }
}
