using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The shared cipher of the protected counters: AES-128-CBC with PKCS7 padding over UTF-8 text,
/// written as Base64. Init takes a 16-character key and a 16-character iv.
/// </summary>
public class AESCipher
{
	private static AESCipher _instance;

	public static AESCipher Instance
	{
		get
		{
			if( _instance == null )
			{
				_instance = new AESCipher();
			}
			return _instance;
		}
	}

	private byte[] m_key;
	private byte[] m_iv;

	public void Init( string key, string iv )
	{
		m_key = Encoding.UTF8.GetBytes( key );
		m_iv = Encoding.UTF8.GetBytes( iv );
	}

	public string Encrypt( string plainText )
	{
		using( Aes aes = Create() )
		{
			byte[] data = Encoding.UTF8.GetBytes( plainText );
			return Convert.ToBase64String( aes.CreateEncryptor().TransformFinalBlock( data, 0, data.Length ) );
		}
	}

	public string Decrypt( string cipherText )
	{
		using( Aes aes = Create() )
		{
			byte[] data = Convert.FromBase64String( cipherText );
			return Encoding.UTF8.GetString( aes.CreateDecryptor().TransformFinalBlock( data, 0, data.Length ) );
		}
	}

	private Aes Create()
	{
		Aes aes = Aes.Create();
		aes.KeySize = 128;
		aes.Mode = CipherMode.CBC;
		aes.Padding = PaddingMode.PKCS7;
		aes.Key = m_key;
		aes.IV = m_iv;
		return aes;
	}
}
