namespace LANLAVIO.Biometrics
{
	////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Facilitates interactions with the project specific implementation of biometric scanning.
	/// </summary>
	public interface IBiometrics
	////////////////////////////////////////////////////////////////////////////////////////////////
	{
		///////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Assess the feasibility of using fingerprint authentication.
		/// </summary>
		/// <param name="ineligibilityReason">On return, this will either be
		/// null or indicate why authentication cannot be completed.</param>
		/// <param name="debugMessage">On return, useful debugging details.</param>
		string CheckAuthenticationEligibility(out string ineligibilityReason,
				out string debugMessage);

		///////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Set the timeout for the scan operation.
		/// </summary>
		/// <param name="timeout">The number of milliseconds before the operation is
		/// to timeout.  Set to zero for no timeout.</param>
		void SetTimeout(int timeout);

		///////////////////////////////////////////////////////////////////////////
		/// <summary>Begin the authentication process.</summary>
		/// <param name="callbacks">Handles the authentication callbacks.</param>
		/// <param name="reason">The reason for the user logging in.</param>
		/// <returns>Returns true if the authentication process was successfully
		/// started and the results will be forthcoming in the provided callbacks,
		/// otherwise returns false if the authentication operation was unable to
		/// begin.</returns>
		bool StartAuthentication(IBiometricsCallbacks callbacks, string reason = null);

		///////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Cancel the scanning operation.
		/// </summary>
		void CancelAuthentication();

		///////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// This method determines whether or not the operation is cancelled.
		/// </summary>
		/// <returns>Returns true if the operation is cancelled.</returns>
		bool IsCancelled();
	}
}
