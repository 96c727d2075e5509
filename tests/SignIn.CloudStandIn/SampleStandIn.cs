using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using SignIn.CloudStandIn;
using SignIn.Framework.OAuth;

namespace SignIn.Tests
{
    /// <summary>The cloud stand-in with the sample data, in this process, for the tests that need the cloud.</summary>
    internal static class SampleStandIn
    {
        /// <summary>Starts it on a free loopback port, with its working copy in <paramref name="work"/>.</summary>
        public static StandInServer Start(string work)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new StandInServer(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CloudStandIn.sample.json"), work);
            server.Start();
            return server;
        }

        /// <summary>Points the program's cloud API base address at the server.</summary>
        public static void PointProgramAt(StandInServer server)
        {
            typeof(URLHelper).GetField("_ApiServerBaseUri", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(URLHelper.instance, server.BaseUri.TrimEnd('/'));
        }
    }
}
