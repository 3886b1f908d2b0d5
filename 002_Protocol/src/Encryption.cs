/*
 * Symmetric encryption helpers and MD5 digests for the client. Encrypt(string) and Decrypt(byte[])
 * work as a pair: Encrypt seals a string with a fresh Rijndael key and IV through EncryptString
 * and frames the result with an HMAC-MD5 tag, and Decrypt checks that tag, splits the frame and
 * passes the pieces to DecryptString. The password overloads and the _test variants are two more
 * pairs that run bytes through Transform with TripleDES or DES. Every public method except
 * Encrypt(string) catches failures and returns null or an empty array instead of throwing.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;
using Log;

public class Encryption
{
    #region < Member Function >

    public Encryption()
    {
    }


    /// <summary>
    /// Expects the frame that Encrypt(string) builds. Bytes 0-15 are the HMAC-MD5 tag, bytes 16-31
    /// are the IV, the last 32 bytes are the key, and everything in between is ciphertext. For an
    /// 80-byte frame, the ciphertext is 80 - 64 = 16 bytes at offset 32, and the key starts at 48.
    /// </summary>
    public static string  Decrypt ( byte[] ciek )
    {
        try
        {
            byte[] hmac = new byte[16];
            byte[] iv = new byte[16];
            // Input shorter than 64 bytes makes this size negative, which throws and ends in the
            // null return.
            byte[] cipherText = new byte[ciek.Length - 64];
            byte[] key = new byte[32];
            byte[] forHMAC = new byte[ciek.Length - 16];
    
            Buffer.BlockCopy(ciek, 0, hmac, 0, 16);
            Buffer.BlockCopy(ciek, 16, iv, 0, 16);
            Buffer.BlockCopy(ciek, 32, cipherText, 0, ciek.Length - 64);
            Buffer.BlockCopy(ciek, ciek.Length - 32, key, 0, 32);
            // The tag covers the IV, the ciphertext and the key, which are the same bytes Encrypt
            // hashed as result, so this copy runs from offset 16 to the end.
            Buffer.BlockCopy(ciek, 16, forHMAC, 0, ciek.Length - 16);
    
            byte[] recompute = new HMACMD5(key).ComputeHash(forHMAC);
    
            // HMAC-MD5 yields 16 bytes, so the whole stored tag is compared, and any mismatch
            // stops before decryption.
            for (int i = 0; i < 16; ++i)
            {
                if (hmac[i] != recompute[i])
                {
                    throw new ArgumentException("Checksum does not match");
                }
            }
    
            RijndaelManaged rijndael = new RijndaelManaged();
            rijndael.IV = iv;
            rijndael.Key = key;
    
            return DecryptString(cipherText, rijndael.Key, rijndael.IV);
        }
        catch ( Exception )
        {
            // A checksum mismatch, bad padding and malformed framing all come back as null.
            return null;
        }
    }


    /// <summary>
	/// password 문자열로 복호화한다.
	/// </summary>
	/// <param name = "input"> 복호화 할 데이터 </param>
	/// <param name = "password"> 암호화 키 </param>
	public static byte[]  Decrypt ( byte[] input, string password )
    {
		try
    	{
	        TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
	        MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
	        // The key and the IV are the same MD5 hash of the password's ASCII bytes, so only
	        // Encrypt(byte[], string) given the identical password produces input this can invert.
	        byte[] DESKey = MD5.ComputeHash(Encoding.ASCII.GetBytes(password));
	        byte[] DESIV = MD5.ComputeHash(Encoding.ASCII.GetBytes(password));
	
	        return Transform(input, DES.CreateDecryptor(DESKey, DESIV));
		}
		catch( Exception e )
		{
			// Exceptions become an empty array, and Transform can also hand back null when its
			// stream work fails.
			return new byte[0];
		}
    }


    /// <summary>
	/// password 문자열로 복호화한다.
	/// </summary>
	/// <param name = "input"> 복호화 할 데이터 </param>
	/// <param name = "password"> 암호화 키 </param>
	public static byte[] Decrypt_test (byte[] input, string password)
    {
		try
		{
			// The password's ASCII bytes are the DES key itself, so the password must be 8 ASCII
			// characters or CreateDecryptor throws and an empty array is returned. In ECB mode the
			// IV does not affect the output.
			DESCryptoServiceProvider CryptoProvider = new DESCryptoServiceProvider();
			byte[] key = Encoding.ASCII.GetBytes(password);
			byte[] iv = Encoding.ASCII.GetBytes(password);
			CryptoProvider.Mode = CipherMode.ECB;
			return Transform(input, CryptoProvider.CreateDecryptor(key, iv));
		}
		catch( Exception e )
		{
			return new byte[0];
		}
    }


    /// <summary>
    /// Reverses EncryptString by reading the ciphertext through a decrypting CryptoStream and
    /// decoding it as text with StreamReader. A null or empty argument throws, and Decrypt turns
    /// that into null.
    /// </summary>
    private static string  DecryptString( byte[] cipherText, byte[] Key, byte[] IV )
    {
        if (cipherText == null || cipherText.Length <= 0)
            throw new ArgumentNullException("cipherText");
        if (Key == null || Key.Length <= 0)
            throw new ArgumentNullException("Key");
        if (IV == null || IV.Length <= 0)
            throw new ArgumentNullException("IV");

        RijndaelManaged rijndaelAlg = null;
        try
        {
            rijndaelAlg = new RijndaelManaged();
            rijndaelAlg.Key = Key;
            rijndaelAlg.IV = IV;
			ICryptoTransform decryptor = rijndaelAlg.CreateDecryptor(rijndaelAlg.Key, rijndaelAlg.IV);
            using (MemoryStream msDecrypt = new MemoryStream(cipherText))
            {
                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                {
                    using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        return srDecrypt.ReadToEnd();
                }
            }
        }
        finally
        {
            if (rijndaelAlg != null)
                rijndaelAlg.Clear();
        }
    }

    /// <summary>
    /// Each new RijndaelManaged supplies a random key and IV, so the same string encrypts
    /// differently on every call, and the key is carried inside the output.
    /// </summary>
    static public byte[] Encrypt(string original)
    {
        RijndaelManaged alg = new RijndaelManaged();
        byte[] encrypted = EncryptString(original, alg.Key, alg.IV);

        // result holds the IV, the ciphertext and the key in that order, and the fixed offset 16
        // relies on the 16-byte IV.
        byte[] result = new byte[alg.IV.Length + encrypted.Length + alg.Key.Length];
        Buffer.BlockCopy(alg.IV, 0, result, 0, alg.IV.Length);
        Buffer.BlockCopy(encrypted, 0, result, 16, encrypted.Length);
        Buffer.BlockCopy(alg.Key, 0, result, 16 + encrypted.Length, alg.Key.Length);

        byte[] hmacsrc = new HMACMD5(alg.Key).ComputeHash(result);
        // The final layout is the 16-byte HMAC-MD5 of result followed by result, so a 16-byte
        // ciphertext gives 16 + 16 + 16 + 32 = 80 bytes. An empty string throws from EncryptString
        // and is not caught here.
        byte[] Output = new byte[hmacsrc.Length + result.Length];
        Buffer.BlockCopy(hmacsrc, 0, Output, 0, hmacsrc.Length);
        Buffer.BlockCopy(result, 0, Output, hmacsrc.Length, result.Length);
        return Output;
    }


    /// <summary>
	/// password 문자열로 암호화한다.
	/// </summary>
	/// <param name = "input"> 암호화 할 데이터 </param>
	/// <param name = "password"> 암호화 키 </param>
	public static byte[] Encrypt ( byte[] input, string password )
    {
		try
    	{
	        TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
	        MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
	        // Derives the key and the IV exactly as Decrypt(byte[], string) does, so the two
	        // methods are inverses for the same password.
	        byte[] DESKey = MD5.ComputeHash(Encoding.ASCII.GetBytes(password));
	        byte[] DESIV = MD5.ComputeHash(Encoding.ASCII.GetBytes(password));
	
	        return Transform(input, DES.CreateEncryptor(DESKey, DESIV));
		}
		catch( Exception e )
		{
			return new byte[0];
		}
    }


    /// <summary>
	/// password 문자열로 암호화한다.
	/// </summary>
	/// <param name = "input"> 암호화 할 데이터 </param>
	/// <param name = "password"> 암호화 키 </param>
	public static byte[] Encrypt_test ( byte[] input, string password )
    {
		try
		{
			byte[] key = Encoding.ASCII.GetBytes(password);
			byte[] iv = Encoding.ASCII.GetBytes(password);
			// Follows the same 8-character password rule and ECB mode as Decrypt_test.
			DESCryptoServiceProvider CryptoProvider = new DESCryptoServiceProvider();
			CryptoProvider.Mode = CipherMode.ECB;
			return Transform(input, CryptoProvider.CreateEncryptor(key, iv));
		}
		catch( Exception e )
		{
			return new byte[0];
		}
    }


    private static byte[] EncryptString( string plainText, byte[] Key, byte[] IV )
    {
        if (plainText == null || plainText.Length <= 0)
            throw new ArgumentNullException("plainText");
        if (Key == null || Key.Length <= 0)
            throw new ArgumentNullException("Key");
        if (IV == null || IV.Length <= 0)
            throw new ArgumentNullException("IV");

        MemoryStream msDecrypt = null;
        RijndaelManaged rijndaelAlg = null;
        try
        {
            rijndaelAlg = new RijndaelManaged();
            rijndaelAlg.Key = Key;
            rijndaelAlg.IV = IV;
            ICryptoTransform encryptor = rijndaelAlg.CreateEncryptor(rijndaelAlg.Key, rijndaelAlg.IV);

            msDecrypt = new MemoryStream();
            // Disposing the CryptoStream at the end of this block writes the final padded block.
            // That is why ToArray runs afterwards on the closed MemoryStream.
            using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, encryptor, CryptoStreamMode.Write))
            {
                using (StreamWriter swEncrypt = new StreamWriter(csDecrypt))
                    swEncrypt.Write(plainText);
            }
        }
        finally
        {
            if (rijndaelAlg != null)
                rijndaelAlg.Clear();
        }
        return msDecrypt.ToArray();
    }


    /// <summary>
	/// MD5 값을 가지고 온다.
	/// </summary>
	/// <returns> The MD5 of file. </returns>
	public static string  GetMD5OfFile ( string filepath )
    {
		
		// A missing file yields null rather than an exception, and so does any read error below.
		if (!File.Exists(filepath))
		{
			return null;
		}

		StringBuilder sb = new StringBuilder();
		try 
		{
			FileStream msDecrypt = new FileStream(filepath, FileMode.Open);
			byte[] hash = new MD5CryptoServiceProvider().ComputeHash(msDecrypt);
			msDecrypt.Close();

			// Each byte becomes two uppercase hex digits (0x0A gives "0A"), so a 16-byte MD5 turns
			// into a 32-character string.
			for( int i = 0; i < hash.Length; ++i )
			{
				sb.Append(hash[i].ToString("X2"));
			}
			
			return sb.ToString();
		}
		catch( Exception e )
		{
			return null;
		}
    }

    /// <summary>
	/// MD5 값을 가지고 온다.
	/// </summary>
	/// <returns> The MD5 of file. </returns>
	public static string  GetMD5OfFile ( byte[] data )
    {
		
		// Uses the same hex format as the path overload. A null array makes ComputeHash throw, and
		// the method then returns null.
		StringBuilder sb = new StringBuilder();
		try 
		{
			byte[] hash = new MD5CryptoServiceProvider().ComputeHash(data);
			for( int i = 0; i < hash.Length; ++i )
			{
				sb.Append(hash[i].ToString("X2"));
			}
			
			return sb.ToString();
		}
		catch( Exception e )
		{
			return null;
		}
    }


	

    /// <summary>
    /// Pushes the whole input through the given encryptor or decryptor into memory, rewinds the
    /// memory, and copies out what was produced. If anything throws, result stays null.
    /// </summary>
    private static byte[] Transform( byte[] input, ICryptoTransform CryptoTransform )
    {
        byte[] result = null;
		try
    	{
	        MemoryStream   memStream    = new MemoryStream();
	        CryptoStream   encStream      = new CryptoStream(memStream, CryptoTransform, CryptoStreamMode.Write);
	
	        encStream.Write(input, 0, input.Length);
	        // FlushFinalBlock adds the padding when encrypting and strips it when decrypting.
	        // Without this call the last block would be missing from the output.
	        encStream.FlushFinalBlock();
	
	        memStream.Position = 0;
	        result = new byte[Convert.ToInt32(memStream.Length)];
	        memStream.Read(result, 0, Convert.ToInt32(result.Length));
	
	        memStream.Close();
	        encStream.Close();
		}
		catch( Exception e )
		{
			
		}

        return result;
    }



    #endregion
}
