/*
 * Lets the user type prospects into an editable grid and inserts the filled rows into Prospect
 * with one Utils.Insert call. After a database error the grid keeps its rows so they can be
 * corrected and sent again; only a successful import empties it.
 */
#region

using System;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using SDKTool.Helpers;

#endregion

namespace SDKTool.Forms
{
	/// <summary>
	/// Badgeuse Magique: new prospects typed in a grid, imported into the Prospect table.
	/// </summary>
	public class ImportProspectsForm : Form
	{
		#region CONTROLS

		private DataGridView prospectsGrid;
		private Button importButton;

		#endregion /CONTROLS

		#region FORM

		public ImportProspectsForm()
		{
			// Initialize form's components
			InitializeComponent();
			prospectsGrid.Columns.Add("Name", "Nom");
			prospectsGrid.Columns.Add("Email", "E-mail");
		}

		#endregion /FORM

		#region EVENTS

		private void importButton_Click(object sender, EventArgs e)
		{
			// Commit the row being typed
			prospectsGrid.EndEdit();
			try
			{
				// The new-row placeholder at the bottom is skipped. Cells 0 and 1 become @p0 and
				// @p1, passed as they are, including null.
				int count = Utils.Insert("INSERT INTO Prospect (Name, Email) VALUES (@p0, @p1)", prospectsGrid.Rows
					.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Select(row => new[] { row.Cells[0].Value, row.Cells[1].Value }));
				prospectsGrid.Rows.Clear();
				MessageBox.Show(count + " prospect(s) importé(s) dans OpenLine");
			}
			catch (MySqlException exc)
			{
				MessageBox.Show("Aucun prospect n'a été importé : " + exc.Message);
			}
		}

		#endregion /EVENTS

		#region COMPONENTS

		private void InitializeComponent()
		{
			prospectsGrid = new DataGridView { Dock = DockStyle.Fill, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
			importButton = new Button { Dock = DockStyle.Bottom, Height = 40, Text = "Importer dans OpenLine" };
			SuspendLayout();
			importButton.Click += new EventHandler(importButton_Click);
			ClientSize = new System.Drawing.Size(500, 350);
			Controls.Add(prospectsGrid);
			Controls.Add(importButton);
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Badgeuse Magique";
			ResumeLayout(false);
		}

		#endregion /COMPONENTS
	}
}
