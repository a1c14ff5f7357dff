// Stand-in for AndroidX.Core's fingerprint bindings and the device's sensor, with the user's finger played by the caller.
using System;
using System.Threading;
using Android.OS;
using AndroidX.Core.OS;
using Javax.Crypto;

namespace AndroidX.Core.OS
{
	public class CancellationSignal
	{
		internal Action OnCancel;

		public bool IsCanceled { get; private set; }

		public void Cancel()
		{
			if (IsCanceled)
				return;
			IsCanceled = true;
			OnCancel?.Invoke();
		}
	}
}

namespace AndroidX.Core.Hardware.Fingerprint
{
	public class FingerprintManagerCompat
	{
		/// <summary>The device's state: whether a scanner is present and fingerprints are enrolled.</summary>
		public static bool HardwareDetected = true, FingerprintsEnrolled = true;

		private static AuthenticationCallback _listening;

		private static CryptoObject _crypto;

		public static FingerprintManagerCompat From(Android.Content.Context context) => new FingerprintManagerCompat();

		public bool IsHardwareDetected => HardwareDetected;

		public bool HasEnrolledFingerprints => FingerprintsEnrolled;

		public void Authenticate(CryptoObject crypto, int flags, CancellationSignal cancel,
				AuthenticationCallback callback, Handler handler)
		{
			_crypto = crypto;
			_listening = callback;
			cancel.OnCancel = () =>
			{
				if (Interlocked.CompareExchange(ref _listening, null, callback) == callback)
					callback.OnAuthenticationError(5, new Java.Lang.String("Fingerprint operation canceled."));
			};
		}

		/// <summary>A finger the sensor recognises ends the listening scan with success.</summary>
		public static void TouchRecognised() => End()?.OnAuthenticationSucceeded(new AuthenticationResult(_crypto));

		/// <summary>A finger the sensor does not recognise; the scan goes on listening.</summary>
		public static void TouchUnrecognised() => _listening?.OnAuthenticationFailed();

		/// <summary>A hint to the user; the scan goes on listening.</summary>
		public static void Hint(int code, string text) => _listening?.OnAuthenticationHelp(code, new Java.Lang.String(text));

		/// <summary>An error ends the listening scan.</summary>
		public static void SensorError(int code, string text) => End()?.OnAuthenticationError(code, new Java.Lang.String(text));

		private static AuthenticationCallback End() => Interlocked.Exchange(ref _listening, null);

		public class CryptoObject
		{
			public CryptoObject(Cipher cipher) => Cipher = cipher;

			public Cipher Cipher { get; }
		}

		public class AuthenticationResult
		{
			public AuthenticationResult(CryptoObject crypto) => CryptoObject = crypto;

			public CryptoObject CryptoObject { get; }
		}

		public abstract class AuthenticationCallback
		{
			public virtual void OnAuthenticationError(int errMsgId, Java.Lang.ICharSequence errString)
			{
			}

			public virtual void OnAuthenticationFailed()
			{
			}

			public virtual void OnAuthenticationHelp(int helpMsgId, Java.Lang.ICharSequence helpString)
			{
			}

			public virtual void OnAuthenticationSucceeded(AuthenticationResult result)
			{
			}
		}
	}
}
