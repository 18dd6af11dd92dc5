/*
 * Routes bridge calls from one client connection to an invoker. The first OnInvocation builds a
 * DConvertInvoker when the session's id equals APP_ID, and that invoker serves every later call,
 * so state set by initialize and convert carries over to the getters. Calls run on the thread
 * pool, and their results or exceptions come back through the returned task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lorbenia.DBridge2Net.DConvert.Invokers;
using Lorbenia.Zep.DBridge2Net.DBridgeServerPlugin;

namespace Lorbenia.DBridge2Net.DConvert
{
    public class DConvertSession : SessionBase, ISession
    {
        private readonly IConnection connection;
        private IDInvoker invoker;
        private readonly string appId;

        public DConvertSession(IConnection connection, string appId)
            : base()
        {
            this.connection = connection;
            this.appId = appId;
            Console.WriteLine("Session vytvorena.");
        }

        public Task<object> OnInvocation(string methodName, List<object> args)
        {
            try
            {
                return Task.Run(() =>
                {
                    // Lazy creation means a session that is never invoked never touches the
                    // registry or the temp directory.
                    if (invoker == null)
                    {
                        if (appId == DConvertDBridgeServerPlugin.APP_ID)
                        {
                            invoker = new DConvertInvoker(appId);
                        }
                    }

                    // The argument list is copied to an array; an exception thrown here, such as
                    // an AppException from the invoker, faults the returned task.
                    return invoker.InvokeMethod(methodName, args.ToArray());
                });
            }
            catch(Exception e)
            {
                // Reached only for exceptions thrown before Task.Run returns; these are handed
                // back as a faulted task instead of escaping to the caller directly.
                TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();
                tcs.SetException(e);
                return tcs.Task;
            }
        }

        public override Task OnDestroy()
        {
            Console.WriteLine("Ukoncujem sedenie plugin: " + appId);
            return Task.FromResult<object>(null);
        }
    }
}
