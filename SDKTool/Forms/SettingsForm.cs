/*
 * Dialog that edits the shared Settings.Instance. The constructor reads the compatible-products
 * XML into ApplicationGroups and adds every Application to the combo box. It selects the one whose
 * Executable matches the saved value, then copies the connection fields into the text boxes. OK
 * copies the fields back into Settings.Instance in memory only; this form never calls Save. Both
 * buttons carry a DialogResult, so the dialog closes either way, and Cancel leaves the settings
 * unchanged.
 */
#region

using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Demo_SDK_Comptabilite.Classes;
using SDKTool.Classes;
using SDKTool.Helpers;
using Application = Demo_SDK_Comptabilite.Classes.Application;

#endregion

namespace SDKTool.Forms
{
	public class SettingsForm : Form
	{
		#region CONTROLS

		private ComboBox applicationComboBox;
		private TextBox serverTextBox;
		private TextBox databaseTextBox;
		private TextBox userTextBox;
		private TextBox passwordTextBox;
		private TextBox reportsFolderTextBox;
		private Button okButton;
		private Button cancelButton;

		#endregion /CONTROLS

		#region FORM

		public SettingsForm()
		{
			// Initialize form's components
			InitializeComponent();
			// Every application of every compatible group, the default one selected
			using (var reader = new StreamReader(Utils.CompatibleProductsFile))
			{
				// If CompatibleProducts.xml is missing or does not match ApplicationGroups,
				// reading throws here and the form is never built.
				var groups = (ApplicationGroups)new XmlSerializer(typeof(ApplicationGroups)).Deserialize(reader);
				foreach (var group in groups.ApplicationGroup)
					foreach (var application in group.Applications)
					{
						applicationComboBox.Items.Add(application);
						// When several applications share the executable, the last match stays
						// selected; with no match nothing is selected, and OK then stores null.
						if (application.Executable == Settings.Instance.Executable)
							applicationComboBox.SelectedItem = application;
					}
			}
			serverTextBox.Text = Settings.Instance.Server;
			databaseTextBox.Text = Settings.Instance.Database;
			userTextBox.Text = Settings.Instance.User;
			passwordTextBox.Text = Settings.Instance.Password;
			reportsFolderTextBox.Text = Settings.Instance.ReportsFolderPath;
		}

		#endregion /FORM

		#region EVENTS

		private void okButton_Click(object sender, EventArgs e)
		{
			// The as cast yields null when nothing is selected.
			var application = applicationComboBox.SelectedItem as Application;
			Settings.Instance.Executable = application == null ? null : application.Executable;
			Settings.Instance.Server = serverTextBox.Text;
			Settings.Instance.Database = databaseTextBox.Text;
			Settings.Instance.User = userTextBox.Text;
			// Kept in clear in memory; Settings encrypts it only when writing the file.
			Settings.Instance.Password = passwordTextBox.Text;
			Settings.Instance.ReportsFolderPath = reportsFolderTextBox.Text;
		}

		#endregion /EVENTS

		#region COMPONENTS

		private void InitializeComponent()
		{
			applicationComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
			serverTextBox = new TextBox();
			databaseTextBox = new TextBox();
			userTextBox = new TextBox();
			passwordTextBox = new TextBox { UseSystemPasswordChar = true };
			reportsFolderTextBox = new TextBox();
			okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
			cancelButton = new Button { Text = "Annuler", DialogResult = DialogResult.Cancel };
			var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(8) };
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
			SuspendLayout();
			// 
			// table
			// 
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			AddRow(table, "Application par défaut", applicationComboBox);
			AddRow(table, "Serveur", serverTextBox);
			AddRow(table, "Base de données", databaseTextBox);
			AddRow(table, "Utilisateur", userTextBox);
			AddRow(table, "Mot de passe", passwordTextBox);
			AddRow(table, "Dossier des rapports", reportsFolderTextBox);
			// 
			// buttons
			// 
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);
			okButton.Click += new EventHandler(okButton_Click);
			// 
			// SettingsForm
			// 
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new System.Drawing.Size(460, 230);
			Controls.Add(table);
			Controls.Add(buttons);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Paramètres";
			ResumeLayout(false);
		}

		/// <summary>
		/// The panel has two columns and fills them left to right, so each call adds one
		/// label-and-control row, in the order the calls are made.
		/// </summary>
		private static void AddRow(TableLayoutPanel table, string label, Control control)
		{
			control.Dock = DockStyle.Fill;
			table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
			table.Controls.Add(control);
		}

		#endregion /COMPONENTS
	}
}
