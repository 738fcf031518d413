/*
 * Brings materials from the online database into the Revit document as copies of the closest
 * existing material. CallNewMaterials trims a list of database ids to those not yet stored in any
 * material's URL parameter. For each id, GetNewMaterials builds a search text from the record's
 * material and category names and fuzzy-matches it against the document's materials. It then
 * duplicates the matched material under the record's name and tags the copy with the category,
 * "Torlezo" and the id, all inside one transaction.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FuzzySharp;
using Torlezo;

internal class GetOnlineMaterials
{
    public class MatList
    {
        public string Name { get; set; }
        public string Category { get; set; }
        public string Keywords { get; set; }
    }

    public static void GetNewMaterials(Document doc, ApiHttpHeader info, List<string> ApiUrlId)
    {
        var fuzzyList = new List<string>();
        var test = new FilteredElementCollector(doc).OfClass(typeof(Material));
        // Name lookup for matched and newly created materials; of several materials sharing one
        // name, only the first is kept.
        var matNameLib = new Dictionary<String, Material>();

        foreach (Material mat in test)
        {
            if (!matNameLib.ContainsKey(mat.Name)) matNameLib.Add(mat.Name, mat);
            var keynote = mat.get_Parameter(BuiltInParameter.KEYNOTE_PARAM).AsString();
            // An entry is either the bare name or the name plus a trailing space when the keynote
            // is empty, so Trim maps a match back to its key in matNameLib.
            if (!string.IsNullOrEmpty(keynote)) fuzzyList.Add(mat.Name);
            else fuzzyList.Add(mat.Name + " " + keynote);
        }

        var fuzzMatList = fuzzyList.ToArray();

        using (var t = new Transaction(doc, "Get New Materials"))
        {
            t.Start();
            var newMatCount = 0;

            foreach (string id in ApiUrlId)
            {
                // Each id must be present in info.Data, since the found index is used without a
                // check.
                var index = info.Data.FindIndex(a => a.id == id);

                var materialsList = new List<MatList>();
                var matKeywords = $"{info.Data[index].material} {info.Data[index].category.name}";

                // ExtractOne returns the best-scoring candidate; its score is not checked, so even
                // a weak match serves as the template.
                var keywordFilter = Process.ExtractOne(matKeywords, fuzzMatList, strings => strings);

                var keynoteValue = keywordFilter.Value;
                var Mat = matNameLib[keynoteValue.Trim()];
                var MatToKeyWord = info.Data[index].material.Trim();

                // A record whose material name already exists is skipped; because matNameLib grows
                // as copies are made, a repeated name in the list creates only one copy.
                if (!matNameLib.ContainsKey(MatToKeyWord))
                {
                    var newMat = Mat.Duplicate(MatToKeyWord);
                    var keyN = newMat.get_Parameter(BuiltInParameter.KEYNOTE_PARAM);
                    keyN.Set(info.Data[index].category.name);
                    var keyN2 = newMat.get_Parameter(BuiltInParameter.ASSET_CATEGORY);
                    keyN2.Set("Torlezo");
                    var keyN3 = newMat.get_Parameter(BuiltInParameter.ALL_MODEL_URL);
                    keyN3.Set(id);
                    matNameLib.Add(MatToKeyWord, newMat);
                    newMatCount = newMatCount + 1;
                }
            }
            t.Commit();
            if (newMatCount > 0)
                TaskDialog.Show("Oprettet", newMatCount.ToString() + " Materialer tilføjet.");
            else
                TaskDialog.Show("Dialog", "Der var ingen nye materialer.");
        }
    }

    public static void CallNewMaterials(Document doc, List<string> ApiUrlId)
    {
        var existMat = new List<string>();
        var test = new FilteredElementCollector(doc).OfClass(typeof(Material));

        foreach (Material mat in test)
        {
            var data = mat.get_Parameter(BuiltInParameter.ALL_MODEL_URL).AsString();

            if (!string.IsNullOrEmpty(data))
            {
                if (data.Contains(","))
                {
                    var datalist = data.Split(',');
                    foreach (var dts in datalist) existMat.Add(dts.Trim());
                }
                else
                {
                    existMat.Add(data);
                }
            }
        }

        // Comma-separated ids are trimmed, single values are compared as stored, and every id
        // found in existMat is removed from the caller's list in place.
        ApiUrlId.RemoveAll(x => existMat.Contains(x));
    }
}
