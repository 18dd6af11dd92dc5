// Stand-in services: starts and stops one WCF host per stand-in service on http://127.0.0.1:PORT/NAME, and one HTTP listener for the plain HTTP services.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.ServiceModel;
using System.Threading;

namespace DConvert.Services
{
    public static class StandInServices
    {
        public const int DefaultPort = 8731;

        static readonly List<ServiceHost> hosts = new List<ServiceHost>();
        static HttpListener listener;

        /// <summary>
        /// Settings given as NAME=VALUE arguments; they take the place of the program's appSettings.
        /// </summary>
        public static readonly Dictionary<string, string> Settings = new Dictionary<string, string>();

        public static string Setting(string name) => Settings.TryGetValue(name, out string value) ? value : ConfigurationManager.AppSettings[name];

        /// <summary>
        /// Signs the protocols that the verification services return.
        /// </summary>
        public static ProtocolSigner Signer { get; private set; }

        /// <summary>
        /// The timestamp authority of /tsa; the VerifyZEP service also timestamps signatures with it.
        /// </summary>
        public static TimestampAuthority Tsa { get; private set; }

        public static List<string> Addresses { get; } = new List<string>();

        /// <summary>
        /// Starts every host on the given port; tests call it in-process with a free port.
        /// </summary>
        public static void Start(int port)
        {
            if (Signer == null)
                Signer = new ProtocolSigner();
            string baseAddress = "http://127.0.0.1:" + port + "/";
            Add(typeof(DortelorVerifyService), typeof(SelroLix.DORTELORVerifyService.DORTELORVerify), baseAddress + "DORTELORVerify");
            Add(typeof(VerifyZepService), typeof(TalnoZa.VerifyZEPService110.VerifyZEP), baseAddress + "VerifyZEP");
            Add(typeof(IamService), typeof(D.Convert.Common.IamSvcRef.ILogInService), baseAddress + "iam");
            Add(typeof(EzzkService), typeof(D.Convert.Common.EzzkSvcRef.IEZZKService), baseAddress + "ezzk");

            Tsa = new TimestampAuthority();
            // Mono's WCF hosts take the port on every address (prefix host *); this listener shares it the same way.
            listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/tsa/");
            listener.Prefixes.Add("http://*:" + port + "/pdf/");
            listener.Start();
            Addresses.Add(baseAddress + "tsa");
            Addresses.Add(baseAddress + "pdf");
            var http = listener;
            new Thread(() =>
            {
                while (http.IsListening)
                {
                    HttpListenerContext context;
                    try { context = http.GetContext(); } catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(state =>
                    {
                        try
                        {
                            if (context.Request.Url.AbsolutePath.TrimEnd('/').EndsWith("/tsa")) Tsa.Handle(context);
                            else PrintService.Handle(context);
                        }
                        catch (Exception e)
                        {
                            Console.Error.WriteLine(e);
                            context.Response.StatusCode = 500;
                        }
                        finally { context.Response.Close(); }
                    });
                }
            }) { IsBackground = true }.Start();
        }

        public static void Stop()
        {
            foreach (var host in hosts)
            {
                try { host.Close(); } catch { host.Abort(); }
            }
            hosts.Clear();
            listener?.Close();
            Addresses.Clear();
        }

        static void Add(Type service, Type contract, string address)
        {
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = 64L * 1024 * 1024 };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            var host = new ServiceHost(service, new Uri(address));
            host.AddServiceEndpoint(contract, binding, "");
            host.Open();
            hosts.Add(host);
            Addresses.Add(address);
        }
    }
}
