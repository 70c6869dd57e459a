/*
 * Reports a server certificate as valid only when the SSL policy check found no problem with it.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace BrivaVio {
	public class AcceptAllCertificatePolicy {
		public AcceptAllCertificatePolicy() {
		}

		public bool CheckValidationResult(object srvPoint,
			 X509Certificate certificate, X509Chain chain,
			 System.Net.Security.SslPolicyErrors certificateProblem) {
			return certificateProblem == SslPolicyErrors.None;
		}
	}
}
