/*
 * Exercises the part lists read from the sample model. SampleParts loads a fresh copy through
 * Ui.Sample, which also sets GlobalParam.dcmt, and fills one list first with building parts and
 * then with windows and doors. The tests check the listed types, the CO2 amounts chosen by product
 * unit, the files the export dialog writes, the moving of surface finish layers and the
 * please-wait window. Dialog and async work runs through Ui on its single STA thread, and printed
 * messages are read back from Ui.Output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Torlezo.Tests
{
    public class PartTests
    {
        /// <summary>
        /// Each call copies the sample file to a new temporary path before loading it, so one
        /// test's changes to the model never reach another test.
        /// </summary>
        private static List<BygningsdeleKeynote> SampleParts()
        {
            var doc = Ui.Sample();
            SharedParams.CreateParam();
            var parts = new List<BygningsdeleKeynote>();
            // Both getters append to the same list, so the six building part types come before the
            // two window and door types, as the category order in the first test shows.
            GetBuildingparts.GetTypes(doc, parts);
            GetWindowDoors.GetTypes(doc, parts);
            return parts;
        }

        [Fact]
        public void GetTypesListsEachTypeWithItsCategoryQuantityAndLayers()
        {
            var parts = SampleParts();

            Assert.Equal(new[] { "Ydervægge", "Indervægge", "Dæk", "Terrændæk", "Dæk", "Tage", "Vinduer, døre, glasfacader", "Vinduer, døre, glasfacader" },
                parts.Select(p => p.LcaCat));
            var wall = parts[0];
            Assert.Equal(75.0, wall.MetricUnit, 2);
            Assert.Equal("Murer", wall.KoteEP);
            Assert.Equal(48.5, wall.Co2Impactm2);
            Assert.Equal("Torlezo 3/3", wall.Source);
            var inner = parts[1];
            Assert.Equal(new[] { "1004", "1005", "1002", "1004", "1005" }, inner.ListLayers.Select(l => l.Url));
            // Layer numbers repeat where two layers share a position: the first pair of layers
            // both get 1 and the last pair both get 3.
            Assert.Equal(new[] { 1.0, 1, 2, 3, 3 }, inner.ListLayers.Select(l => l.LayerNumber));
            Assert.Equal("Ikke tildelt", inner.KoteEP);
            var door = parts[6];
            Assert.Equal(3, door.MetricUnit);
            Assert.Equal(new[] { "1006", "1010", "1007" }, door.ListLayers.Select(l => l.Url));
            Assert.Equal(1.89, door.ListLayers[0].UnitArea, 2);
            Assert.Equal(6.0, door.ListLayers[0].UnitPerimeter, 2);

            // A floor type whose Function is Exterior is a slab on ground.
            GlobalParam.dcmt.GetElement(new Autodesk.Revit.DB.ElementId(110)).get_Parameter(Autodesk.Revit.DB.BuiltInParameter.FUNCTION_PARAM).Set("Exterior");
            // GetTypes appends to the list it is given, so a new list keeps the earlier read out
            // of the result; index 2 is the floor type that was listed as Dæk before the change.
            var again = new List<BygningsdeleKeynote>();
            GetBuildingparts.GetTypes(GlobalParam.dcmt, again);
            Assert.Equal("Terrændæk", again[2].LcaCat);
        }

        [Fact]
        public void GetCo2InfoTakesTheAmountByTheProductsUnit()
        {
            ApiMaterial Product(string id, string unit) => new ApiMaterial { id = id, co2_unit = unit };
            var info = new ApiHttpHeader { Data = new List<ApiMaterial> { Product("1", "m"), Product("2", "M2"), Product("3", "m3"), Product("4", "kg") } };
            LayerList Layer(string url) => new LayerList { Url = url, UnitPerimeter = 6, UnitArea = 2, UnitThickness = 0.25, UnitVolume = 3, UnitValue = -1 };
            // The null id and the id "9" have no matching product in the data.
            var layers = new[] { "1", "2", "3", "4", null, "9" }.Select(Layer).ToList();

            GetBuildingpartsWithLayers.GetCo2Info(layers, info);

            // Worked through: m takes the perimeter 6, M2 the area 2, m3 the area times the
            // thickness, 2 × 0.25 = 0.5, rather than the volume, and kg takes the volume 3; the
            // last two layers keep their -1.
            Assert.Equal(new[] { 6, 2, 0.5, 3, -1, -1 }, layers.Select(l => l.UnitValue));
        }

        [Fact]
        public void ExportsWriteTheTickedPartsWithTheirProducts()
        {
            var parts = SampleParts();
            // A new random folder keeps this run's files apart from any earlier ones.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string single = null;
            var printed = Ui.Run<FormEnvExport>(() => new FormEnvExport(parts, GlobalParam.dcmt).ShowDialog(), "", async form =>
            {
                foreach (ListViewItem item in ((ObjectListView)Ui.Find(form, "objView")).Items)
                    item.Checked = item.SubItems[2].Text == "Ydervæg tegl-beton 400" || item.SubItems[2].Text == "Dør 900x2100";
                Ui.Find(form, "txtBrowse").Text = folder;
                Ui.Click(form, "btnExport");
                // Waiting for both the message and the hidden progress label lets the export
                // finish before the next click; Until gives up after about ten seconds, 500 waits
                // of 20 ms.
                await Ui.Until(() => Ui.Output.ToString().Contains("Succes") && !Ui.Find(form, "lblProgress").Visible);
                single = Ui.Output.ToString();
                Ui.Click(form, "btnExportGroup");
                await Ui.Until(() => Ui.Output.ToString().Contains("Konstruktioner") && !Ui.Find(form, "lblProgress").Visible);
            });

            Assert.Contains("Oprettet: 2 Bygningsdele  \n Fejl: 1 Materialer fejlede", single);
            // The text after the single export's output is what the group export printed.
            Assert.Contains("Oprettet: 2 Bygningsdele", printed.Substring(single.Length));
            // Reads the first edge's amount from each entry that has one and rounds it to three
            // places.
            double[] Amounts(JArray file) => file.Select(x => x.SelectToken("Edge[0].ConstructionToProduct.amount"))
                .Where(a => a != null).Select(a => Math.Round((double)a, 3)).ToArray();
            var wall = JArray.Parse(File.ReadAllText(Path.Combine(folder, "Ydervæg tegl-beton 400.lb5cstr")));
            Assert.Equal(new[] { 1, 0.19, 0.15 }, Amounts(wall));
            Assert.Equal("M2", (string)wall[0].SelectToken("Node.Construction.unit"));
            var door = JArray.Parse(File.ReadAllText(Path.Combine(folder, "Dør 900x2100.lb5cstr")));
            Assert.Equal(new[] { 6.0, 1 }, Amounts(door));
            var walls = JArray.Parse(File.ReadAllText(Path.Combine(folder, "Ydervægge.lb5elm")));
            // The element amount equals the wall quantity of 75 that the first test checks.
            Assert.Equal(75.0, (double)walls[2].SelectToken("Edge[0].ElementToConstruction.amount"), 2);
            Assert.Equal(new[] { 1, 0.19, 0.15 }, Amounts(walls));
            Assert.True(File.Exists(Path.Combine(folder, "Vinduer, døre, glasfacader.lb5elm")));

            // A group missing from the category list takes the "Andet" id, also after a known group.
            JsonWrite.LcaBuildingPart(new[] { "Tage", "Vand" }.Select(g => new ExportLcaList { group = g, tName = g }).ToList(), folder);
            var water = JArray.Parse(File.ReadAllText(Path.Combine(folder, "Vand.lb5elm")));
            Assert.Equal("069983d0-d08b-405b-b816-d28ca9648956", (string)water[1].SelectToken("Edge[1]"));
        }

        [Fact]
        public void FinishLayerMovesTheSurfaceFinishesIntoEntriesOfTheirOwn()
        {
            var parts = SampleParts();
            // A layer id that the database lacks stays in its part, and the rest go on.
            parts[0].ListLayers.Insert(0, new LayerList { Url = "9999" });
            Ui.OnStaThread(() =>
            {
                var moving = new Seperate().FinishLayer(parts);
                // Pumping messages instead of blocking lets work posted to this thread's Windows
                // Forms context run; the wait stops after ten seconds.
                var watch = Stopwatch.StartNew();
                while (!moving.IsCompleted && watch.ElapsedMilliseconds < 10000) Application.DoEvents();
            });

            // The eight listed parts come first, so every entry past them was added by
            // FinishLayer.
            var finishes = parts.Skip(8).ToList();
            Assert.Equal(new[] { "Indervæg gips 100", "Indervæg gips 100", "Loft gips" }, finishes.Select(f => f.TName));
            Assert.All(finishes, f => Assert.Equal("Overfladebehandling", f.KeyGroup));
            Assert.All(finishes, f => Assert.Equal("1005", Assert.Single(f.ListLayers).Url));
            // The inner wall had two 1005 layers, which became the first two finish entries, and
            // its other three layers stay in order.
            Assert.Equal(new[] { "1004", "1002", "1004" }, parts[1].ListLayers.Select(l => l.Url));
            Assert.Equal("9999", parts[0].ListLayers[0].Url);
        }

        [Fact]
        public void PleaseWaitAroundShortWorkOpensAndClosesTenTimes()
        {
            Ui.OnStaThread(() =>
            {
                // Each PleaseWait is disposed at once, and the test passes if all ten cycles
                // finish within OnStaThread's sixty-second limit.
                for (var i = 0; i < 10; i++)
                    using (new PleaseWait(new Point(0, 0)))
                    {
                    }
            });
        }
    }
}
