/*
 * Lists customers from the database and launches the default application with "-open" and the
 * selected customer's Id. The grid is filled when the form loads. If the query fails, only a
 * message is shown and the grid stays empty, so a click then finds no current row.
 */
#region

using System;
using System.Windows.Forms;
using MySqlConnector;
using SDKTool.Helpers;

#endregion

namespace SDKTool.Forms
{
	/// <summary>
	/// Aperçu rapide: opens the record of the customer selected.
	/// </summary>
	public class OpenExpressForm : Form
	{
		#region CONTROLS

		private DataGridView customersGrid;
		private Button openButton;

		#endregion /CONTROLS

		#region FORM

		public OpenExpressForm()
		{
			// Initialize form's components
			InitializeComponent();
		}

		#endregion /FORM

		#region EVENTS

		private void OpenExpressForm_Load(object sender, EventArgs e)
		{
			try
			{
				customersGrid.DataSource = Utils.GetTable("SELECT Id, Name AS Client FROM Customer");
			}
			catch (MySqlException exc)
			{
				MessageBox.Show(exc.Message);
			}
		}

		private void openButton_Click(object sender, EventArgs e)
		{
			if (customersGrid.CurrentRow == null)
			{
				MessageBox.Show("Sélectionnez un client");
				return;
			}
			// "Id" comes from the load query; customer 7 gives the arguments "-open 7".
			Utils.StartApplication("-open " + customersGrid.CurrentRow.Cells["Id"].Value);
		}

		#endregion /EVENTS

		#region COMPONENTS

		private void InitializeComponent()
		{
			customersGrid = new DataGridView
			{
				Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
			};
			openButton = new Button { Dock = DockStyle.Bottom, Height = 40, Text = "Ouvrir la fiche" };
			SuspendLayout();
			openButton.Click += new EventHandler(openButton_Click);
			ClientSize = new System.Drawing.Size(400, 350);
			Controls.Add(customersGrid);
			Controls.Add(openButton);
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Aperçu rapide";
			Load += new EventHandler(OpenExpressForm_Load);
			ResumeLayout(false);
		}

		#endregion /COMPONENTS
	}
}
