/*
 * Contract through which a session forwards each named call with its arguments.
 */
namespace Lorbenia.DBridge2Net.DConvert.Invokers
{
    interface IDInvoker
    {
        object InvokeMethod(string methodName, object[] args);
    }
}
