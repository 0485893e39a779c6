/*
 * Main menu window of the tool. Each of the four tool buttons first calls CheckSettings, then
 * opens its own form as a modal dialog, which the using block disposes once it closes. The
 * settings button instead checks only that the compatible products file exists, and saves the
 * shared Settings.Instance singleton after an OK result. Nothing happens if the user clicks a tool
 * button before settings are defined, apart from the message CheckSettings shows.
 */
#region

using System;
using System.IO;
using System.Windows.Forms;
using SDKTool.Classes;
using SDKTool.Helpers;

#endregion

namespace SDKTool.Forms
{
	public class MainForm : Form
	{
		#region CONTROLS

		private Button importFormButton;
		private Button printFormButton;
		private Button openFormButton;
		private TextBox importDescriptionTextBox;
		private TextBox printDescriptionTextBox;
		private TextBox openDescriptionTextBox;
		private Button settingsButton;
		private Button closeButton;
		private Button ordersButton;
		private TextBox ordersDescriptionTextBox;
		private System.ComponentModel.IContainer components = null;

		#endregion /CONTROLS

		#region FORM

		public MainForm()
		{
			// Initialize form's components
			InitializeComponent();
		}

		#endregion /FORM

		#region EVENTS

		private void importFormButton_Click(object sender, EventArgs e)
		{
			// Check that the settings are defined
			if (!CheckSettings()) return;
			// Show form
			using (var form = new ImportProspectsForm())
			{
				// ShowDialog blocks here until the tool form closes, so the menu cannot start a
				// second tool while one is open. No owner is passed here, unlike the settings
				// dialog, which is given this form.
				form.ShowDialog();
			}
		}

		private void settingsButton_Click(object sender, EventArgs e)
		{
			// Compatible Apps file exists?
			if (!File.Exists(Utils.CompatibleProductsFile))
			{
				// Without this file the settings can never be edited from here, so tool buttons
				// rejected by CheckSettings stay rejected until the file exists.
				MessageBox.Show("Le fichier contenant les applications compatibles est absent. La fenêtre des paramètres ne peut être ouverte");
				return;
			}
			// Show form
			using (var form = new SettingsForm())
			{
				// Nothing is saved unless the dialog returns OK. Only SDKException is caught here;
				// other save errors propagate.
				if (form.ShowDialog(this) != DialogResult.OK) return;
				// Save settings
				try
				{
					// Save works on the same singleton the dialog was shown over. On an
					// SDKException its message is shown and the menu simply stays open.
					Settings.Instance.Save();
				}
				catch (SDKException exc)
				{
					MessageBox.Show(exc.Message);
				}
			}
		}

		private void printFormButton_Click(object sender, EventArgs e)
		{
			// Check that the settings are defined
			if (!CheckSettings()) return;
			// Show form
			using (var form = new PrintExpressForm())
			{
				form.ShowDialog();
			}
		}

		private void openFormButton_Click(object sender, EventArgs e)
		{
			// Check that the settings are defined
			if (!CheckSettings()) return;
			// Show form
			using (var form = new OpenExpressForm())
			{
				form.ShowDialog();
			}
		}

		private void ordersButton_Click(object sender, EventArgs e)
		{
			// Check that the settings are defined
			if (!CheckSettings()) return;
			// Show form
			using (var form = new ImportOrdersForm())
			{
				form.ShowDialog();
			}
		}

