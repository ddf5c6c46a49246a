/*
 * Exercises each command through the program's real entry point, capturing what it writes to the
 * console, against a local HTTP server and a scratch temp directory. The constructor picks a free
 * port, starts the listener with a background thread that serves it, and creates the directory.
 * Dispose closes the listener, which ends that thread, and then deletes the directory.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

/// <summary>
/// 通过程序入口运行每条命令；网页由 127.0.0.1 上的 HttpListener 提供
/// </summary>
public class ProgramTests : IDisposable
{
    const string Text = "飞信配置";
    readonly byte[] big = new byte[1500000];
    readonly HttpListener listener = new HttpListener();
    readonly string url;
    readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public ProgramTests()
    {
        // A fixed seed makes the 1,500,000-byte payload the same on every run, so the downloaded
        // file can be compared byte for byte.
        new Random(1).NextBytes(big);
        // Binding to port 0 lets the OS choose a free port; the probe is stopped so the
        // HttpListener can take that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        listener.Prefixes.Add(url);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
        Directory.CreateDirectory(dir);
    }

    void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            // GetContext throws once Dispose closes the listener, and that exception is what ends
            // this loop.
            try { context = listener.GetContext(); } catch { return; }
            string path = context.Request.Url.AbsolutePath.Trim('/');
            // The path "gb2312" or "utf-8" is also the encoding name used to encode Text; any
            // other path except "big" gets a 404.
            byte[] body = path == "big" ? big : path == "gb2312" || path == "utf-8" ? Encoding.GetEncoding(path).GetBytes(Text) : null;
            if (body == null) context.Response.StatusCode = 404;
            else context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        listener.Close();
        Directory.Delete(dir, true);
    }

    static string Run(params string[] args)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // Main's string[] is wrapped in an object[] so it arrives as a single argument.
        typeof(XmlHelper).Assembly.EntryPoint.Invoke(null, new object[] { args });
        return output.ToString().Trim();
    }

    string Config()
    {
        string file = Path.Combine(dir, "config.xml");
        File.WriteAllText(file, "<ImpsConfiguration><Server Host=\"a\" Port=\"1\" /></ImpsConfiguration>");
        return file;
    }

    [Fact]
    public void GetReadsAttributeOrEmptyForMissingFile()
    {
        Assert.Equal("a", Run("get", Config(), "Server", "Host"));
        Assert.Equal("", Run("get", Path.Combine(dir, "none.xml"), "Server", "Host"));
    }

    [Fact]
    public void SetUpdatesOrAppendsAndRefusesBadInput()
    {
        string file = Config();
        Assert.Equal("True", Run("set", file, "Server", "Host,Port", "b,2"));
        Assert.Equal("2", Run("get", file, "Server", "Port"));
        Assert.Equal("True", Run("set", file, "Proxy", "Host", "p"));
        // Proxy did not exist, so the set appended it under the root element, which is why the
        // lookup uses a path.
        Assert.Equal("p", Run("get", file, "ImpsConfiguration/Proxy", "Host"));
        Assert.Equal("False", Run("set", Path.Combine(dir, "none.xml"), "Server", "Host", "c"));
        // Two keys but only one value, so the set is refused.
        Assert.Equal("False", Run("set", file, "Server", "Host,Port", "c"));
    }

    [Fact]
    public void HtmlDecodesGb2312OrUtf8AndReportsFailure()
    {
        Assert.Equal(Text, Run("html", url + "gb2312"));
        Assert.Equal(Text, Run("html", url + "utf-8", "utf-8"));
        Assert.StartsWith("获取失败", Run("html", url + "missing"));
    }

    [Fact]
    public void DownloadSavesBodyLargerThanOneBlock()
    {
        string file = Path.Combine(dir, "big.bin");
        Run("download", url + "big", file);
        Assert.Equal(big, File.ReadAllBytes(file));
    }
}
