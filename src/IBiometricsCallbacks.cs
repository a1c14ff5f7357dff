/*
 * Receives the localized outcome of a scan started by StartAuthentication.
 */
namespace LANLAVIO.Biometrics
{
	public interface IBiometricsCallbacks
	{
		void AuthenticationSuccessful();

		/// <summary>
		/// Also used for timeouts and cancellations, not just unrecognized scans.
		/// </summary>
		void AuthenticationFailed(string reason);

		void AuthenticationError(string errorMsg);

		void AuthenticationHelp(string helpMsg);
	}
}
