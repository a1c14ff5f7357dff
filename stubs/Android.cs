// Stand-in for the Android platform bindings the library calls: logcat, the lock screen, the key store.
using System;

namespace Android.Util
{
	public static class Log
	{
		/// <summary>
		/// This writes to standard error; Android's Log.Debug writes to logcat.
		/// </summary>
		public static void Debug(string tag, string msg) => Console.Error.WriteLine($"D/{tag}: {msg}");

		public static void Debug(string tag, string format, params object[] args) => Debug(tag, string.Format(format, args));

		public static void Error(string tag, string msg) => Console.Error.WriteLine($"E/{tag}: {msg}");
	}
}

namespace Android.OS
{
	public class Handler
	{
	}
}

namespace Android.Content
{
	public class Context
	{
		public const string KeyguardService = "keyguard";

		public object GetSystemService(string name) => name == KeyguardService ? new Android.App.KeyguardManager() : null;
	}
}

namespace Android.App
{
	public static class Application
	{
		public static Android.Content.Context Context { get; } = new Android.Content.Context();
	}

	public class KeyguardManager
	{
		/// <summary>The device's state: whether the lock screen is secured.</summary>
		public static bool LockScreenSecure = true;

		public bool IsKeyguardSecure => LockScreenSecure;
	}
}

namespace Android.Security.Keystore
{
	[Flags]
	public enum KeyStorePurpose
	{
		Encrypt = 1,
		Decrypt = 2
	}

	public static class KeyProperties
	{
		public const string KeyAlgorithmAes = "AES";
		public const string BlockModeCbc = "CBC";
		public const string EncryptionPaddingPkcs7 = "PKCS7Padding";
	}

	public class KeyGenParameterSpec
	{
		public class Builder
		{
			/// <summary>
			/// This builder ignores the alias, the purposes and every setter, and builds an empty
			/// spec. On Android these values define the key that the key store creates.
			/// </summary>
			public Builder(string keystoreAlias, KeyStorePurpose purposes)
			{
			}

			public Builder SetBlockModes(params string[] blockModes) => this;

			public Builder SetEncryptionPaddings(params string[] paddings) => this;

			public Builder SetUserAuthenticationRequired(bool required) => this;

			public KeyGenParameterSpec Build() => new KeyGenParameterSpec();
		}
	}
}
