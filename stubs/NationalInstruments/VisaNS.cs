// Stand-in for NI-VISA (NationalInstruments.VisaNS): only the members DMM_Viewer2 calls. The instruments
// found are the resource names in the environment variable VISA_RESOURCES (';'-separated), which stands
// for the PC's VISA configuration; TCPIP0::<host>::<port>::SOCKET opens as a session of '\n'-ended lines.
using System;
using System.IO;
using System.Net.Sockets;

namespace NationalInstruments.VisaNS
{
    public class ResourceManager
    {
        static readonly ResourceManager local = new ResourceManager();

        public static ResourceManager GetLocalManager() => local;

        public string[] FindResources(string expression)
        {
            string[] found = (Environment.GetEnvironmentVariable("VISA_RESOURCES") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (found.Length == 0) throw new IOException("No instrument found.");
            return found;
        }

        public MessageBasedSession Open(string resourceName)
        {
            string[] part = resourceName.Split(new[] { "::" }, StringSplitOptions.None);
            if (part.Length != 4 || !part[0].StartsWith("TCPIP") || part[3] != "SOCKET") throw new IOException("Not a socket resource: " + resourceName);
            return new MessageBasedSession(part[1], int.Parse(part[2]));
        }
    }

    public class MessageBasedSession : IDisposable
    {
        readonly TcpClient client;
        readonly StreamReader reader;
        readonly StreamWriter writer;

        internal MessageBasedSession(string host, int port)
        {
            client = new TcpClient(host, port) { ReceiveTimeout = 2000 };
            reader = new StreamReader(client.GetStream());
            writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
        }

        public void Write(string command) => writer.WriteLine(command);

        // Write, then read the answer line; a read waits 2 s at most.
        public string Query(string command)
        {
            Write(command);
            return reader.ReadLine() ?? throw new IOException("The session was closed.");
        }

        public void Dispose() => client.Close();
    }
}
