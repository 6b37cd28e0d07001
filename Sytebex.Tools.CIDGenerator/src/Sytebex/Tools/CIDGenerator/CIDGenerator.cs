using System;
using System.IO;

namespace Sytebex.Tools.CIDGenerator
{
	/// <summary>
	/// Verwaltet die CIDs der lokalen Rechner und schreibt es in der Registry
	/// </summary>
	public class CIDGenerator
	{
		private StreamWriter logFile;
		/// <summary>
		/// A fresh GUID is made per instance, so each run yields a different value; only the first
		/// run's value is ever stored.
		/// </summary>
		private readonly System.String computerGuid = System.Guid.NewGuid().ToString();
		private readonly System.Text.UnicodeEncoding encoding = new System.Text.UnicodeEncoding();
		private const System.String userRoot = "HKEY_CLASSES_ROOT";
		private const System.String subkey = "Licenses";
		private const System.String guid = "412247a3-a775-43a0-9c79-fb5b55dd0bac";
		private const System.String CIDKeyName = "Guid";
		private readonly System.String keyPath = userRoot + "\\" + subkey + "\\" + guid;

		/// <summary>
		/// The string must be valid RSA key XML or the constructor throws.
		/// </summary>
		private readonly System.String privateKey = @"<RSAKeyValue>RSA_PRIVATE_KEY_PLACEHOLDER</RSAKeyValue>";
		readonly System.Security.Cryptography.RSACryptoServiceProvider rsa = new System.Security.Cryptography.RSACryptoServiceProvider(1024);

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="_logFile">Log-Datei, in die die Ergebnisse des Aufrufs geschrieben werden</param>
		public CIDGenerator(StreamWriter _logFile)
		{
			this.logFile = _logFile;
			// Importing the key here means a malformed key fails construction rather than a later
			// registry call.
			rsa.FromXmlString(this.privateKey);
		}

		/// <summary>
		/// Schreibt einen eindeutigen Schlüssel, den CID, in der Registry
		/// </summary>
		/// <returns>Erfolgsmeldung; true wenn CID geschrieben wurde oder schon existiert, false bei einem Fehler</returns>
		public bool writeCIDToRegistry()
		{
			try
			{
				// Aktive Instanz von Registry abfragen
				if (registryValueExists(userRoot, subkey + @"\412247a3-a775-43a0-9c79-fb5b55dd0bac", CIDKeyName) == false)
				{
					// CID ist noch nicht vorhanden -> schreiben
					Microsoft.Win32.Registry.SetValue(keyPath, CIDKeyName, rsa.Encrypt(encoding.GetBytes(computerGuid), true), Microsoft.Win32.RegistryValueKind.Binary);
					logFile.WriteLine(System.String.Format("{0} - {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), "New CID was successfully written to registry"));
					return true;
				}
				else
				{
					// CID ist schon vorhanden -> nicht schreiben
					logFile.WriteLine(System.String.Format("{0} - {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), "CID is already existing in registry. No need to write."));
					return true;
				}
			}
			catch
			{
				logFile.WriteLine(System.String.Format("{0} - {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), "Error occured trying to write CID to registry"));
				return false;
			}
		}

		/// <summary>
		/// Prüft, ob ein bestimmter SubKey in einem bestimmten KeyPath unter einem bestimmten RegistryRoot im Registry forhanden ist
		/// </summary>
		/// <param name="hive">RegistryHive (HKCR oder HKEY_CLASSES_ROOT)</param>
		/// <param name="keyPath">Pfad innerhalb des RegistryHive</param>
		/// <param name="keyName">Name des Schlüssels, auf dessen Vorhandensein geprüft werden soll (alias "subkey")</param>
		/// <returns>true, wenn der Wert vorhanden ist, sonst false</returns>
		public static bool registryValueExists(string hive, string keyPath, string keyName)
		{
			Microsoft.Win32.RegistryKey rootKey;

			switch (hive.ToUpper())
			{
				// The hive is upper-cased first, so "hkcr" and "hkey_classes_root" both match; any
				// other value throws.
				case userRoot:
					rootKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(keyPath);
					break;
				case "HKCR":
					rootKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(keyPath);
					break;
				default:
					throw new InvalidOperationException("parameter registryRoot must be either \"HKLM\" or \"HKCU\"");
			}
			// A missing key and a missing value both count as absent.
			if (rootKey == null || rootKey.GetValue(keyName) == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Check to see if a CID already exists in registry (no specified guid required)
		/// </summary>
		/// <returns>CID existing -> true; No CID existing -> false</returns>
		public bool CheckCIDInRegistry()
		{
			try
			{
				// If the value is missing, the fallback object fails the byte[] cast, and the
				// catch returns false.
				String cidFound = encoding.GetString(rsa.Decrypt((Byte[])Microsoft.Win32.Registry.GetValue(keyPath, CIDKeyName, new System.Object()), true));
				// The comparison uses this instance's newly generated GUID, so it matches only a
				// CID written by this same instance.
				if (cidFound == computerGuid)
				{
					// CID ist schon vorhanden -> nicht anlegen
					return true;
				}
				else
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Schreibt das Einspieldatum der CID in der Registry
		/// </summary>
		/// <returns>Erfolgsmeldung</returns>
		public bool writeUsageStartToRegistry()
		{
			String usageString = "Usage";
			// The date is stored as dd.MM.yyyy text, e.g. 31.12.2025, and must be parsed back with
			// that format.
			String usageStart = System.DateTime.Now.ToString("dd.MM.yyyy");
	

			try
			{
				// Aktive Instanz von Registry abfragen
				if (registryValueExists(userRoot, subkey + @"\412247a3-a775-43a0-9c79-fb5b55dd0bac", usageString) == false)
				{
					// Einspieldatum ist noch nicht vorhanden -> schreiben
					Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(subkey + "\\" + guid);
					// OAEP encryption is randomised, so identical dates still produce different
					// bytes on each write.
					Microsoft.Win32.Registry.SetValue(keyPath, usageString, rsa.Encrypt(encoding.GetBytes(usageStart), true), Microsoft.Win32.RegistryValueKind.Binary);
					logFile.WriteLine(System.String.Format("{0} - {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), "Usage start date was successfully written to registry"));
					return true;
				}
				else
				{
					// Einspieldatum ist schon vorhanden -> nicht anlegen
					logFile.WriteLine(System.String.Format("{0} - {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), "Usage start date is already existing in registry. No need to write."));
					return true;
				}
			}
			catch
			{
				logFile.WriteLine(System.String.Format("{0} - {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), "Error occured trying to write usage start date to registry"));
				return false;
			}
		}

	}
}
