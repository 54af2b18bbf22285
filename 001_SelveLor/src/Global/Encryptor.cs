/*
 * Stores and loads a list of databases as DES-encrypted JSON, Base64-encoded into a text file.
 * ReadDBSFile returns an empty ListDataBases when it cannot get a result: a missing marker or data
 * file, empty text, or any decryption or parsing error. WriteToFile encrypts whatever string it is
 * given with the same fixed key, so callers must pass serialized ListDataBases JSON for a later
 * read to succeed.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace SelveLor.Global
{
	internal class Encryptor
	{
		private static readonly string theKey = "ABCD9876";

		public static readonly string DBMSFile = "ConfigFiles/DBMS.txt";

		private static bool WorkOnNewDBMS()
		{
			return File.Exists(Encryptor.DBMSFile);
		}

		public static bool isFileExist()
		{
			// Both the DBMS marker file and the data file must exist; if either is missing, the
			// reader returns an empty list.
			return Encryptor.WorkOnNewDBMS() && File.Exists(Vars.DBSFile);
		}

		public static async Task<ListDataBases> ReadDBSFile()
		{
			if (!Encryptor.isFileExist())
			{
				return new ListDataBases();
			}
			string encryptedString = File.ReadAllText(Vars.DBSFile);
			byte[] bytes = Encoding.ASCII.GetBytes(Encryptor.theKey);
			if (string.IsNullOrEmpty(encryptedString))
			{
				return new ListDataBases();
			}
			try
			{
				DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
				using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(encryptedString)))
				{
					// The key bytes serve as both key and IV, so WriteToFile must use identical
					// bytes or decryption fails.
					CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoProvider.CreateDecryptor(bytes, bytes), CryptoStreamMode.Read);
					StreamReader reader = new StreamReader(cryptoStream);
					// Bad Base64, wrong padding or malformed JSON all end in the catch and yield
					// an empty list instead of an exception.
					return JsonConvert.DeserializeObject<ListDataBases>(await reader.ReadToEndAsync());
				}
			}
			catch
			{
				return new ListDataBases();
			}
		}

		public static void WriteToFile(string decryptedString)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(Encryptor.theKey);
			if (string.IsNullOrEmpty(decryptedString))
			{
				// Both null and "" throw here, so an empty list has to be written as its JSON
				// form, never as an empty string.
				throw new ArgumentNullException("The string which needs to be encrypted can not be null.");
			}
			DESCryptoServiceProvider hashPprovider = new DESCryptoServiceProvider();
			using (MemoryStream stream = new MemoryStream())
			{
				using (CryptoStream cryptoStream = new CryptoStream(stream, hashPprovider.CreateEncryptor(bytes, bytes), CryptoStreamMode.Write))
				{
					using (StreamWriter writer = new StreamWriter(cryptoStream))
					{
						writer.Write(decryptedString);
						writer.Flush();
						// FlushFinalBlock writes the padded last block; encoding the buffer before
						// this would leave the ciphertext short.
						cryptoStream.FlushFinalBlock();
						writer.Flush();
						// GetBuffer returns the whole backing array, which can be longer than the
						// data, so only stream.Length bytes are encoded.
						File.WriteAllText(Vars.DBSFile, Convert.ToBase64String(stream.GetBuffer(), 0, (int)stream.Length));
					}
				}
			}
		}
	}
}
