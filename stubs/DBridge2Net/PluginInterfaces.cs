// Stand-in for the DBridge2Net host's plug-in interfaces: what a plug-in implements and what the host hands it.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lorbenia.Zep.DBridge2Net.DBridgeServerPlugin
{
    /// <summary>A plug-in: names the application it serves and opens a session per connection.</summary>
    public interface IDBridgeServerPlugin
    {
        Task<string> GetApplicationId();

        Task<string> GetApplicationName();

        Task<string> GetApplicationVersion();

        Task<ISession> CreateSession(IConnection connection);
    }

    public abstract class DBridgeServerPluginBase
    {
        public virtual Task OnCreate(IServer server) => Task.FromResult<object>(null);

        public virtual Task OnDestroy() => Task.FromResult<object>(null);
    }

    /// <summary>The host as a plug-in sees it.</summary>
    public interface IServer
    {
    }

    /// <summary>One caller's connection to the host.</summary>
    public interface IConnection
    {
    }

    /// <summary>A caller's session: the host hands it each call by method name with its arguments.</summary>
    public interface ISession
    {
        Task<object> OnInvocation(string methodName, List<object> args);

        Task OnDestroy();
    }

    public abstract class SessionBase
    {
        public virtual Task OnDestroy() => Task.FromResult<object>(null);
    }
}

namespace Lorbenia.Zep.DBridge2Net
{
    /// <summary>An error of the bridge itself, with a code that the caller receives.</summary>
    public class DBridgeException : Exception
    {
        public const int DB_UNKNOWN_METHOD = 3;

        public DBridgeException(int code, string message, Exception innerException) : base(message, innerException)
        {
            Code = code;
        }

        public int Code { get; }
    }

    /// <summary>An error of the application behind the plug-in: the caller receives its value and message.</summary>
    public class AppException : Exception
    {
        public AppException(object value, string message) : base(message)
        {
            Value = value;
        }

        public object Value { get; }
    }
}
