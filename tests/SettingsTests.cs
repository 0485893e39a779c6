/*
 * Tests the encryption round trip, saving to Settings.xml, a failed write, the settings dialog and
 * MainForm's guards. UiTest's setup fills Settings.Instance with the test database values.
 * Instance is a single object for the whole process, so any value a setup does not overwrite
 * carries over between tests. The save test checks that the file lacks the clear password, yet
 * reading it back through EncryptedPassword restores it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CrystalReportsTool.Helpers;
using NUnit.Framework;
using SDKTool.Classes;
using SDKTool.Forms;

namespace SDKTool.Tests
{
    public class SettingsTests : UiTest
    {
        /// <summary>
        /// Expected to be the file Settings writes, which holds when the test directory is the
        /// program's base directory.
        /// </summary>
        private static readonly string SettingsFile = Path.Combine(TestContext.CurrentContext.TestDirectory, "Settings.xml");

        [Test]
        public void CryptHelperDecryptsWhatItEncrypted()
        {
            Assert.AreEqual("secret", CryptHelper.Decrypt(CryptHelper.Encrypt("secret")));
        }

        [Test]
        public void SettingsAreSavedWithTheirPasswordEncryptedAndReadBack()
        {
            Settings.Instance.Password = "motdepasse";
            Settings.Instance.ReportsFolderPath = "/tmp/rapports";
            Settings.Instance.Save();

            StringAssert.DoesNotContain("motdepasse", File.ReadAllText(SettingsFile));
            using (var reader = new StreamReader(SettingsFile))
            {
                var read = (Settings)new XmlSerializer(typeof(Settings)).Deserialize(reader);
                // The first four values come from UiTest's setup and the password is decrypted on
                // reading.
                Assert.AreEqual(new[] { "openline", "localhost", "openline", "sdktool", "motdepasse", "/tmp/rapports" },
                    new[] { read.Executable, read.Server, read.Database, read.User, read.Password, read.ReportsFolderPath });
            }
        }

        [Test]
        public void SaveThatCannotWriteThrowsSDKException()
        {
            File.Delete(SettingsFile);
            // A directory at the file's path makes the StreamWriter fail; Save wraps either
            // exception it catches into an SDKException.
            Directory.CreateDirectory(SettingsFile);
            try
            {
                Assert.Throws<SDKException>(() => Settings.Instance.Save());
            }
            finally
            {
                // Removing the directory lets later saves write the file again.
                Directory.Delete(SettingsFile);
            }
        }

        [Test]
        public void SettingsFormListsTheCompatibleApplicationsAndOkStoresThePick()
        {
            Settings.Instance.Executable = null;
            using (var form = new SettingsForm())
            {
                form.Show();
                var applications = Find<ComboBox>(form);
                // The CompatibleProducts.xml beside the tests lists exactly one application,
                // displayed by its Name.
                Assert.AreEqual("OpenLine", applications.GetItemText(applications.Items.Cast<object>().Single()));
                applications.SelectedIndex = 0;
                // Find searches depth first and returns the first TextBox, the server box, because
                // AddRow adds it before the other text boxes.
                Find<TextBox>(form).Text = "serveur";
                Find<Button>(form, "OK").PerformClick();
                // A click on a button carrying DialogResult.OK sets the form's DialogResult after
                // okButton_Click has copied the fields.
                Assert.AreEqual(DialogResult.OK, form.DialogResult);
            }
            // "openline" is the Executable of the picked application.
            Assert.AreEqual(new[] { "openline", "serveur" }, new[] { Settings.Instance.Executable, Settings.Instance.Server });
        }

        [Test]
        public void ToolButtonsRefuseWhileTheApplicationOrTheConnectionIsUnset()
        {
            using (var form = new MainForm())
            {
                form.Show();
                // Set after Show so the check happens when the button is clicked.
                Settings.Instance.Executable = null;
                Assert.AreEqual(new[] { "L'application par défaut doit être définie dans les paramètres" },
                    Dialogs(() => Find<Button>(form, "Badgeuse Magique").PerformClick()));
                Settings.Instance.Executable = "openline";
                // An empty Server fails the connection check even though the executable is set.
                Settings.Instance.Server = "";
                Assert.AreEqual(new[] { "Les paramètres de connexion à la source de données doivent être définis." },
                    Dialogs(() => Find<Button>(form, "Aperçu rapide").PerformClick()));
            }
        }
    }
}
