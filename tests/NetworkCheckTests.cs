/*
 * Tests NetworkCheck against a local HTTP proxy. The constructor starts a loopback listener, sets
 * WebRequest.DefaultWebProxy to it and starts Serve on a background thread; Dispose stops the
 * listener and puts the earlier proxy back. xUnit creates a new instance for each test, so each
 * test gets its own server. Serve records every request line and answers with the status and body
 * fields as they stand at that moment, so tests set those fields before the check runs. Check
 * builds the five GVR objects the check toggles, and Shown reads their active flags in a fixed
 * order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The check's request to google.com goes through a proxy that answers on 127.0.0.1.
public class NetworkCheckTests : IDisposable
{
    /// <summary>
    /// Port 0 lets the system choose a free port, which the constructor reads back from
    /// LocalEndpoint.
    /// </summary>
    TcpListener server = new TcpListener(IPAddress.Loopback, 0);
    IWebProxy before = WebRequest.DefaultWebProxy;
    List<string> asked = new List<string>();
    int status = 200;
    string body = "";
    GameObject[] shown;

    public NetworkCheckTests()
    {
        server.Start();
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
        // A background thread doesn't keep the test process alive after the tests end.
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Dispose()
    {
        server.Stop();
        WebRequest.DefaultWebProxy = before;
    }

    void Serve()
    {
        try
        {
            // One request per connection: the answer carries "Connection: close" and the client is
            // disposed after writing.
            while (true)
                using (TcpClient client = server.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream);
                    asked.Add(reader.ReadLine());
                    // Reads and discards header lines up to the blank line that ends them; no
                    // request body is read.
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    // Content-Length is the character count of body, which equals its byte count
                    // for the ASCII bodies these tests use.
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + " X\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
                    stream.Write(answer, 0, answer.Length);
                }
        }
        catch (Exception) { }
    }

    NetworkCheck Check()
    {
        Scene.Fresh("GVR Ad Scene");
        NetworkCheck check = Scene.Make<NetworkCheck>("NetworkCheck");
        check.gvrArr = new[] { Scene.Object("GvrViewer"), Scene.Object("GvrReticle", false) };
        check.prelaoder = Scene.Object("Preloader");
        check.helper = Scene.Object("Helper", false);
        check.loader = Scene.Object("Loader", false);
        // Order of Shown: viewer, reticle, preloader, helper, loader.
        shown = new[] { check.gvrArr[0], check.gvrArr[1], check.prelaoder, check.helper, check.loader };
        return check;
    }

    bool[] Shown() { return Array.ConvertAll(shown, g => g.activeSelf); }

    [Fact]
    public void AConnectionShowsTheVrObjectsAndLoaders()
    {
        body = "<!doctype html><html itemscope=\"\" itemtype=\"http://schema.org/WebPage\" lang=\"en\">";
        Check();
        Host.Step();
        Assert.Equal(new[] { "GET http://google.com/ HTTP/1.1" }, asked);
        Assert.Equal(new[] { true, true, true, true, true }, Shown());
    }

    [Fact]
    public void GetHtmlFromUriKeepsTheStartOfA2xxAnswerOnly()
    {
        NetworkCheck check = Check();
        // The body has 81 characters and only the first 80 are expected back: 79 'a' and then "b".
        body = new string('a', 79) + "bc";
        Assert.Equal(new string('a', 79) + "b", check.GetHtmlFromUri("http://google.com"));
        // Both 299 and 404 are expected to give an empty string, yet each still reaches the
        // server, for 3 requests in all.
        status = 299;
        Assert.Equal("", check.GetHtmlFromUri("http://google.com"));
        status = 404;
        Assert.Equal("", check.GetHtmlFromUri("http://google.com"));
        Assert.Equal(3, asked.Count);
    }

    [Fact]
    public void AnEmptyAnswerLeavesTheVrObjectsAndNoConnectionHidesThem()
    {
        // A 204 answer with an empty body leaves the viewer and preloader on and the reticle,
        // helper and loader off.
        status = 204;
        NetworkCheck check = Check();
        Host.Step();
        Assert.Single(asked);
        Assert.Equal(new[] { true, false, true, false, false }, Shown());
        // Once the proxy stops, turning the object off and on runs the check again. With no
        // answer, all five objects are expected to be hidden.
        server.Stop();
        check.gameObject.SetActive(false);
        check.gameObject.SetActive(true);
        Assert.Equal(new[] { false, false, false, false, false }, Shown());
    }
}
