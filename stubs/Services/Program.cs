// Stand-in services program: hosts the stand-ins of the project's web services on 127.0.0.1.
using System;
using System.Linq;
using System.Threading;

namespace DConvert.Services
{
    public static class Program
    {
        /// <summary>
        /// Usage: DConvert.Services.exe [port] [NAME=VALUE…]; the default port is 8731, and each NAME=VALUE takes the
        /// place of the appSettings entry NAME. Runs until Ctrl+C.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = args.Length > 0 && !args[0].Contains("=") ? int.Parse(args[0]) : StandInServices.DefaultPort;
            foreach (string setting in args.Where(a => a.Contains("=")))
                StandInServices.Settings[setting.Substring(0, setting.IndexOf('='))] = setting.Substring(setting.IndexOf('=') + 1);
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };

            StandInServices.Start(port);
            foreach (var address in StandInServices.Addresses)
                Console.WriteLine("listening on " + address);
            Console.WriteLine("protocols are signed by " + StandInServices.Signer.Certificate.Subject + ", certificate in " + StandInServices.Signer.CertificateFile);
            stop.WaitOne();
            StandInServices.Stop();
            return 0;
        }
    }
}
