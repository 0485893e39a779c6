#region

using System;
using System.IO;
using System.Xml.Serialization;
using CrystalReportsTool.Helpers;

#endregion

namespace SDKTool.Classes
{
	/// <summary>
	/// The program's settings, kept in Settings.xml beside the program.
	/// </summary>
	[Serializable]
	public class Settings
	{
		#region FIELDS

		private static readonly string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.xml");
		private static Settings instance;

		#endregion /FIELDS

		#region GETTERS / SETTERS

		/// <summary>
		/// Read from Settings.xml the first time, when that file exists.
		/// </summary>
		public static Settings Instance
		{
			get
			{
				if (instance == null)
				{
					if (File.Exists(FilePath))
						using (var reader = new StreamReader(FilePath))
							instance = (Settings)new XmlSerializer(typeof(Settings)).Deserialize(reader);
					else
						instance = new Settings();
				}
				return instance;
			}
		}

		/// <summary>
		/// The default application
		/// </summary>
		public string Executable { get; set; }

		public string Server { get; set; }

		public string Database { get; set; }

		public string User { get; set; }

		[XmlIgnore]
		public string Password { get; set; }

		/// <summary>
		/// The password as it is written in the file: encrypted, never in clear.
		/// </summary>
		[XmlElement("Password")]
		public string EncryptedPassword
		{
			get { return string.IsNullOrEmpty(Password) ? null : CryptHelper.Encrypt(Password); }
			set { Password = string.IsNullOrEmpty(value) ? null : CryptHelper.Decrypt(value); }
		}

		public string ReportsFolderPath { get; set; }

		#endregion /GETTERS / SETTERS

		#region METHODS

		public void Save()
		{
			try
			{
				using (var writer = new StreamWriter(FilePath))
					new XmlSerializer(typeof(Settings)).Serialize(writer, this);
			}
			catch (IOException exc)
			{
				throw new SDKException("Impossible d'enregistrer les paramètres : " + exc.Message, exc);
			}
			catch (UnauthorizedAccessException exc)
			{
				throw new SDKException("Impossible d'enregistrer les paramètres : " + exc.Message, exc);
			}
		}

		#endregion /METHODS
	}
}
