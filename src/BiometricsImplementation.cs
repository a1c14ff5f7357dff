using Android.App;
using Android.Security.Keystore;
using AndroidX.Core.Hardware.Fingerprint;
using AndroidX.Core.OS;
using Javax.Crypto;
using System.Threading;

using Log = Android.Util.Log;

namespace LANLAVIO.Biometrics
{
	////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Fingerprint authentication through the Android fingerprint manager.
	/// </summary>
	public class BiometricsImplementation : IBiometrics
	////////////////////////////////////////////////////////////////////////////////////////////////
	{
		#region Constants

		/// <summary>
		/// Logging tag
		/// </summary>
		private static readonly string TAG = "BIO:BiometricsImplementation";

		/// <summary>
		/// The alias of the key that the scan authenticates.
		/// </summary>
		private static readonly string KEY_NAME = "LANLAVIO.Biometrics.Key";

		#endregion Constants

		#region Fields

		/// <summary>
		/// The context the system services are taken from.
		/// </summary>
		private readonly Android.Content.Context _context;

		/// <summary>
		/// Milliseconds from the start of a scan to its end; zero for no timeout.
		/// </summary>
		private int _timeout;

		/// <summary>
		/// The signal of the listening scan, or null when no scan is listening.
		/// </summary>
		private CancellationSignal _signal;

		/// <summary>
		/// Ends the listening scan on timeout.
		/// </summary>
		private Timer _timer;

		#endregion Fields

		#region Construction

		/// <summary>
		/// Create an implementation working on the application's context.
		/// </summary>
		public BiometricsImplementation()
		{
			_context = Application.Context;
		}

		#endregion Construction

		#region Properties

		/// <summary>
		/// The callbacks of the running scan.
		/// </summary>
		internal IBiometricsCallbacks Callbacks { get; private set; }

		/// <summary>
		/// True when the scan was ended by the timeout.
		/// </summary>
		internal bool Timeout { get; private set; }

		/// <summary>
		/// True when the scan was ended by <see cref="CancelAuthentication"/>.
		/// </summary>
		internal bool UserCancelledScan { get; private set; }

		#endregion Properties

		#region IBiometrics Members

		/// <inheritdoc />
		public string CheckAuthenticationEligibility(out string ineligibilityReason,
				out string debugMessage)
		{
			var manager = FingerprintManagerCompat.From(_context);
			var keyguard = (KeyguardManager)_context.GetSystemService(
					Android.Content.Context.KeyguardService);

			bool scanner = manager.IsHardwareDetected;
			bool secure = keyguard.IsKeyguardSecure;
			bool enrolled = manager.HasEnrolledFingerprints;

			debugMessage = string.Format(
					"IsHardwareDetected: {0}, IsKeyguardSecure: {1}, HasEnrolledFingerprints: {2}",
					scanner, secure, enrolled);

			if (!scanner)
				ineligibilityReason = AppResources.EligibilityNoScanner;
			else if (!secure)
				ineligibilityReason = AppResources.EligibilityNoSecurity;
			else if (!enrolled)
				ineligibilityReason = AppResources.EligibilityNoFingerprints;
			else
				ineligibilityReason = null;

			return ineligibilityReason == null ? AppResources.Fingerprint : null;
		}

		/// <inheritdoc />
		public void SetTimeout(int timeout)
		{
			_timeout = timeout;
		}

		/// <inheritdoc />
		public bool StartAuthentication(IBiometricsCallbacks callbacks, string reason = null)
		{
			Log.Debug(TAG, string.Format("{0}: {1}", nameof(StartAuthentication), reason));

			if (CheckAuthenticationEligibility(out string ineligibilityReason, out string debugMessage) == null)
			{
				Log.Debug(TAG, string.Format("Not eligible: {0} {1}", ineligibilityReason, debugMessage));
				return false;
			}

			Callbacks = callbacks;
			Timeout = false;
			UserCancelledScan = false;

			var keyGenerator = KeyGenerator.GetInstance(KeyProperties.KeyAlgorithmAes, "AndroidKeyStore");
			keyGenerator.Init(new KeyGenParameterSpec.Builder(KEY_NAME,
					KeyStorePurpose.Encrypt | KeyStorePurpose.Decrypt)
				.SetBlockModes(KeyProperties.BlockModeCbc)
				.SetEncryptionPaddings(KeyProperties.EncryptionPaddingPkcs7)
				.SetUserAuthenticationRequired(true)
				.Build());

			var cipher = Cipher.GetInstance("AES/CBC/PKCS7Padding");
			cipher.Init(CipherMode.EncryptMode, keyGenerator.GenerateKey());

			var signal = new CancellationSignal();
			_signal = signal;
			FingerprintManagerCompat.From(_context).Authenticate(
					new FingerprintManagerCompat.CryptoObject(cipher), 0, signal,
					new SimpleAuthCallbacks(this), null);

			if (_timeout > 0)
				_timer = new Timer(_ => OnTimeout(signal), null, _timeout, System.Threading.Timeout.Infinite);

			return true;
		}

		/// <inheritdoc />
		public void CancelAuthentication()
		{
			var signal = _signal;
			if (signal == null)
				return;

			UserCancelledScan = true;
			signal.Cancel();
		}

		/// <inheritdoc />
		public bool IsCancelled()
		{
			return UserCancelledScan;
		}

		#endregion IBiometrics Members

		#region Scan Control

		/// <summary>
		/// Stop the listening scan, so that only the first outcome of a scan is reported.
		/// </summary>
		/// <returns>Returns true if a scan was listening and is now stopped, otherwise false.</returns>
		internal bool StopListeningForFingerprints()
		{
			var signal = Interlocked.Exchange(ref _signal, null);
			if (signal == null)
				return false;

			_timer?.Dispose();
			signal.Cancel();
			return true;
		}

		/// <summary>
		/// End the scan of the given signal when it is still listening at its timeout.
		/// </summary>
		private void OnTimeout(CancellationSignal signal)
		{
			if (_signal != signal)
				return;

			Timeout = true;
			signal.Cancel();
		}

		#endregion Scan Control
	}
}