		/// <summary>
		/// Checks the default application before the connection settings and stops at the first
		/// missing one. Every tool button calls this first; the settings button does not, so
		/// settings stay reachable while unset.
		/// </summary>
		private bool CheckSettings()
		{
			// Is requested data defined?
			if (!Utils.IsExecutableDefined)
			{
				MessageBox.Show("L'application par défaut doit être définie dans les paramètres");
				return false;
			}
			if (!Utils.IsSettingsDefined)
			{
				MessageBox.Show("Les paramètres de connexion à la source de données doivent être définis.");
				return false;
			}
			// Reached only when both the executable and the connection settings checks pass.
			return true;
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion /EVENTS

		#region COMPONENTS

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a fixed-size window, with equal minimum and maximum sizes and no control box, so
		/// Fermer closes it.
		/// </summary>
		private void InitializeComponent()
		{
			importFormButton = new Button();
			printFormButton = new Button();
			openFormButton = new Button();
			importDescriptionTextBox = new TextBox();
			printDescriptionTextBox = new TextBox();
			openDescriptionTextBox = new TextBox();
			settingsButton = new Button();
			closeButton = new Button();
			ordersButton = new Button();
			ordersDescriptionTextBox = new TextBox();
			SuspendLayout();
			// 
			// importFormButton
			// 
			importFormButton.Font = new System.Drawing.Font("Lucida Sans Unicode", 12F);
			importFormButton.Location = new System.Drawing.Point(71, 32);
			importFormButton.Name = "importFormButton";
			importFormButton.Size = new System.Drawing.Size(200, 50);
			importFormButton.TabIndex = 0;
			importFormButton.Text = "Badgeuse Magique";
			importFormButton.UseVisualStyleBackColor = true;
			importFormButton.Click += new EventHandler(importFormButton_Click);
			// 
			// printFormButton
			// 
			printFormButton.Font = new System.Drawing.Font("Lucida Sans Unicode", 12F);
			printFormButton.Location = new System.Drawing.Point(71, 206);
			printFormButton.Name = "printFormButton";
			printFormButton.Size = new System.Drawing.Size(200, 50);
			printFormButton.TabIndex = 1;
			printFormButton.Text = "Etiquette Express";
			printFormButton.UseVisualStyleBackColor = true;
			printFormButton.Click += new EventHandler(printFormButton_Click);
			// 
			// openFormButton
			// 
			openFormButton.Font = new System.Drawing.Font("Lucida Sans Unicode", 12F);
			openFormButton.Location = new System.Drawing.Point(71, 291);
			openFormButton.Name = "openFormButton";
			openFormButton.Size = new System.Drawing.Size(200, 50);
			openFormButton.TabIndex = 2;
			openFormButton.Text = "Aperçu rapide";
			openFormButton.UseVisualStyleBackColor = true;
			openFormButton.Click += new EventHandler(openFormButton_Click);
			// 
			// importDescriptionTextBox
			// 
			importDescriptionTextBox.BorderStyle = BorderStyle.None;
			importDescriptionTextBox.Font = new System.Drawing.Font("Lucida Sans Unicode", 10F);
			importDescriptionTextBox.Location = new System.Drawing.Point(352, 32);
			importDescriptionTextBox.Multiline = true;
			importDescriptionTextBox.Name = "importDescriptionTextBox";
			importDescriptionTextBox.ReadOnly = true;
			importDescriptionTextBox.Size = new System.Drawing.Size(400, 50);
			importDescriptionTextBox.TabIndex = 3;
			importDescriptionTextBox.Text = "- Créer des prospects\r\n- Importer les prospects dans OpenLine\r\n";
			// 
			// printDescriptionTextBox
			// 
			printDescriptionTextBox.BorderStyle = BorderStyle.None;
			printDescriptionTextBox.Font = new System.Drawing.Font("Lucida Sans Unicode", 10F);
			printDescriptionTextBox.Location = new System.Drawing.Point(352, 206);
			printDescriptionTextBox.Multiline = true;
			printDescriptionTextBox.Name = "printDescriptionTextBox";
			printDescriptionTextBox.ReadOnly = true;
			printDescriptionTextBox.Size = new System.Drawing.Size(400, 50);
			printDescriptionTextBox.TabIndex = 4;
			printDescriptionTextBox.Text = "- Lister les articles\r\n- Imprimer un article sélectionné";
			// 
			// openDescriptionTextBox
			// 
			openDescriptionTextBox.BorderStyle = BorderStyle.None;
			openDescriptionTextBox.Font = new System.Drawing.Font("Lucida Sans Unicode", 10F);
			openDescriptionTextBox.Location = new System.Drawing.Point(352, 291);
			openDescriptionTextBox.Multiline = true;
			openDescriptionTextBox.Name = "openDescriptionTextBox";
			openDescriptionTextBox.ReadOnly = true;
			openDescriptionTextBox.Size = new System.Drawing.Size(400, 50);
			openDescriptionTextBox.TabIndex = 5;
			openDescriptionTextBox.Text = "- Afficher la liste des clients\r\n- Ouvrir la fiche du client sélectionné";
			// 
			// settingsButton
			// 
			settingsButton.Font = new System.Drawing.Font("Lucida Sans Unicode", 12F);
			settingsButton.Location = new System.Drawing.Point(448, 392);
			settingsButton.Name = "settingsButton";
			settingsButton.Size = new System.Drawing.Size(120, 40);
			settingsButton.TabIndex = 6;
			settingsButton.Text = "Paramètres";
			settingsButton.UseVisualStyleBackColor = true;
			settingsButton.Click += new EventHandler(settingsButton_Click);
			// 
			// closeButton
			// 
			closeButton.Font = new System.Drawing.Font("Lucida Sans Unicode", 12F);
			closeButton.Location = new System.Drawing.Point(592, 392);
			closeButton.Name = "closeButton";
			closeButton.Size = new System.Drawing.Size(120, 40);
			closeButton.TabIndex = 7;
			closeButton.Text = "Fermer";
			closeButton.UseVisualStyleBackColor = true;
			closeButton.Click += new EventHandler(closeButton_Click);
			// 
			// ordersButton
			// 
			ordersButton.Font = new System.Drawing.Font("Lucida Sans Unicode", 12F);
			ordersButton.Location = new System.Drawing.Point(71, 118);
			ordersButton.Name = "ordersButton";
			ordersButton.Size = new System.Drawing.Size(200, 50);
			ordersButton.TabIndex = 8;
			ordersButton.Text = "Commande en ligne";
			ordersButton.UseVisualStyleBackColor = true;
			ordersButton.Click += new EventHandler(ordersButton_Click);
			// 
			// ordersDescriptionTextBox
			// 
			ordersDescriptionTextBox.BorderStyle = BorderStyle.None;
			ordersDescriptionTextBox.Font = new System.Drawing.Font("Lucida Sans Unicode", 10F);
			ordersDescriptionTextBox.Location = new System.Drawing.Point(352, 118);
			ordersDescriptionTextBox.Multiline = true;
			ordersDescriptionTextBox.Name = "ordersDescriptionTextBox";
			ordersDescriptionTextBox.ReadOnly = true;
			ordersDescriptionTextBox.Size = new System.Drawing.Size(400, 50);
			ordersDescriptionTextBox.TabIndex = 9;
			ordersDescriptionTextBox.Text = "- Générer des commandes\r\n- Importer les commandes dans OpenLine\r\n";
			// 
			// MainForm
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(749, 444);
			ControlBox = false;
			Controls.Add(ordersDescriptionTextBox);
			Controls.Add(ordersButton);
			Controls.Add(closeButton);
			Controls.Add(settingsButton);
			Controls.Add(openDescriptionTextBox);
			Controls.Add(printDescriptionTextBox);
			Controls.Add(importDescriptionTextBox);
			Controls.Add(openFormButton);
			Controls.Add(printFormButton);
			Controls.Add(importFormButton);
			MaximumSize = new System.Drawing.Size(765, 480);
			MinimumSize = new System.Drawing.Size(765, 480);
			Name = "MainForm";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "PRIVIVAN OpenLine SDK";
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion /COMPONENTS
	}
}
