using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using AndroidX.Core.Hardware.Fingerprint;
using LANLAVIO.Biometrics;
using Xunit;

namespace LANLAVIO.Biometrics.Tests
{
	/// <summary>
	/// The jobs of the library, run as an app runs them, against the stand-in device.
	/// </summary>
	public class BiometricsTests
	{
		/// <summary>
		/// Records each call it gets as "Name" or "Name: message".
		/// </summary>
		private class Recorder : IBiometricsCallbacks
		{
			/// <summary>
			/// Access is locked because the timeout report arrives on a timer thread.
			/// </summary>
			public readonly List<string> Calls = new List<string>();

			/// <summary>
			/// This lets a test wait for a report that comes from another thread.
			/// </summary>
			public readonly ManualResetEventSlim Reported = new ManualResetEventSlim();

			public void AuthenticationSuccessful() => Record("Successful");

			public void AuthenticationFailed(string reason) => Record("Failed: " + reason);

			public void AuthenticationError(string errorMsg) => Record("Error: " + errorMsg);

			public void AuthenticationHelp(string helpMsg) => Record("Help: " + helpMsg);

			private void Record(string call)
			{
				lock (Calls)
					Calls.Add(call);
				Reported.Set();
			}
		}

		private readonly BiometricsImplementation _biometrics = new BiometricsImplementation();

		private readonly Recorder _recorder = new Recorder();

		public BiometricsTests()
		{
			FingerprintManagerCompat.HardwareDetected = true;
			FingerprintManagerCompat.FingerprintsEnrolled = true;
			KeyguardManager.LockScreenSecure = true;
		}

		/// <summary>
		/// Each failing row turns off one piece. The name "Fingerprint" comes back only when all
		/// three checks pass, and then the reason is null.
		/// </summary>
		[Theory]
		[InlineData(true, true, true, "Fingerprint", null)]
		[InlineData(false, true, true, null, "This device has no fingerprint scanner.")]
		[InlineData(true, false, true, null, "The lock screen of this device is not secured.")]
		[InlineData(true, true, false, null, "No fingerprints are enrolled on this device.")]
		public void EligibilityNamesTheBiometricOrTheMissingPiece(bool scanner, bool secure,
				bool enrolled, string name, string reason)
		{
			FingerprintManagerCompat.HardwareDetected = scanner;
			KeyguardManager.LockScreenSecure = secure;
			FingerprintManagerCompat.FingerprintsEnrolled = enrolled;

			Assert.Equal(name, _biometrics.CheckAuthenticationEligibility(out string ineligibility, out _));
			Assert.Equal(reason, ineligibility);
		}

		[Fact]
		public void RecognisedTouchReportsSuccessOnce()
		{
			Assert.True(_biometrics.StartAuthentication(_recorder, "test"));
			FingerprintManagerCompat.TouchRecognised();
			// The first touch takes the stub's listening callback and leaves it null, so the
			// second touch reaches nobody. The cancel that follows also reports nothing, because
			// the stub's cancel handler only fires while that callback is still listening.
			FingerprintManagerCompat.TouchRecognised();
			_biometrics.CancelAuthentication();

			Assert.Equal(new[] { "Successful" }, _recorder.Calls);
		}

		[Fact]
		public void IneligibleDeviceStartsNothing()
		{
			FingerprintManagerCompat.FingerprintsEnrolled = false;

			Assert.False(_biometrics.StartAuthentication(_recorder));
			// No scan was started for this recorder, so the touch cannot reach it.
			FingerprintManagerCompat.TouchRecognised();

			Assert.Empty(_recorder.Calls);
		}

		[Fact]
		public void UnrecognisedTouchReportsFailure()
		{
			_biometrics.StartAuthentication(_recorder);
			FingerprintManagerCompat.TouchUnrecognised();

			// An unrecognised touch leaves the stub's scan listening, and it is reported as a
			// failure with fixed text.
			Assert.Equal(new[] { "Failed: Fingerprint not recognized." }, _recorder.Calls);
		}

		[Theory]
		[InlineData(1, "Only part of the finger was read. Cover the whole sensor.")]
		[InlineData(2, "The scan was not clear enough. Try again.")]
		[InlineData(3, "The sensor is dirty. Clean it and try again.")]
		[InlineData(4, "The finger moved too slowly. Try again.")]
		[InlineData(5, "The finger moved too fast. Hold it still.")]
		[InlineData(99, "Try the scan again.")]
		public void HintReportsItsHelpText(int code, string text)
		{
			_biometrics.StartAuthentication(_recorder);
			// The platform's text is never expected. The help text depends only on the code, and
			// the unknown code 99 falls back to a generic hint.
			FingerprintManagerCompat.Hint(code, "platform hint");

			Assert.Equal(new[] { "Help: " + text }, _recorder.Calls);
		}

		[Theory]
		[InlineData(1, "The fingerprint scanner is unavailable.")]
		[InlineData(3, "The fingerprint sensor timed out.")]
		[InlineData(7, "Too many attempts. Fingerprint scanning is locked; try again later.")]
		[InlineData(99, "The fingerprint scan could not be completed.")]
		public void SensorErrorReportsItsErrorText(int code, string text)
		{
			_biometrics.StartAuthentication(_recorder);
			// As with hints, only the code selects the error text, and 99 gets the generic
			// message.
			FingerprintManagerCompat.SensorError(code, "platform error");

			Assert.Equal(new[] { "Error: " + text }, _recorder.Calls);
		}

		[Fact]
		public void CancelReportsCancelledFailure()
		{
			_biometrics.StartAuthentication(_recorder);
			// CancelAuthentication sets UserCancelledScan before it cancels the signal. The stub's
			// cancel then raises error 5 on this thread, and the expected report is a cancelled
			// failure, not an error.
			_biometrics.CancelAuthentication();

			Assert.Equal(new[] { "Failed: The fingerprint scan was cancelled." }, _recorder.Calls);
			Assert.True(_biometrics.IsCancelled());
		}

		[Fact]
		public void TimeoutReportsTimedOutFailure()
		{
			// The 50 ms timer fires on a thread-pool thread. OnTimeout sets Timeout and then
			// cancels the signal, so the report arrives on that thread, and the test waits up to
			// ten seconds for it.
			_biometrics.SetTimeout(50);
			_biometrics.StartAuthentication(_recorder);

			Assert.True(_recorder.Reported.Wait(TimeSpan.FromSeconds(10)));
			Assert.Equal(new[] { "Failed: The fingerprint scan timed out." }, _recorder.Calls);
		}
	}
}
