// Stand-in for the maker's update server and error-report server, on 127.0.0.1. The monitor
// reaches it through the http_proxy setting, so the addresses in its code stay as they are.
//   mono HttpStandIn.exe PORT LATEST_VERSION UPDATE_URL REPORTS_FOLDER
// A GET (the version query) is answered with <latestVersion> and <updateURL>; a POST (an
// exception report) is stored in REPORTS_FOLDER as report-N.txt and answered "OK".
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

static class HttpStandIn
{
    static void Main(string[] pArguments)
    {
        TcpListener lListener = new TcpListener(IPAddress.Loopback, int.Parse(pArguments[0]));
        lListener.Start();
        Directory.CreateDirectory(pArguments[3]);
        Console.WriteLine("listening on 127.0.0.1:" + pArguments[0]);
        while (true)
        {
            using (TcpClient lClient = lListener.AcceptTcpClient())
            {
                NetworkStream lStream = lClient.GetStream();
                StreamReader lReader = new StreamReader(lStream, Encoding.ASCII);
                string lRequest = lReader.ReadLine() ?? "";
                int lLength = 0;
                for (string lHeader = lReader.ReadLine(); !string.IsNullOrEmpty(lHeader); lHeader = lReader.ReadLine())
                {
                    if (lHeader.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        lLength = int.Parse(lHeader.Substring(15).Trim());
                }
                string lBody;
                if (lRequest.StartsWith("POST"))
                {
                    char[] lReport = new char[lLength];
                    for (int lRead = 0; lRead < lLength; )
                        lRead += lReader.Read(lReport, lRead, lLength - lRead);
                    string lFile = Path.Combine(pArguments[3], "report-" + Directory.GetFiles(pArguments[3]).Length + ".txt");
                    File.WriteAllText(lFile, new string(lReport));
                    Console.WriteLine("report stored in " + lFile);
                    lBody = "OK";
                }
                else
                {
                    lBody = "<latestVersion>" + pArguments[1] + "</latestVersion><updateURL>" + pArguments[2] + "</updateURL>";
                    Console.WriteLine("version query: " + lRequest);
                }
                byte[] lAnswer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + lBody.Length + "\r\nConnection: close\r\n\r\n" + lBody);
                lStream.Write(lAnswer, 0, lAnswer.Length);
            }
        }
    }
}
