using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Autodesk.Revit.DB;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Torlezo.Tests
{
    /// <summary>
    /// Each test builds the sample model, passes a command, the text that the stub task dialog
    /// turns into Yes or No, and a callback acting on the command's form, then checks the model,
    /// the printed text and any files written. Test parallelization is turned off for the assembly
    /// because the stub Word's Running counter is static and console input and output belong to the
    /// whole process.
    /// </summary>
    public class CommandTests
    {
        [Fact]
        public void Co2VisualAddsTheParametersAndJoinsCategoriesAndExportOnOneList()
        {
            var doc = Ui.Sample();
            List<string> rows = null;
            Ui.Run<Frontpage_controle>(Ui.Execute(new Co2Visual(), doc), "yes\n", async front =>
            {
                Ui.Click(front, "btnLcaCat");
                var grid = (DataGridView)Ui.Find(front, "dataGridView2");
                // The row whose first cell is "Loft gips" gets "Andet" in its third cell, which
                // should reach the export list as "Andet|Loft gips".
                grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "Loft gips").Cells[2].Value = "Andet";
                Ui.Click(front, "btnSave");
                Assert.Empty(Ui.Find(front, "pnlContent").Controls);
                Ui.Click(front, "btnExport");
                var view = (ObjectListView)Ui.Find(front, "objView");
                // SubItems[0] of a ListViewItem is the item's own text, so SubItems[2] is the
                // third column, and each row reads "column 1|column 3".
                rows = view.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[2].Text).ToList();
                await Task.Yield();
            });

            Assert.Equal(7, doc.ParameterBindings.Definitions.Count(d => d.Name.StartsWith("K-")));
            Assert.Equal(8, rows.Count);
            Assert.Contains("Andet|Loft gips", rows);
            Assert.Contains("Vinduer, døre, glasfacader|Dør 900x2100", rows);
        }

        [Fact]
        public void Co2VisualRefusedOpensNothing()
        {
            var doc = Ui.Sample();
            var printed = Ui.Run<Frontpage_controle>(Ui.Execute(new Co2Visual(), doc), "no\n", front => Task.FromResult(0));

            // The stub TaskDialog.Show(title, text) prints "[title] text", so this checks that a
            // dialog titled Fejl was shown.
            Assert.Contains("[Fejl]", printed);
            Assert.Empty(doc.ParameterBindings.Definitions);
        }

        [Fact]
        public void CreateKeynoteCreatesTheMissingMaterialsOnce()
        {
            var doc = Ui.Sample();
            Task Fetch(FormReloadKey form)
            {
                Ui.Click(form, "btnFetch");
                // "aterialer" matches both "4 Materialer tilføjet" and "ingen nye materialer", so
                // one condition serves both runs.
                return Ui.Until(() => Ui.Output.ToString().Contains("aterialer"));
            }
            // Both runs share one document, so the second must find the four materials the first
            // added.
            var first = Ui.Run<FormReloadKey>(Ui.Execute(new CreateKeynote(), doc), "", Fetch);
            var second = Ui.Run<FormReloadKey>(Ui.Execute(new CreateKeynote(), doc), "", Fetch);

            // The stub collector keeps the document's element order and Add appends, so created[2]
            // is the third material added, the one with URL "2003".
            var created = new FilteredElementCollector(doc).OfClass(typeof(Material)).Cast<Material>()
                .Where(m => m.get_Parameter(BuiltInParameter.ASSET_CATEGORY).AsString() == "Torlezo").ToList();
            Assert.Contains("4 Materialer tilføjet", first);
            Assert.Contains("ingen nye materialer", second);
            Assert.Equal(new[] { "2001", "2002", "2003", "2004" }, created.Select(m => m.get_Parameter(BuiltInParameter.ALL_MODEL_URL).AsString()));
            Assert.Equal("Gulvbelægning", created[2].get_Parameter(BuiltInParameter.KEYNOTE_PARAM).AsString());
        }

        [Fact]
        public void SettingsFormShowWritesOneDescriptionPerPartAndLinksIt()
        {
            var doc = Ui.Sample();
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var printed = Ui.Run<FormSettingPage>(Ui.Execute(new SettingsFormShow(), doc), "yes\n", async page =>
            {
                var grid = (DataGridView)Ui.Find(page, "dataGridView1");
                grid.Rows[0].Cells["Kap1"].Value = "Murværk: massivt";
                Ui.Find(page, "txtFolder").Text = folder;
                Ui.Click(page, "btnCreate");
                await Task.Yield();
            });

            Assert.Contains("Oprettet: 6 beskrivelser", printed);
            Assert.Equal(6, Directory.GetFiles(folder, "*.docx").Length);
            // Back at 0 only when every Word Application started was also quit.
            Assert.Equal(0, Microsoft.Office.Interop.Word.Application.Running);
            var text = DocumentText(Path.Combine(folder, "21.01 Ydervæg tegl-beton 400.docx"));
            Assert.Contains("21.01 Ydervæg tegl-beton 400", text);
            // In DocumentText a w:tab becomes "\t", so each "\t\t" here is two tab elements in the
            // paragraph.
            Assert.Contains("Basis:\t\tMurværk:\t\tmassivt", text);
            Assert.DoesNotContain("<", text);
            Assert.Equal(folder + "\\21.01 Ydervæg tegl-beton 400.docx",
                doc.GetElement(new ElementId(100)).get_Parameter(BuiltInParameter.ALL_MODEL_URL).AsString());
        }

        /// <summary>
        /// Matches elements by local name only and joins paragraphs with "\n". A paragraph nested
        /// in another adds its text to both, unlike the stub Word, which joins with "\r" and reads
        /// only a paragraph's own runs.
        /// </summary>
        private static string DocumentText(string path)
        {
            using (var zip = ZipFile.OpenRead(path))
            using (var reader = new StreamReader(zip.GetEntry("word/document.xml").Open()))
            {
                var xml = System.Xml.Linq.XDocument.Parse(reader.ReadToEnd());
                return string.Join("\n", xml.Descendants().Where(e => e.Name.LocalName == "p").Select(p =>
                    string.Concat(p.Descendants().Select(e => e.Name.LocalName == "t" ? e.Value : e.Name.LocalName == "tab" ? "\t" : ""))));
            }
        }
    }
}
