// Stand-in for the game's data server: saveData.php / getData.php (backup per device_id) and getAdsGame.php (one cross-promotion entry).
//
// Usage: Server <port> [adsEntryFile|-] [saveFile]
//   port          port on 127.0.0.1 (0 picks a free one; the line printed names it)
//   adsEntryFile  JSON {"name","icon","link_chplay","link_appstore"}; "icon" is a file relative to the
//                 entry file's folder (served back at /icon/<file name>) or an http(s) URL given as is
//   saveFile      optional JSON file keeping the backups across restarts
// Requests are matched on the file name at the end of the path, so any folder prefix works.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

static class Program
{
    static readonly Dictionary<string, string> saves = new Dictionary<string, string>();
    static string saveFile;
    static Dictionary<string, string> adsEntry;   // name, link_chplay, link_appstore, icon (URL or file)
    static string iconPath;                       // local icon file, when the entry names one
    static string baseUrl;

    static int Main(string[] args)
    {
        if (args.Length < 1 || !int.TryParse(args[0], out int port) || port < 0 || port > 65535)
        {
            Console.Error.WriteLine("usage: Server <port> [adsEntryFile|-] [saveFile]");
            return 2;
        }
        try
        {
            if (args.Length > 1 && args[1] != "-" && args[1] != "")
                LoadAdsEntry(args[1]);
            if (args.Length > 2)
            {
                saveFile = Path.GetFullPath(args[2]);
                if (File.Exists(saveFile))
                    foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(saveFile)))
                        saves[kv.Key] = kv.Value;
            }
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine("server: " + ex.Message);
            return 1;
        }

        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        baseUrl = "http://127.0.0.1:" + port + "/";
        var listener = new HttpListener();
        listener.Prefixes.Add(baseUrl);
        try { listener.Start(); }
        catch (Exception ex)
        {
            Console.Error.WriteLine("server: cannot listen on " + baseUrl + ": " + ex.Message);
            return 1;
        }
        Console.WriteLine("listening on " + baseUrl);

        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            Task.Run(() => Handle(ctx));
        }
    }

    static void LoadAdsEntry(string file)
    {
        file = Path.GetFullPath(file);
        using var doc = JsonDocument.Parse(File.ReadAllText(file));
        adsEntry = new Dictionary<string, string>();
        foreach (string key in new[] { "icon", "name", "link_chplay", "link_appstore" })
        {
            if (!doc.RootElement.TryGetProperty(key, out JsonElement v) || v.ValueKind != JsonValueKind.String)
                throw new InvalidDataException(file + ": missing string field \"" + key + "\"");
            adsEntry[key] = v.GetString();
        }
        string icon = adsEntry["icon"];
        if (!icon.StartsWith("http://") && !icon.StartsWith("https://"))
        {
            iconPath = Path.Combine(Path.GetDirectoryName(file), icon.TrimStart('/'));
            if (!File.Exists(iconPath))
                throw new FileNotFoundException(file + ": icon file not found: " + iconPath);
        }
    }

    static void Handle(HttpListenerContext ctx)
    {
        try
        {
            string path = ctx.Request.Url.AbsolutePath;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Dictionary<string, string> form = ReadFields(ctx.Request);
            if (name == "saveData.php")
            {
                // DataHelper.onBackupSuccess ignores the text: any answer that is not a network
                // error counts as a backup made. So: 200 with an empty body.
                string id = Field(form, "device_id");
                lock (saves)
                {
                    saves[id] = Field(form, "dataSave");
                    if (saveFile != null)
                    {
                        File.WriteAllText(saveFile + ".tmp", JsonSerializer.Serialize(saves));
                        File.Move(saveFile + ".tmp", saveFile, true);
                    }
                }
                Reply(ctx, 200, "text/plain; charset=utf-8", Array.Empty<byte>());
            }
            else if (name == "getData.php")
            {
                // DataHelper.onRestoreSuccess splits the raw text on '|': answer the kept dataSave
                // as is. No backup yet: an empty body, which the caller reports as a failed restore.
                string kept;
                lock (saves)
                    saves.TryGetValue(Field(form, "device_id"), out kept);
                Reply(ctx, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(kept ?? ""));
            }
            else if (name == "getAdsGame.php")
            {
                // AWAds.onSuccess reads JsonMapper.ToObject(res)["data"] -> icon, name, link_chplay,
                // link_appstore. Without an entry: 404, empty body (AWAds drops it either way).
                if (adsEntry == null)
                {
                    Reply(ctx, 404, "text/plain; charset=utf-8", Array.Empty<byte>());
                    return;
                }
                var data = new Dictionary<string, string>(adsEntry);
                if (iconPath != null)
                    data["icon"] = baseUrl + "icon/" + Uri.EscapeDataString(Path.GetFileName(iconPath));
                string json = JsonSerializer.Serialize(new Dictionary<string, object> { ["data"] = data });
                Reply(ctx, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(json));
            }
            else if (iconPath != null && Uri.UnescapeDataString(path) == "/icon/" + Path.GetFileName(iconPath))
            {
                Reply(ctx, 200, "image/png", File.ReadAllBytes(iconPath));
            }
            else
            {
                Reply(ctx, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("not found"));
            }
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine("server: " + ex.Message);
            try { Reply(ctx, 500, "text/plain; charset=utf-8", Array.Empty<byte>()); } catch { }
        }
    }

    static string Field(Dictionary<string, string> form, string key) =>
        form.TryGetValue(key, out string v) ? v : "";

    // Query fields, then form-body fields (which win).
    static Dictionary<string, string> ReadFields(HttpListenerRequest req)
    {
        var fields = new Dictionary<string, string>();
        ParseUrlEncoded(req.Url.Query.TrimStart('?'), fields);
        if (req.HasEntityBody)
        {
            using var reader = new StreamReader(req.InputStream, Encoding.UTF8);
            string body = reader.ReadToEnd();
            string type = req.ContentType ?? "";
            if (type.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase) || type == "")
                ParseUrlEncoded(body, fields);
        }
        return fields;
    }

    static void ParseUrlEncoded(string s, Dictionary<string, string> into)
    {
        foreach (string pair in s.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            string k = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
            into[k] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
        }
    }

    static void Reply(HttpListenerContext ctx, int status, string type, byte[] body)
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = type;
        ctx.Response.ContentLength64 = body.Length;
        ctx.Response.OutputStream.Write(body, 0, body.Length);
        ctx.Response.Close();
    }
}
