using Android.OS;
using AndroidX.Core.Hardware.Fingerprint;
using Javax.Crypto;
using Java.Lang;
using System;

using Log = Android.Util.Log;

namespace LANLAVIO.Biometrics
{
	/// <summary>
	/// Authentication result handling.
	/// </summary>
	internal class SimpleAuthCallbacks : FingerprintManagerCompat.AuthenticationCallback
	{
		#region Constants

		/// <summary>
		/// Logging tag
		/// </summary>
		private static readonly string TAG = "BIO:SimpleAuthCallbacks";

		/// <summary>
		/// The bytes to be encrypted using the authenticated cipher.
		/// </summary>
		private static readonly byte[] SECRET_BYTES = new byte[]
		{
			0x02, 0x00, 0x02, 0x01, 0x01, 0x00,
			0x01, 0x02, 0x01, 0x06, 0x02, 0x00
		};

		/// <summary>
		/// Error and help codes reported by the fingerprint manager.
		/// </summary>
		private static class FingerprintState
		{
			/// <summary>
			/// Error codes compared against errMsgId in OnAuthenticationError; any other code falls
			/// through to the default error message.
			/// </summary>
			public const int ErrorHwUnavailable = 1;
			public const int ErrorTimeout = 3;
			public const int ErrorLockout = 7;

			/// <summary>
			/// Help codes compared against helpMsgId in OnAuthenticationHelp. They reuse numbers
			/// from the error codes above, so each set is only matched in its own callback.
			/// </summary>
			public const int AcquiredPartial = 1;
			public const int AcquiredInsufficient = 2;
			public const int AcquiredImagerDirty = 3;
			public const int AcquiredTooSlow = 4;
			public const int AcquiredTooFast = 5;
		}

		#endregion Constants

		#region Fields

		/// <summary>
		/// The implementation performing the scans.
		/// </summary>
		private readonly BiometricsImplementation _implementation;

		#endregion Fields

		#region Construction

		/// <summary>
		/// Create a callback wrapper
		/// </summary>
		/// <param name="impl">The implementation to report progress to.</param>
		public SimpleAuthCallbacks(BiometricsImplementation impl)
		{
			_implementation = impl;
		}

		#endregion Construction

		#region AuthenticationCallback Members

		/// <inheritdoc />
		public override void OnAuthenticationSucceeded(
				FingerprintManagerCompat.AuthenticationResult result)
		{
			Log.Debug(TAG, "OnAuthenticationSucceeded");

			// We always stop listening so we do not listen for the second success
			if (!_implementation.StopListeningForFingerprints())
				return;

			// If the crypto object is not null, we need to perform a doFinal(byte[]) call using the available
			// Cipher. Only under these circumstances is it secure.
			if (result.CryptoObject.Cipher != null)
			{
				try
				{
					// Success is reported only when DoFinal completes; the encrypted bytes are
					// just logged and then discarded.
					var enc = result.CryptoObject.Cipher.DoFinal( SECRET_BYTES );

					Log.Debug( TAG, "Fingerprint authentication succeeded, " +
						"doFinal results: {0}", Convert.ToBase64String( enc ) );

					ReportSuccess();
				}
				catch (BadPaddingException ex)
				{
					// A cipher that cannot finish is reported as a generic failure, never as
					// success.
					Log.Error( TAG, "Failed to encrypt the data with the " +
						"generated key." + ex );

					ReportFailure( AppResources.ErrorDefaultMessage );
				}
				catch (IllegalBlockSizeException ex)
				{
					Log.Error( TAG, "Failed to encrypt the data with the " +
						"generated key." + ex );

					ReportFailure( AppResources.ErrorDefaultMessage );
				}
			}
			else
			{
				// The authentication succeeded but we do not have a cryptographic object thus the security is not good
				// enough and we should not allow the user to access the key.
				Log.Debug( TAG, "Fingerprint authentication succeeded." );

				ReportSuccess();
			}
		}

