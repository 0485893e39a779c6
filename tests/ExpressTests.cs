/*
 * Tests the report tree and the two express forms against a throwaway reports folder. Each test
 * gets a fresh temp folder holding a subfolder with a nested empty folder, two .rpt files and a
 * .txt file, and Settings.Instance points at it. The log path is also exported as OPENLINE_LOG;
 * launch tests compare the line that WaitForLog reads from it with the expected arguments. The
 * forms' database queries depend on UiTest's setup.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CrystalReportsTool.Classes;
using CrystalReportsTool.Controls;
using NUnit.Framework;
using SDKTool.Classes;
using SDKTool.Forms;

namespace SDKTool.Tests
{
    public class ExpressTests : UiTest
    {
        private string folder;
        private string log;

        [SetUp]
        public void MakeReportsFolder()
        {
            folder = Path.Combine(Path.GetTempPath(), "rapports-" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(folder, "Etiquettes", "Anciennes"));
            // notes.txt checks that files other than .rpt are left out of the tree.
            File.WriteAllText(Path.Combine(folder, "Standard.rpt"), "");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "");
            File.WriteAllText(Path.Combine(folder, "Etiquettes", "Petite.rpt"), "");
            Settings.Instance.ReportsFolderPath = folder;
            log = Path.Combine(folder, "openline.log");
            Environment.SetEnvironmentVariable("OPENLINE_LOG", log);
        }

        [TearDown]
        public void RemoveReportsFolder()
        {
            // The recursive delete also removes the log file, which lives inside the folder.
            Directory.Delete(folder, true);
        }

        [Test]
        public void CrystalTreeViewShowsFoldersAndReports()
        {
            using (var tree = new CrystalTreeView())
            {
                tree.Load();
                // A single root node stands for the reports folder. Below it the folder
                // "Etiquettes" comes before the report "Standard", shown without its extension.
                TreeNode root = tree.Nodes.Cast<TreeNode>().Single();
                Assert.AreEqual(new[] { "Etiquettes", "Standard" }, root.Nodes.Cast<TreeNode>().Select(node => node.Text));
                TreeNode labels = root.Nodes[0];
                // A folder's children are only checked after expanding it, which fills them.
                labels.Expand();
                Assert.AreEqual(new[] { "Anciennes", "Petite" }, labels.Nodes.Cast<TreeNode>().Select(node => node.Text));

                tree.SelectedNode = labels.Nodes[1];
                // A report node returns its full file path; a folder node returns null.
                Assert.AreEqual(Path.Combine(folder, "Etiquettes", "Petite.rpt"), tree.SelectedReportPath);
                tree.SelectedNode = labels;
                Assert.IsNull(tree.SelectedReportPath);

                labels.Collapse();
                // Collapsing replaces a folder's children with a single "." placeholder.
                Assert.AreEqual(new[] { "." }, labels.Nodes.Cast<TreeNode>().Select(node => node.Text));
            }
        }

        [Test]
        public void CrystalTreeViewOnAMissingFolderThrows()
        {
            // Load on a folder that does not exist must throw CrystalReportsException.
            Settings.Instance.ReportsFolderPath = Path.Combine(folder, "absent");
            using (var tree = new CrystalTreeView())
                Assert.Throws<CrystalReportsException>(() => tree.Load());
        }

        [Test]
        public void ImprimerLaunchesTheApplicationWithTheReportAndTheItem()
        {
            using (var form = new PrintExpressForm())
            {
                form.Show();
                var tree = Find<CrystalTreeView>(form);
                var items = Find<DataGridView>(form);
                // The test database is expected to hold exactly three items.
                Assert.AreEqual(3, items.Rows.Count);
                items.CurrentCell = items.Rows[1].Cells[0];

                // With a folder selected the path is null, so printing shows one message and
                // launches nothing, which is why no log file exists.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                Assert.AreEqual(new[] { "Sélectionnez un article et un rapport à imprimer" },
                    Dialogs(() => Find<Button>(form, "Imprimer").PerformClick()));
                Assert.IsFalse(File.Exists(log));

                tree.Nodes[0].Nodes[0].Expand();
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[1];
                Find<Button>(form, "Imprimer").PerformClick();
                // The expected line has no quotes because the quoted path reaches the application
                // as a single argument.
                Assert.AreEqual("-print " + Path.Combine(folder, "Etiquettes", "Petite.rpt") + " " + items.Rows[1].Cells["Id"].Value,
                    WaitForLog(log));
            }
        }

        [Test]
        public void OuvrirLaunchesTheApplicationWithTheCustomer()
        {
            using (var form = new OpenExpressForm())
            {
                form.Show();
                var customers = Find<DataGridView>(form);
                // Third row, so the test database needs at least three customers.
                customers.CurrentCell = customers.Rows[2].Cells[0];
                Find<Button>(form, "Ouvrir la fiche").PerformClick();
                Assert.AreEqual("-open " + customers.Rows[2].Cells["Id"].Value, WaitForLog(log));
            }
        }
    }
}
