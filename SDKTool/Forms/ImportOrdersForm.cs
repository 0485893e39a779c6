/*
 * Builds random order lines from the customers and items in the database, shows them in a grid,
 * and inserts them into SaleOrder on request. The generate handler appends to the one DataTable
 * bound to the grid, so repeated clicks add up. The import handler sends every row in a single
 * Utils.Insert call and clears the table only after that call returns. Database errors are shown
 * in a message box and do not propagate.
 */
#region

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using SDKTool.Helpers;

#endregion

namespace SDKTool.Forms
{
	/// <summary>
	/// Commande en ligne: order lines generated at random, imported into the SaleOrder table.
	/// </summary>
	public class ImportOrdersForm : Form
	{
		#region CONTROLS

		private NumericUpDown countUpDown;
		private Button generateButton;
		private DataGridView ordersGrid;
		private Button importButton;
		private readonly DataTable orders = new DataTable();
		private readonly Random random = new Random();

		#endregion /CONTROLS

		#region FORM

		public ImportOrdersForm()
		{
			// Initialize form's components
			InitializeComponent();
			// Column order matters: the import reads indexes 0, 2 and 4 as customer id, item id
			// and quantity, while the name columns are for display only.
			orders.Columns.Add("N° client", typeof(int));
			orders.Columns.Add("Client");
			orders.Columns.Add("N° article", typeof(int));
			orders.Columns.Add("Article");
			orders.Columns.Add("Quantité", typeof(int));
			ordersGrid.DataSource = orders;
		}

		#endregion /FORM

		#region EVENTS

		private void generateButton_Click(object sender, EventArgs e)
		{
			try
			{
				DataTable customers = Utils.GetTable("SELECT Id, Name FROM Customer");
				DataTable items = Utils.GetTable("SELECT Id, Caption FROM Item");
				// Value is a decimal; with 5 the loop appends five rows after any rows already
				// generated.
				for (int i = 0; i < countUpDown.Value; i++)
				{
					// Next(Count) returns an index from 0 to Count-1, so any row of the table can
					// be drawn.
					DataRow customer = customers.Rows[random.Next(customers.Rows.Count)];
					DataRow item = items.Rows[random.Next(items.Rows.Count)];
					// The upper bound is exclusive, so quantities range from 1 to 10.
					orders.Rows.Add(customer[0], customer[1], item[0], item[1], random.Next(1, 11));
				}
			}
			catch (MySqlException exc)
			{
				MessageBox.Show(exc.Message);
			}
		}

		private void importButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Each row becomes @p0..@p2. Utils.Insert uses one transaction, so on an error
				// nothing is inserted and the grid keeps its rows for another try.
				int count = Utils.Insert("INSERT INTO SaleOrder (CustomerId, ItemId, Quantity) VALUES (@p0, @p1, @p2)",
					orders.Rows.Cast<DataRow>().Select(order => new[] { order[0], order[2], order[4] }));
				orders.Clear();
				MessageBox.Show(count + " commande(s) importée(s) dans OpenLine");
			}
			catch (MySqlException exc)
			{
				MessageBox.Show("Aucune commande n'a été importée : " + exc.Message);
			}
		}

		#endregion /EVENTS

		#region COMPONENTS

		private void InitializeComponent()
		{
			countUpDown = new NumericUpDown { Minimum = 1, Maximum = 100, Value = 5, Width = 60 };
			generateButton = new Button { Text = "Générer", AutoSize = true };
			ordersGrid = new DataGridView
			{
				Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
				AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
			};
			importButton = new Button { Dock = DockStyle.Bottom, Height = 40, Text = "Importer dans OpenLine" };
			var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
			SuspendLayout();
			top.Controls.Add(new Label { Text = "Nombre de commandes", AutoSize = true, Anchor = AnchorStyles.Left });
			top.Controls.Add(countUpDown);
			top.Controls.Add(generateButton);
			generateButton.Click += new EventHandler(generateButton_Click);
			importButton.Click += new EventHandler(importButton_Click);
			ClientSize = new System.Drawing.Size(600, 350);
			Controls.Add(ordersGrid);
			Controls.Add(top);
			Controls.Add(importButton);
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Commande en ligne";
			ResumeLayout(false);
		}

		#endregion /COMPONENTS
	}
}
