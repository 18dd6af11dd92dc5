/*
 * Holds the settable server, proxy and credential values for a connection, none of them validated
 * here.
 */
using SelroLix.Utilities;
using System.Security.Cryptography.X509Certificates;

namespace SelroLix
{
	public class ConnectionParameters
	{
		#region Public Properties

		public string ServerURI { get; set; }

		public int? ServerPort { get; set; }

		public string ProxyHost { get; set; }

		public int? ProxyPort { get; set; }

		public string ProxyCredentials_Username { get; set; }

		public string ProxyCredentials_Password { get; set; }

		public AuthenticationMethod AuthenticationMethod { get; set; }

		public X509Certificate2 ClientCertificate { get; set; }

		public string UserName { get; set; }

		public string Password { get; set; }

		public string ClientID { get; set; }

		#endregion

		public ConnectionParameters()
		{
			// Authentication defaults to none, while the nullable ports stay null and all string
			// and certificate properties start null until assigned.
			AuthenticationMethod = AuthenticationMethod.None;
		}
	}
}
