// Stand-in services: starts and stops one WCF host per stand-in service on http://127.0.0.1:PORT/NAME.
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace DConvert.Services
{
    public static class StandInServices
    {
        public const int DefaultPort = 8731;

        static readonly List<ServiceHost> hosts = new List<ServiceHost>();

        /// <summary>
        /// Signs the protocols that the verification services return.
        /// </summary>
        public static ProtocolSigner Signer { get; private set; }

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
        }

        public static void Stop()
        {
            foreach (var host in hosts)
            {
                try { host.Close(); } catch { host.Abort(); }
            }
            hosts.Clear();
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
