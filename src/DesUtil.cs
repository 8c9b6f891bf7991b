/*
 * Encrypts and decrypts strings with DES using the framework defaults of CBC mode and PKCS7
 * padding, and carries the ciphertext as Base64 text. Only the first 8 characters of the key and
 * IV are used, and a shorter string throws in Substring. Those 8 characters must encode to exactly
 * 8 UTF-8 bytes. Decrypt reverses Encrypt only when given the same key and IV.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

public class DesUtil
{

		private const string DEFAULT_KEY = "KEY_HERE";
		private const string DEFAULT_IV = "IV__HERE";

		public static string Encrypt (string data, string key = DEFAULT_KEY, string iv = DEFAULT_IV)
		{

				using (DESCryptoServiceProvider des = new DESCryptoServiceProvider()) {
						byte[] bKey = Encoding.UTF8.GetBytes (key.Substring (0, 8));
						byte[] bIV = Encoding.UTF8.GetBytes (iv.Substring (0, 8));
						byte[] bData = Encoding.UTF8.GetBytes (data);

						MemoryStream ms = new MemoryStream ();

						using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(bKey, bIV), CryptoStreamMode.Write)) {
								cs.Write (bData, 0, bData.Length);
								// FlushFinalBlock writes the padded last block; without it the
								// output would be cut short.
								cs.FlushFinalBlock ();
								cs.Close ();
						}

						// Base64 turns the ciphertext bytes into text, and Decrypt expects input
						// in this form.
						string result = Convert.ToBase64String (ms.ToArray ());
						ms.Close ();
						return result;

				}
		}

		public static string Decrypt (string data, string key = DEFAULT_KEY, string iv = DEFAULT_IV)
		{

				byte[] bKey = Encoding.UTF8.GetBytes (key.Substring (0, 8));
				byte[] bIV = Encoding.UTF8.GetBytes (iv.Substring (0, 8));
				// Input that is not valid Base64 throws a FormatException here, before any
				// decryption starts.
				byte[] bData = Convert.FromBase64String (data);

				using (DESCryptoServiceProvider des = new DESCryptoServiceProvider()) {
						MemoryStream ms = new MemoryStream ();
						using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(bKey, bIV), CryptoStreamMode.Write)) {
				
								cs.Write (bData, 0, bData.Length);
								cs.FlushFinalBlock ();
								cs.Close ();
						}
						string result = Encoding.UTF8.GetString (ms.ToArray ());
						ms.Close ();
						return result;
				}
		}
}
