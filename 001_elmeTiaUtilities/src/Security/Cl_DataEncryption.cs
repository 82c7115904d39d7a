using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace elmeTia.Utilities.Security
{
    public class Cl_DataEncryption
    {
        /// <summary>
        /// Reads the whole file as raw cipher bytes and decodes the plaintext as code page 1250. A
        /// missing file throws from FileMode.Open. Cipher data with a length that isn't a multiple
        /// of 8 raises CryptographicException while reading.
        /// </summary>
        public static String DecryptFile(String vrpFile)
        {
            TripleDESCryptoServiceProvider sCrypt = new TripleDESCryptoServiceProvider();

            String lvrTextDecrypted = null;

            // Set the secret key for the tripleDES algorithm. 
            sCrypt.KeySize = 192;
            Byte[] bytes = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_24_BYTES");
            // The three methods must share this key. A key changed in one method no longer
            // decrypts what another produced. The ASCII string has to yield 24 bytes to match
            // KeySize 192.
            sCrypt.Key = bytes;

            // Set the initialization vector for the tripleDES algorithm. 
            Byte[] ivBytes = { 0xdc, 0x64, 0x94, 0x38, 0x8e, 0x0b, 0x3a, 0xc2 };
            // The IV must be 8 bytes, the block size, and the same in all three methods.
            sCrypt.IV = ivBytes;

            using (FileStream fs = new FileStream(vrpFile, FileMode.Open, FileAccess.Read))
            {
                // Create the stream for decrypting.
                using (CryptoStream cs = new CryptoStream(fs, sCrypt.CreateDecryptor(sCrypt.Key, sCrypt.IV), CryptoStreamMode.Read))
                {
                    // Create a stream to read the decrypted data from.
                    using (StreamReader sr = new StreamReader(cs, Encoding.GetEncoding(1250)))
                        lvrTextDecrypted = sr.ReadToEnd();
                }
            }
            return lvrTextDecrypted;
        }

        /// <summary>
        /// The input is cipher text as EncryptText returns it. Encoding it with code page 1250
        /// turns it back into the cipher bytes, so the same code page must be used on both sides.
        /// Null input throws in GetBytes.
        /// </summary>
        public static String DecryptText(String vrpTextToDecrypt)
        {
            TripleDESCryptoServiceProvider sCrypt = new TripleDESCryptoServiceProvider();

            String lvrTextDecrypted = null;

            // Set the secret key for the tripleDES algorithm. 
            sCrypt.KeySize = 192;
            Byte[] bytes = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_24_BYTES");
            sCrypt.Key = bytes;

            // Set the initialization vector for the tripleDES algorithm. 
            Byte[] ivBytes = { 0xdc, 0x64, 0x94, 0x38, 0x8e, 0x0b, 0x3a, 0xc2 };
            sCrypt.IV = ivBytes;

            using (MemoryStream ms = new MemoryStream(Encoding.GetEncoding(1250).GetBytes(vrpTextToDecrypt)))
            {
                // Create the stream for decrypting.
                using (CryptoStream cs = new CryptoStream(ms, sCrypt.CreateDecryptor(sCrypt.Key, sCrypt.IV), CryptoStreamMode.Read))
                {
                    // Create a stream to read the decrypted data from.
                    using (StreamReader sr = new StreamReader(cs, Encoding.GetEncoding(1250)))
                        lvrTextDecrypted = sr.ReadToEnd();
                }
            }
            return lvrTextDecrypted;        
        }

        /// <summary>
        /// With CryptoStreamMode.Read over an encryptor, reading pulls plaintext through and yields
        /// cipher bytes. Those bytes come back as code page 1250 text.
        /// </summary>
        public static String EncryptText(String vrpTextToEncrypt)
        {
            TripleDESCryptoServiceProvider sCrypt = new TripleDESCryptoServiceProvider();

            String lvrTextEncrypted = null;

            // Set the secret key for the tripleDES algorithm. 
            sCrypt.KeySize = 192;
            Byte[] bytes = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_24_BYTES");
            sCrypt.Key = bytes;

            // Set the initialization vector for the tripleDES algorithm. 
            Byte[] ivBytes = { 0xdc, 0x64, 0x94, 0x38, 0x8e, 0x0b, 0x3a, 0xc2 };
            sCrypt.IV = ivBytes;

            using (MemoryStream ms = new MemoryStream(Encoding.GetEncoding(1250).GetBytes(vrpTextToEncrypt)))
            {
                //Create the stream for encrypting. 
                using (CryptoStream cs = new CryptoStream(ms, sCrypt.CreateEncryptor(sCrypt.Key, sCrypt.IV), CryptoStreamMode.Read))
                {
                    // Create a stream to read the encrypted data from; no BOM detection, so leading bytes that look like one are kept.
                    using (StreamReader sr = new StreamReader(cs, Encoding.GetEncoding(1250), false))
                    {
                        // PKCS7 padding always adds at least one byte. For example, 5 input bytes
                        // give 8 cipher bytes, 8 give 16, and an empty string gives 8.
                        lvrTextEncrypted = sr.ReadToEnd();
                    }
                }
            }
            return lvrTextEncrypted;
        }
    }
}
