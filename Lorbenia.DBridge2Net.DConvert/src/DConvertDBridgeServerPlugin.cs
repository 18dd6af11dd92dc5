/*
 * Registers the converter plugin with the bridge host. It reports a fixed application id and name
 * plus the assembly version, logs when the plugin is created and destroyed, and gives each
 * incoming connection a new DConvertSession bound to APP_ID. Every method returns a Task built
 * with Task.Run; OnDestroy logs before it starts its empty task.
 */
using System;
using System.Threading.Tasks;
using Lorbenia.Zep.DBridge2Net;
using Lorbenia.Zep.DBridge2Net.DBridgeServerPlugin;
using Lorbenia.DBridge2Net.DConvert.Invokers;
using Lorbenia.DBridge2Net.DConvert.Utils;

namespace Lorbenia.DBridge2Net.DConvert
{
    public class DConvertDBridgeServerPlugin : DBridgeServerPluginBase, IDBridgeServerPlugin
    {
        /// <summary>
        /// Passed to every session, where it decides which invoker is built; it also appears in log
        /// lines and in unknown-method messages.
        /// </summary>
        public const string APP_ID = "sk.lorbenia.dconvert";

        public DConvertDBridgeServerPlugin() { }

        public Task<string> GetApplicationId()
        {
            return Task.Run(() =>
            {
                return APP_ID;
            });
        }

        public Task<string> GetApplicationName()
        {
            return Task.Run(() =>
            {
                return "D.Convert";
            });
        }

        public Task<string> GetApplicationVersion()
        {
            return Task.Run(() =>
            {
                return typeof(DConvertDBridgeServerPlugin).Assembly.GetName().Version.ToString();
            });
        }

        public override Task OnCreate(Lorbenia.Zep.DBridge2Net.DBridgeServerPlugin.IServer server)
        {
            return Task.Run(() =>
            {
                Console.WriteLine("Spustam plugin: " + APP_ID);
            });
        }

        public override Task OnDestroy()
        {
            Console.WriteLine("Ukoncujem plugin: " + APP_ID);
            return Task.Run(() =>
            {
            });
        }

        public Task<ISession> CreateSession(IConnection connection)
        {
            return Task.Run(() =>
            {
                // Each connection gets its own session and so its own invoker, which means working
                // directories and error messages are not shared between connections.
                return (ISession) new DConvertSession(connection, APP_ID);
            });
        }
    }
}
