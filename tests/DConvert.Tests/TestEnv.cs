using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using D.Convert.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace DConvert.Tests
{
    internal static class TestRun
    {
        /// <summary>
        /// Before anything of the tests runs (Mono reads these once): the certificate stores of the whole test run,
        /// shared with the processes that it starts, and its own HKEY_CURRENT_USER (Mono keeps it in ~/.mono/registry).
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void UseFoldersOfItsOwn()
        {
            var config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            if (config == null || !config.Contains("dconvert-tests"))
            {
                config = Path.Combine(Path.GetTempPath(), "dconvert-tests", "config-" + Guid.NewGuid().ToString("N"));
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            }
            // The folder where Mono keeps the certificates' private keys.
            Directory.CreateDirectory(Path.Combine(config, ".mono", "keypairs"));
            typeof(object).Assembly.GetType("Microsoft.Win32.KeyHandler")?.GetField("user_store", BindingFlags.NonPublic | BindingFlags.Static)
                ?.SetValue(null, Path.Combine(config, "registry"));
        }
    }

    /// <summary>
    /// Gives each test a data folder of its own (Settings.PathToAppData follows XDG_DATA_HOME under Mono) and drops
    /// the data sets that Settings keeps loaded, so that every test starts as a fresh program would.
    /// </summary>
    public abstract class TestEnv : IDisposable
    {
        protected readonly string Root;

        protected TestEnv()
        {
            Root = Path.Combine(Path.GetTempPath(), "dconvert-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
            DropLoadedData();
            Settings.InputParams = null;
            Settings.OutputParams = null;
            Settings.PathToInputDir = null;
            Directory.CreateDirectory(Settings.PathToAppData);
        }

        /// <summary>Forgets the data sets that Settings has loaded, as a restart of the program does.</summary>
        protected static void DropLoadedData()
        {
            foreach (var name in new[] { "_pouzivatel", "_konfiguracia", "_ciselniky" })
                typeof(Settings).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>Copies a data file that ships beside the program into the data folder, as the first run does.</summary>
        protected static string Shipped(string fileName)
        {
            var target = Path.Combine(Settings.PathToAppData, fileName);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName), target, true);
            return target;
        }

        public virtual void Dispose()
        {
            try { Directory.Delete(Root, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }

    /// <summary>A one-route HTTP server on 127.0.0.1 that answers every request with the given handler.</summary>
    public sealed class LocalHttp : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly string Url;

        public LocalHttp(Action<HttpListenerContext> handle)
        {
            Url = $"http://127.0.0.1:{TestEnv.FreePort()}/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); } catch (Exception) { return; }
                    try { handle(context); } finally { context.Response.Close(); }
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() => _listener.Close();
    }
}
