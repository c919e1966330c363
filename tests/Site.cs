using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using MySqlConnector;

// A page of the started site as a browser gets it, and its form posted back with its own hidden fields.
class Page
{
    static readonly HttpClient Http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new System.Uri("http://127.0.0.1:8080/") };
    public string Url, Html, Location;
    public HttpStatusCode Status;

    public static Page Get(string url) => Send(url, new HttpRequestMessage(HttpMethod.Get, url));

    static Page Send(string url, HttpRequestMessage request)
    {
        var response = Http.Send(request);
        return new Page { Url = url, Status = response.StatusCode, Location = response.Headers.Location?.OriginalString, Html = response.Content.ReadAsStringAsync().Result };
    }

    // Posts the form: its hidden fields, the given fields, and the submit button whose caption is given.
    public Page Post(string button, params (string Name, string Value)[] fields)
    {
        var form = Regex.Matches(Html, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        if (button != null) form[Regex.Match(Html, "name=\"([^\"]+)\" value=\"" + Regex.Escape(button) + "\"").Groups[1].Value] = button;
        foreach (var f in fields) form[f.Name] = f.Value;
        return Send(Url, new HttpRequestMessage(HttpMethod.Post, Url) { Content = new FormUrlEncodedContent(form) });
    }

    public Page Follow() => Get(Location.TrimStart('/'));

    public string Box(string id) => WebUtility.HtmlDecode(Regex.Match(Html, "<input type=\"text\"(?: value=\"([^\"]*)\")?[^>]* name=\"" + Regex.Escape(id) + "\"").Groups[1].Value);

    public string[] Options() => Regex.Matches(Html, "<option(?: selected=\"selected\")? value=\"([^\"]*)\">").Select(m => m.Groups[1].Value).ToArray();
}

// The Admin database in MariaDB, for data that no page writes and for what the jobs wrote.
static class Db
{
    public static List<object[]> Rows(string sql, params object[] args)
    {
        using var conn = new MySqlConnection("Server=127.0.0.1;Port=3307;User ID=root;Database=Admin");
        conn.Open();
        var cmd = new MySqlCommand(sql, conn);
        for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
        using var reader = cmd.ExecuteReader();
        var rows = new List<object[]>();
        while (reader.Read()) { var row = new object[reader.FieldCount]; reader.GetValues(row); rows.Add(row); }
        return rows;
    }

    public static object Scalar(string sql, params object[] args) => Rows(sql, args).Single()[0];
}
