// Stand-in for the DBridge2Net host: a runner that loads a plug-in, opens one session and calls it as the host does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Lorbenia.Zep.DBridge2Net.DBridgeServerPlugin;

namespace Lorbenia.Zep.DBridge2Net
{
    public static class Runner
    {
        private class Server : IServer { }

        private class Connection : IConnection { }

        /// <summary>
        /// Usage: Lorbenia.Zep.DBridge2Net.exe PLUGIN.dll METHOD [ARG…] [-- METHOD [ARG…]]…
        /// The calls go to one session, in order. An argument "base64:FILE" is the file's bytes in Base64,
        /// "text:FILE" the file's text, anything else the argument itself. Prints one line per call.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: Lorbenia.Zep.DBridge2Net.exe PLUGIN.dll METHOD [ARG...] [-- METHOD [ARG...]]...");
                return 2;
            }

            var pluginType = Assembly.LoadFrom(Path.GetFullPath(args[0])).GetTypes()
                .First(t => typeof(IDBridgeServerPlugin).IsAssignableFrom(t) && !t.IsAbstract);
            var plugin = (IDBridgeServerPlugin)Activator.CreateInstance(pluginType);
            (plugin as DBridgeServerPluginBase)?.OnCreate(new Server()).Wait();
            Console.WriteLine($"plug-in {plugin.GetApplicationId().Result} ({plugin.GetApplicationName().Result} {plugin.GetApplicationVersion().Result})");

            var session = plugin.CreateSession(new Connection()).Result;
            var failed = false;
            foreach (var call in Calls(args.Skip(1)))
            {
                try
                {
                    var result = session.OnInvocation(call[0], call.Skip(1).Select(Argument).ToList()).Result;
                    Console.WriteLine($"{call[0]} -> {result ?? "null"}");
                }
                catch (AggregateException e) when (e.InnerException is DBridgeException bridge)
                {
                    failed = true;
                    Console.WriteLine($"{call[0]} !! DBridgeException {bridge.Code}: {bridge.Message}");
                }
                catch (AggregateException e) when (e.InnerException is AppException app)
                {
                    failed = true;
                    Console.WriteLine($"{call[0]} !! AppException {app.Value ?? "null"}: {app.Message}");
                }
            }

            session.OnDestroy().Wait();
            (plugin as DBridgeServerPluginBase)?.OnDestroy().Wait();
            return failed ? 1 : 0;
        }

        private static IEnumerable<string[]> Calls(IEnumerable<string> args)
        {
            var call = new List<string>();
            foreach (var arg in args)
            {
                if (arg == "--")
                {
                    yield return call.ToArray();
                    call.Clear();
                }
                else
                {
                    call.Add(arg);
                }
            }
            if (call.Count > 0)
                yield return call.ToArray();
        }

        private static object Argument(string arg)
        {
            if (arg.StartsWith("base64:"))
                return System.Convert.ToBase64String(File.ReadAllBytes(arg.Substring("base64:".Length)));
            if (arg.StartsWith("text:"))
                return File.ReadAllText(arg.Substring("text:".Length));
            return arg;
        }
    }
}
