// Stand-in for the Java bindings the library calls: char sequences and an AES cipher done by System.Security.Cryptography.
using System.Security.Cryptography;

namespace Java.Lang
{
	public interface ICharSequence
	{
	}

	public class String : ICharSequence
	{
		private readonly string _text;

		public String(string text) => _text = text;

		public override string ToString() => _text;
	}
}

namespace Javax.Crypto
{
	public class BadPaddingException : System.Exception
	{
	}

	public class IllegalBlockSizeException : System.Exception
	{
	}

	public enum CipherMode
	{
		EncryptMode = 1
	}

	public interface ISecretKey
	{
	}

	public class KeyGenerator
	{
		private sealed class SecretKey : ISecretKey
		{
			public readonly byte[] Bytes = RandomNumberGenerator.GetBytes(32);
		}

		public static KeyGenerator GetInstance(string algorithm, string provider) => new KeyGenerator();

		/// <summary>
		/// The spec is ignored, and GenerateKey always gives 32 random bytes. On Android, the spec
		/// defines the key that is generated.
		/// </summary>
		public void Init(Android.Security.Keystore.KeyGenParameterSpec spec)
		{
		}

		public ISecretKey GenerateKey() => new SecretKey();

		internal static byte[] BytesOf(ISecretKey key) => ((SecretKey)key).Bytes;
	}

	public class Cipher
	{
		private byte[] _key;

		private readonly byte[] _iv = RandomNumberGenerator.GetBytes(16);

		public static Cipher GetInstance(string transformation) => new Cipher();

		public void Init(CipherMode mode, ISecretKey key) => _key = KeyGenerator.BytesOf(key);

		/// <summary>
		/// This always encrypts, whatever mode Init was given.
		/// </summary>
		public byte[] DoFinal(byte[] input)
		{
			using var aes = Aes.Create();
			aes.Key = _key;
			return aes.EncryptCbc(input, _iv, PaddingMode.PKCS7);
		}
	}
}
