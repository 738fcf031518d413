using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autodesk.Revit.UI;
using Torlezo;

internal class Seperate
{
    /// <summary>
    /// The HTTP client must be initialised before Splitter fetches the main JSON. The returned
    /// task ends once the finishes have been moved.
    /// </summary>
    public Task FinishLayer(List<BygningsdeleKeynote> output)
    {
        ApiHelper.InitializeClient();
        return Splitter(output);
    }

    /// <summary>
    /// A layer id missing from the data is left in its part. Every exception ends in the
    /// connection-error dialog.
    /// </summary>
    private async Task Splitter(List<BygningsdeleKeynote> output)
    {
        try
        {
            var info = await JsonFetch.LoadMainJson();
            var finishList = new List<BygningsdeleKeynote>();

            foreach (var item in output)
            {
                // ToList takes a snapshot, which lets matching layers be removed from
                // item.ListLayers inside this loop.
                foreach (var u in item.ListLayers.ToList())
                {
                    var index = info.Data.FindIndex(a => a.id == u.Url);
                    if (index < 0) continue;
                    var cat = info.Data[index].category.name;
                    // Layers whose database category is "Overfladebehandling" are surface finishes
                    // and are moved out of the building part into entries of their own, which join
                    // the output after the loop.
                    if (cat == "Overfladebehandling")
                    {
                        // Each finish layer gets an entry, and a list, of its own.
                        var finishSubList = new List<LayerList>();
                        finishSubList.Add(new LayerList
                        {
                            Name = u.Name,
                            UnitThickness = u.UnitThickness,
                            UnitArea = u.UnitArea,
                            UnitPerimeter = u.UnitPerimeter,
                            Reduct = u.Reduct,
                            Url = u.Url
                        });
                        // The finish entry takes the category name as both its group values and
                        // keeps the parent's type name and keynote.
                        finishList.Add(new BygningsdeleKeynote
                        {
                            ListLayers = finishSubList,
                            TName = item.TName,
                            KoteGroup = cat,
                            KeyN = item.KeyN,
                            KeyGroup = cat
                        });
                        item.ListLayers.Remove(u);
                    }
                }
            }
            output.AddRange(finishList);
        }
        catch
        {
            TaskDialog.Show("FEJL",
                "Der kunne ikke oprettes forbindelse til serveren, tjek din forbindelse. Hvis problemet opstår igen kan du kontakt Torlezo");
        }
    }
}
