/*
 * Wraps a pair of integer codes reported for an IRC alert as typed enums. Only code in this
 * assembly can construct it, and both properties are set once by the constructor and are read-only
 * to callers afterwards.
 */
using System.Xml.Serialization;

namespace SelroLix
{
	public class AlertIRC
	{
		#region Types/Constants

		#region IRC Alert encodings
		public enum AlertState : int
		{
			IRC_ALERT_NONE = 0,
			IRC_ALERT_CERT_RENEW_REQ_SEND_ATTEMPTS_EXCEEDED = 1,
			IRC_ALERT_CERT_RECEIVE_ATTEMPTS_EXCEEDED = 2
		}
		#endregion

		#region IRC Error encodings
		public enum ErrorState : int
		{
			/// <summary>
			/// Zero means success; every other value names a failure category.
			/// </summary>
			IRC_ERROR_SUCCESS = 0,
			IRC_ERROR_INVALID_PARAMETER = 1,
			IRC_ERROR_INVALID_HANDLE = 2,
			IRC_ERROR_OUT_OF_MEMORY = 3,
			IRC_ERROR_INITIALIZE = 4,
			IRC_ERROR_INVALID_PKEY = 5,
			IRC_ERROR_INVALID_PASSWORD = 6,
			IRC_ERROR_INVALID_SIGNATURE = 7,
			IRC_ERROR_FILE_IO = 8,
			IRC_ERROR_KEY = 9,
			IRC_ERROR_HTTP = 10,
			IRC_ERROR_XML = 11,
			IRC_ERROR_ASN1 = 12,
			IRC_ERROR_BASE64 = 13,
			IRC_ERROR_PKCS10 = 14,
			IRC_ERROR_PKCS12 = 15,
			IRC_ERROR_NO_PKCS12 = 16,
			IRC_ERROR_NO_CERT = 17,
			IRC_ERROR_SERVER_RESPONSE = 18,
			IRC_ERROR_ALG_NOT_SUPPORTED = 19
		}
		#endregion

		#endregion

		#region Public

		public AlertState Alert { get; private set; }
		public ErrorState Error { get; private set; }

		#endregion

		#region Internal

		internal AlertIRC(int alertCode, int errorCode)
		{
			// The casts are unchecked, so an alert code of 3 yields an AlertState with no named
			// member rather than an error.
			Alert = (AlertState)alertCode;
			Error = (ErrorState)errorCode;
		}

		#endregion
	}
}
