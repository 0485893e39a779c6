/*
 * Drives the two import forms against the test database and checks what reached its tables. Names
 * carry a GUID so they cannot clash with earlier runs, and counts are compared before and after
 * because the tables are never emptied. The prospect tests show both outcomes of Utils.Insert's
 * single transaction. Two valid rows both land and the grid is cleared. One row without a name
 * makes the database refuse the insert: the message reports the failure, the grid keeps its rows,
 * and Prospect's count stays the same. The order test checks that generated rows use existing ids
 * and quantities from 1 to 10.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using SDKTool.Forms;
using SDKTool.Helpers;

namespace SDKTool.Tests
{
    public class ImportTests : UiTest
    {
        private static int[] Ids(string sql)
        {
            // Convert.ToInt32 accepts whatever integer type the driver returns for the id.
            return Utils.GetTable(sql).Rows.Cast<DataRow>().Select(row => Convert.ToInt32(row[0])).ToArray();
        }

        private static string[] ProspectNames()
        {
            return Utils.GetTable("SELECT Name FROM Prospect").Rows.Cast<DataRow>().Select(row => (string)row[0]).ToArray();
        }

        [Test]
        public void ProspectsTypedInAreImportedIntoProspect()
        {
            string name = "Prospect " + Guid.NewGuid();
            using (var form = new ImportProspectsForm())
            {
                form.Show();
                var prospects = Find<DataGridView>(form).Rows;
                prospects.Add(name, "a@exemple.fr");
                // A null e-mail is accepted, so only the name is required.
                prospects.Add(name + " bis", null);

                Assert.AreEqual(new[] { "2 prospect(s) importé(s) dans OpenLine" },
                    Dialogs(() => Find<Button>(form, "Importer dans OpenLine").PerformClick()));
                // Rows.Clear leaves only the new-row placeholder, hence a count of 1.
                Assert.AreEqual(1, prospects.Count);
            }
            CollectionAssert.IsSubsetOf(new[] { name, name + " bis" }, ProspectNames());
        }

        [Test]
        public void AProspectWithNoNameIsRefusedAndNothingIsImported()
        {
            string name = "Prospect " + Guid.NewGuid();
            int before = ProspectNames().Length;
            using (var form = new ImportProspectsForm())
            {
                form.Show();
                var prospects = Find<DataGridView>(form).Rows;
                prospects.Add(name, "a@exemple.fr");
                prospects.Add(null, "b@exemple.fr");

                var messages = Dialogs(() => Find<Button>(form, "Importer dans OpenLine").PerformClick());
                Assert.AreEqual(1, messages.Count);
                StringAssert.StartsWith("Aucun prospect n'a été importé", messages[0]);
                // The two typed rows plus the placeholder remain, because a failed import clears
                // nothing.
                Assert.AreEqual(3, prospects.Count);
            }
            Assert.AreEqual(before, ProspectNames().Length);
        }

        [Test]
        public void GeneratedOrdersReferToCustomersAndItemsAndAreImportedIntoSaleOrder()
        {
            int before = Ids("SELECT Id FROM SaleOrder").Length;
            using (var form = new ImportOrdersForm())
            {
                form.Show();
                Find<NumericUpDown>(form).Value = 5;
                Find<Button>(form, "Générer").PerformClick();
                var orders = ((DataTable)Find<DataGridView>(form).DataSource).Rows.Cast<DataRow>().ToList();
                Assert.AreEqual(5, orders.Count);
                // Each generated customer id must be one of the ids in Customer, and below each
                // item id one of those in Item.
                Assert.That(orders.Select(order => order[0]), Is.All.AnyOf(Ids("SELECT Id FROM Customer").Cast<object>().ToArray()));
                Assert.That(orders.Select(order => order[2]), Is.All.AnyOf(Ids("SELECT Id FROM Item").Cast<object>().ToArray()));
                Assert.That(orders.Select(order => (int)order[4]), Is.All.InRange(1, 10));

                Assert.AreEqual(new[] { "5 commande(s) importée(s) dans OpenLine" },
                    Dialogs(() => Find<Button>(form, "Importer dans OpenLine").PerformClick()));
            }
            // Exactly the five generated rows were added to SaleOrder.
            Assert.AreEqual(before + 5, Ids("SELECT Id FROM SaleOrder").Length);
        }
    }
}