		/// <inheritdoc />
		public override void OnAuthenticationError(
			int errMsgId, ICharSequence errString)
		{
			Log.Debug(TAG, string.Format(
					"{0} - {1}", nameof(OnAuthenticationError), errString));

			// A false return from stopping ends the callback, so no result reaches the caller.
			if (!_implementation.StopListeningForFingerprints())
				return;

			// For code 7 this builds "OnAuthenticationError: 7:`text`." and a suffix is appended
			// below.
			string report = string.Format( "{0}: {1}:`{2}`.",
				nameof( OnAuthenticationError ), errMsgId, errString );

			// The implementation's own timeout and cancel flags are checked before the platform
			// code, so a scan this app ended is reported as timed out or cancelled rather than as
			// an error.
			if (_implementation.Timeout)
			{
				report += " Operation timed out.";
				Log.Debug( TAG, report );
				ReportFailure( AppResources.OperationTimedOut );
			}
			else if (_implementation.UserCancelledScan || errMsgId == 5)
			{
				report += " Operation cancelled.";
				Log.Debug( TAG, report );
				ReportFailure( AppResources.FingerprintScanCancelled );
			}
			else
			{
				report += " Reporting the error.";
				Log.Debug( TAG, report );

				string msg;
				switch (errMsgId)
				{
					case FingerprintState.ErrorTimeout:
						msg = AppResources.ErrorTimeout;
						break;

					case FingerprintState.ErrorHwUnavailable:
						msg = AppResources.ErrorHardwareUnavailable;
						break;

					case FingerprintState.ErrorLockout:
						msg = AppResources.ErrorLockedOut;
						break;

					default:
						msg = AppResources.ErrorDefaultMessage;
						break;
				}

				// Errors go to AuthenticationError, kept apart from AuthenticationFailed; if
				// Callbacks is null the message is dropped.
				_implementation.Callbacks?.AuthenticationError( msg );
			}
		}

		/// <inheritdoc />
		public override void OnAuthenticationFailed()
		{
			Log.Debug(TAG, nameof(OnAuthenticationFailed));

			// Technically, the service is not required to stop on an unrecognized scan because I don't
			// believe there is a timeout period for the scanner. At the moment, I do not see an API
			// method to check if a scan is active. And, even if there was, we report the dialog as
			// closed until such time this callback is actually called, so platform compliance requires
			// we do not continue to scan.
			if (!_implementation.StopListeningForFingerprints())
				return;

			// An unrecognized finger counts as a failure, not an error, so it goes through
			// AuthenticationFailed.
			ReportFailure( AppResources.ScanNotRecognized );
		}

		/// <inheritdoc />
		public override void OnAuthenticationHelp(
			int helpMsgId, ICharSequence helpString)
		{
			Log.Debug(TAG, string.Format( "{0}: {1}:`{2}`",
				nameof(OnAuthenticationHelp), helpMsgId, helpString) );

			// A hint also stops scanning, so the caller receives at most one hint per started
			// scan.
			if (!_implementation.StopListeningForFingerprints())
				return;

			string help;
			switch (helpMsgId)
			{
				case FingerprintState.AcquiredImagerDirty:
					help = AppResources.HelpSensorDirty;
					break;
				case FingerprintState.AcquiredInsufficient:
					help = AppResources.HelpScanInsufficient;
					break;
				case FingerprintState.AcquiredPartial:
					help = AppResources.HelpScanPartial;
					break;
				case FingerprintState.AcquiredTooFast:
					help = AppResources.HelpScanTooFast;
					break;
				case FingerprintState.AcquiredTooSlow:
					help = AppResources.HelpScanTooSlow;
					break;
				default:
					help = AppResources.HelpDefaultMessage;
					break;
			}

			_implementation.Callbacks.AuthenticationHelp( help );
		}

		#endregion AuthenticationCallback Members

		#region Utility Methods

		/// <summary>
		/// Report the scan was successful
		/// </summary>
		private void ReportSuccess()
		{
			Log.Debug(TAG, nameof(ReportSuccess));

			// Nothing is reported when Callbacks is null.
			_implementation.Callbacks?.AuthenticationSuccessful();
		}

		/// <summary>
		/// Report the scan was unsuccessful
		/// </summary>
		/// <param name="message">The message to report</param>
		private void ReportFailure(string message)
		{
			Log.Debug(TAG, nameof(ReportFailure));

			_implementation.Callbacks?.AuthenticationFailed(message);
		}

		#endregion Utility Methods
	}
}
