// Stand-in for the meter itself (a device): a TCP line server on 127.0.0.1 that keeps the settings it is
// sent, prints each command and answers READ? from a simulated input per channel. SIM<ch> <value> sets an
// input and *TRG fires the trigger input. Start: mono DmmStandIn.exe <port>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace DmmStandIn
{
    public static class Meter
    {
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        // Full scale of fixed range 0 and the number of fixed ranges, per function (DCV ACV DCI ACI OHM FREQ).
        static readonly double[] RangeBase = { 0.1, 0.1, 0.01, 0.01, 100, 0 };
        static readonly int[] RangeCount = { 5, 5, 4, 4, 7, 0 };
        static readonly int[] Function = new int[2], Range = { -1, -1 };   // Range -1: autorange
        static readonly double[] Input = { 1.23456, 0.5 };
        static readonly Dictionary<string, string> Settings = new Dictionary<string, string>();
        static readonly Random Noise = new Random();
        static bool secondaryOff, triggered;

        static void Main(string[] args)
        {
            Console.WriteLine("DMM stand-in on 127.0.0.1:" + Start(int.Parse(args[0])));
            Thread.Sleep(Timeout.Infinite);
        }

        // Port 0: any free one; returns the port.
        public static int Start(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() => { while (true) { var client = listener.AcceptTcpClient(); new Thread(() => Serve(client)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        static void Serve(TcpClient client)
        {
            using (client)
            {
                var reader = new StreamReader(client.GetStream());
                var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
                try
                {
                    for (string line; (line = reader.ReadLine()) != null;)
                    {
                        Console.WriteLine(line);
                        string answer;
                        lock (Settings) answer = Execute(line.Trim().ToUpperInvariant());
                        if (answer != null) writer.WriteLine(answer);
                    }
                }
                catch (IOException) { }
            }
        }

        static string Execute(string command)
        {
            string[] word = command.Split(' ');
            var head = Regex.Match(word[0], @"^(\*?[A-Z]+?)([12]?)(\??)$");
            int ch = head.Groups[2].Value == "2" ? 1 : 0;
            string arg = word.Length > 1 ? word[1] : "";
            switch (head.Groups[1].Value + head.Groups[3].Value)
            {
                case "*IDN?": return "DMM stand-in,DUAL DISPLAY,0,1.0";
                case "READ?": return Read(0) + (secondaryOff ? "" : "," + Read(1));
                case "TRG?": string fired = triggered ? "1" : "0"; triggered = false; return fired;
                case "*TRG": triggered = true; return null;
                case "SIM": Input[ch] = double.Parse(arg, Invariant); return null;
                case "FUNC":
                    if (ch == 1) secondaryOff = arg == "OFF";
                    if (arg != "OFF") Function[ch] = int.Parse(arg);
                    return null;
                case "RANG": Range[ch] = arg == "AUTO" ? -1 : arg == "ONCE" ? AutoRange(Function[ch], Input[ch]) : int.Parse(arg); return null;
                case "RANG?": return (Range[ch] < 0 ? AutoRange(Function[ch], Input[ch]) : Range[ch]).ToString();
                default: Settings[word[0]] = arg; return null;
            }
        }

        // The smallest fixed range of function f that holds the value (the largest when none does).
        static int AutoRange(int f, double value)
        {
            int k = 0;
            while (k < RangeCount[f] - 1 && Math.Abs(value) > RangeBase[f] * Math.Pow(10, k)) k++;
            return k;
        }

        static string Read(int ch)
        {
            double value = Input[ch] * (1 + (Noise.NextDouble() - 0.5) * 2e-5);
            int f = Function[ch], k = Range[ch] < 0 ? AutoRange(f, value) : Range[ch];
            if (f < 5 && Math.Abs(value) > RangeBase[f] * Math.Pow(10, k)) value = 9.9E+37;
            return value.ToString("E6", Invariant);
        }
    }
}
