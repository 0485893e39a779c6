#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using MySqlConnector;
using SDKTool.Classes;

#endregion

namespace SDKTool.Helpers
{
	public static class Utils
	{
		#region GETTERS / SETTERS

		/// <summary>
		/// The compatible products file, shipped beside the program.
		/// </summary>
		public static string CompatibleProductsFile
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CompatibleProducts.xml"); }
		}

		public static bool IsExecutableDefined
		{
			get { return !string.IsNullOrEmpty(Settings.Instance.Executable); }
		}

		public static bool IsSettingsDefined
		{
			get
			{
				return !string.IsNullOrEmpty(Settings.Instance.Server) && !string.IsNullOrEmpty(Settings.Instance.Database)
					&& !string.IsNullOrEmpty(Settings.Instance.User);
			}
		}

		#endregion /GETTERS / SETTERS

		#region METHODS

		/// <summary>
		/// Opens a connection to the data source named in the settings.
		/// </summary>
		public static MySqlConnection OpenConnection()
		{
			var builder = new MySqlConnectionStringBuilder
			{
				Server = Settings.Instance.Server,
				Database = Settings.Instance.Database,
				UserID = Settings.Instance.User,
				Password = Settings.Instance.Password ?? ""
			};
			var connection = new MySqlConnection(builder.ConnectionString);
			connection.Open();
			return connection;
		}

		public static DataTable GetTable(string sql)
		{
			using (var connection = OpenConnection())
			{
				var table = new DataTable();
				new MySqlDataAdapter(sql, connection).Fill(table);
				return table;
			}
		}

		/// <summary>
		/// Runs the command once for each row, its values as @p0, @p1…, all in one transaction:
		/// on an error nothing is kept. Returns how many rows were written.
		/// </summary>
		public static int Insert(string sql, IEnumerable<object[]> rows)
		{
			int count = 0;
			using (var connection = OpenConnection())
			using (var transaction = connection.BeginTransaction())
			{
				foreach (object[] values in rows)
				{
					using (var command = new MySqlCommand(sql, connection, transaction))
					{
						for (int i = 0; i < values.Length; i++)
							command.Parameters.AddWithValue("@p" + i, values[i]);
						count += command.ExecuteNonQuery();
					}
				}
				transaction.Commit();
				return count;
			}
		}

		/// <summary>
		/// Launches the default application with the given arguments.
		/// </summary>
		public static void StartApplication(string arguments)
		{
			try
			{
				Process.Start(new ProcessStartInfo(Settings.Instance.Executable, arguments) { UseShellExecute = false });
			}
			catch (Win32Exception exc)
			{
				MessageBox.Show("Impossible de lancer l'application par défaut : " + exc.Message);
			}
		}

		#endregion /METHODS
	}
}
