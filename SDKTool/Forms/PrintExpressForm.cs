/*
 * Shows items from the database beside a tree of report files, then launches the default
 * application to print the chosen report for the chosen item. On load, the item query and the tree
 * load run in separate try blocks, so if one fails the other still fills. Printing needs both a
 * current item row and a report path; the tree returns null when a folder is selected.
 */
#region

using System;
using System.Windows.Forms;
using CrystalReportsTool.Classes;
using CrystalReportsTool.Controls;
using MySqlConnector;
using SDKTool.Helpers;

#endregion

namespace SDKTool.Forms
{
	/// <summary>
	/// Etiquette Express: prints the label report selected for the item selected.
	/// </summary>
	public class PrintExpressForm : Form
	{
		#region CONTROLS

		private DataGridView itemsGrid;
		private CrystalTreeView reportsTreeView;
		private Button printButton;

		#endregion /CONTROLS

		#region FORM

		public PrintExpressForm()
		{
			// Initialize form's components
			InitializeComponent();
		}

		#endregion /FORM

		#region EVENTS

		private void PrintExpressForm_Load(object sender, EventArgs e)
		{
			try
			{
				itemsGrid.DataSource = Utils.GetTable("SELECT Id, Caption AS Article FROM Item");
			}
			catch (MySqlException exc)
			{
				MessageBox.Show(exc.Message);
			}
			try
			{
				reportsTreeView.Load();
			}
			catch (CrystalReportsException exc)
			{
				MessageBox.Show(exc.Message);
			}
		}

		private void printButton_Click(object sender, EventArgs e)
		{
			string reportPath = reportsTreeView.SelectedReportPath;
			if (itemsGrid.CurrentRow == null || reportPath == null)
			{
				MessageBox.Show("Sélectionnez un article et un rapport à imprimer");
				return;
			}
			// The path is quoted so a path with spaces stays a single argument; for item 2 this
			// gives -print "<path>" 2.
			Utils.StartApplication(string.Format("-print \"{0}\" {1}", reportPath, itemsGrid.CurrentRow.Cells["Id"].Value));
		}

		#endregion /EVENTS

		#region COMPONENTS

		private void InitializeComponent()
		{
			itemsGrid = new DataGridView
			{
				Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
			};
			reportsTreeView = new CrystalTreeView { Dock = DockStyle.Right, Width = 260 };
			printButton = new Button { Dock = DockStyle.Bottom, Height = 40, Text = "Imprimer" };
			SuspendLayout();
			printButton.Click += new EventHandler(printButton_Click);
			ClientSize = new System.Drawing.Size(640, 400);
			Controls.Add(itemsGrid);
			Controls.Add(reportsTreeView);
			Controls.Add(printButton);
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Etiquette Express";
			Load += new EventHandler(PrintExpressForm_Load);
			ResumeLayout(false);
		}

		#endregion /COMPONENTS
	}
}
