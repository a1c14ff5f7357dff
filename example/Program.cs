// Plays the app and the finger on the stand-in device:
// dotnet run --project example -- [recognised|unrecognised]
using System;
using System.Threading;
using AndroidX.Core.Hardware.Fingerprint;
using LANLAVIO.Biometrics;

// CheckAuthenticationEligibility returns the biometric's name when the device qualifies, or null
// with a reason; the debug message always lists the three raw checks.
var biometrics = new BiometricsImplementation();
string name = biometrics.CheckAuthenticationEligibility(out string reason, out string debugMessage);
Console.WriteLine($"Biometric: {name}; reason: {reason}; {debugMessage}");

var callbacks = new PrintingCallbacks();
// With 3000 ms, a one-shot timer is armed once the scan starts, so a run given no touch argument
// ends after three seconds.
biometrics.SetTimeout(3000);
// This returns false when the device is ineligible, and then no scan or timer is started.
if (!biometrics.StartAuthentication(callbacks, "Sign in to the example"))
{
	Console.WriteLine("Authentication could not start.");
	return 1;
}

// With no argument, or any other argument, no touch is played, and only the timeout produces an
// outcome.
if (args.Length > 0 && args[0] == "recognised")
	FingerprintManagerCompat.TouchRecognised();
else if (args.Length > 0 && args[0] == "unrecognised")
	FingerprintManagerCompat.TouchUnrecognised();

// This blocks until the first callback of any kind arrives. The exit code is 0 whatever that
// outcome was.
callbacks.Outcome.Wait();
return 0;

/// <summary>
/// Prints each outcome; every outcome ends the scan.
/// </summary>
class PrintingCallbacks : IBiometricsCallbacks
{
	public readonly ManualResetEventSlim Outcome = new ManualResetEventSlim();

	public void AuthenticationSuccessful() => Print("AuthenticationSuccessful");

	public void AuthenticationFailed(string reason) => Print("AuthenticationFailed: " + reason);

	public void AuthenticationError(string errorMsg) => Print("AuthenticationError: " + errorMsg);

	public void AuthenticationHelp(string helpMsg) => Print("AuthenticationHelp: " + helpMsg);

	private void Print(string line)
	{
		Console.WriteLine(line);
		// The event is set on every callback, including help, so the wait above returns after the
		// first report.
		Outcome.Set();
	}
}
