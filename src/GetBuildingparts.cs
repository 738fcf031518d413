/*
 * Builds one BygningsdeleKeynote per wall, floor, ceiling and roof type that has a compound
 * structure, and adds it to the caller's output list. For each category, GetTypes pairs a type
 * collector with an instance collector and hands both to CompoundTypeProberty. That method assigns
 * an LCA category string, sums the area of the type's placed instances and reads the type's K-
 * parameters. LayerProb turns the compound layers into LayerList rows and leaves its layer summary
 * in the static TorlezoSource, which CompoundTypeProberty reads straight after the call.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Torlezo;

internal class GetBuildingparts
{
    private static string MatLay { get; set; }

    private static string MatUrl { get; set; }

    private static string MatUrlAndThick { get; set; }

    private static string TorlezoSource { get; set; }

    public static void GetTypes(Document doc, List<BygningsdeleKeynote> output)
    {
        var fuzzyList = new List<string>();
        // WALLS
        var WallTypes = new FilteredElementCollector(doc).OfClass(typeof(WallType));
        var WallInstance = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Walls)
            .WhereElementIsNotElementType();
        CompoundTypeProberty(doc, output, WallInstance, WallTypes);

        // FLOORS
        var FloorTypes = new FilteredElementCollector(doc).OfClass(typeof(FloorType));
        var FloorInstance = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Floors)
            .WhereElementIsNotElementType();
        CompoundTypeProberty(doc, output, FloorInstance, FloorTypes);

        // CEILINGS
        var CeilingTypes = new FilteredElementCollector(doc).OfClass(typeof(CeilingType));
        var CeillingInstance = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Ceilings)
            .WhereElementIsNotElementType();
        CompoundTypeProberty(doc, output, CeillingInstance, CeilingTypes);

        // ROOFS
        var RoofTypes = new FilteredElementCollector(doc).OfClass(typeof(RoofType));
        var RoofInstance = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Roofs)
            .WhereElementIsNotElementType();
        CompoundTypeProberty(doc, output, RoofInstance, RoofTypes);
    }

    private static void CompoundTypeProberty(Document doc, List<BygningsdeleKeynote> output,
        FilteredElementCollector elements, FilteredElementCollector types)
    {
        // Names seen so far in this category; a later type with the same name is skipped, so only
        // the first one collected produces an entry.
        var typeList = new List<string>();

        foreach (var et in types)
        {
            var elementType = doc.GetElement(et.Id) as ElementType;

            if (typeList.Contains(et.Name))
                continue;

            typeList.Add(et.Name);

            CompoundStructure cps = null;
            var keyProb = "";
            var keyLccaProb = "";

            // Walls default to the exterior-wall category and move to interior or foundation by
            // their WallFunction; other functions, such as Retaining, keep the default.
            if (et is WallType)
            {
                var wt = elementType as WallType;
                keyProb = wt.FamilyName;
                keyLccaProb = "Ydervægge";

                cps = wt.GetCompoundStructure();
                if (wt.Function == WallFunction.Interior) keyLccaProb = "Indervægge";
                if (wt.Function == WallFunction.Foundation) keyLccaProb = "Fundamenter";
            }

            if (elementType is RoofType)
            {
                var rt = elementType as RoofType;
                keyProb = rt.FamilyName;
                keyLccaProb = "Tage";

                cps = rt.GetCompoundStructure();
            }

            if (elementType is FloorType)
            {
                var ft = elementType as FloorType;
                keyProb = ft.FamilyName;
                keyLccaProb = "Dæk";

                cps = ft.GetCompoundStructure();

                //Foundation Slab, Exterior Slab
                if (ft.FamilyName == "Foundation Slab") keyLccaProb = "Terrændæk";
                else
                {
                    // The type's Function (Interior or Exterior); a type without it stays a deck.
                    var exsl = ft.get_Parameter(BuiltInParameter.FUNCTION_PARAM);
                    if (exsl?.AsValueString() == "Exterior") keyLccaProb = "Terrændæk";
                }
            }

            // Ceiling types default to the deck category; only the family named Roof Soffit is
            // counted with roofs.
            if (elementType is CeilingType)
            {
                var ct = elementType as CeilingType;
                keyProb = ct.FamilyName;
                keyLccaProb = "Dæk";

                cps = ct.GetCompoundStructure();

                if (ct.FamilyName == "Roof Soffit") keyLccaProb = "Tage";
            }

            // Types whose GetCompoundStructure returns null produce no entry at all.
            if (cps != null)
            {
                double areaSum = 0;

                // The instance collector is scanned once per type. Only instances of this type
                // with no design option add their computed host area, so a type with no placed
                // instances gets 0.
                foreach (var instance in elements)
                    if (instance.GetTypeId() == et.Id)
                        if (instance.DesignOption == null)
                            areaSum += instance.get_Parameter(BuiltInParameter.HOST_AREA_COMPUTED).AsDouble();

                // HOST_AREA_COMPUTED is in Revit's internal square feet; for example 107.64 sq ft
                // becomes about 10 m2.
                var instanceArea = areaSum.InternalToSqMeter();

                // The K- parameters are used without null checks. Every type reaching this point
                // must carry K-LCA [kg/co2/m2], K-Source, K-Entreprenør and K-Bygningsdels gruppe,
                // or the call throws.
                var co2Imp = et.LookupParameter("K-LCA [kg/co2/m2]");
                var cpsLayers = cps.GetLayers();

                var compoundList = new List<LayerList>();

                var keyNumber = et.get_Parameter(BuiltInParameter.ALL_MODEL_MODEL);

                // LayerProb sets TorlezoSource, so it must run before Source is read below. A
                // "Custom" source then overrides it.
                LayerProb(doc, cpsLayers, compoundList);

                if (et.LookupParameter("K-Source").AsString() == "Custom") TorlezoSource = "Custom";

                var entreprenør = et.LookupParameter("K-Entreprenør");
                var Bdel = et.LookupParameter("K-Bygningsdels gruppe");
                // The contractor falls back to "Ikke tildelt", and the group to an empty string,
                // when the parameter value is null or empty.
                var concd = "Ikke tildelt";
                string Bg = "";

                if (!string.IsNullOrEmpty(entreprenør.AsString())) concd = entreprenør.AsString();
                if (!string.IsNullOrEmpty(Bdel.AsString())) Bg = Bdel.AsString();

                // MetricUnit is in square meters here, matching Unit "M2"; Co2Impactm2 is copied
                // from the type, while Co2ImpactSum is left at 0.
                output.Add(new BygningsdeleKeynote
                {
                    KeyN = keyNumber.AsString(),
                    KoteEP = concd,
                    KoteGroup = Bg,

                    TName = et.Name,
                    EleId = et.Id,
                    KeyGroup = keyProb,
                    LcaCat = keyLccaProb,
                    MetricUnit = instanceArea,
                    Unit = "M2",
                    Co2Impactm2 = co2Imp.AsDouble(),
                    Source = TorlezoSource,
                    ListLayers = compoundList
                });
            }
        }
    }

    /// <summary>
    /// Adds one LayerList per layer that has a material, and one per id when the URL value is
    /// comma-separated. Layers without a material are skipped but still counted in the total. For
    /// example, 3 layers with 2 URLs give "Torlezo 2/3".
    /// </summary>
    private static void LayerProb(Document doc, IList<CompoundStructureLayer> cpsLayers, List<LayerList> layerLists)
    {
        MatUrlAndThick = "";
        // Counts materials that have a URL value, not individual URLs, and doubles as the 1-based
        // LayerNumber of each such layer.
        double GoodData = 0;

        foreach (var l in cpsLayers)
        {
            var pos = cpsLayers.IndexOf(l);

            var matId = l.MaterialId;
            var material = doc.GetElement(matId) as Material;

            if (material == null) continue;

            // Layer width is converted from internal feet to meters; UnitArea, UnitPerimeter and
            // UnitVolume are fixed at 1 for every compound layer row.
            var thickness = l.Width.InternalToMeter();

            var comment = material.get_Parameter(BuiltInParameter.ALL_MODEL_URL).AsString();

            // A material without a URL still yields a row, but with no Url and LayerNumber 0, and
            // it does not raise GoodData.
            if (string.IsNullOrEmpty(comment))
            {
                layerLists.Add(new LayerList
                {
                    Name = material.Name,
                    UnitThickness = thickness,
                    UnitArea = 1,
                    UnitPerimeter = 1,
                    UnitVolume = 1
                });
            }
            else
            {
                GoodData = GoodData + 1;
                if (comment.Contains(","))
                {
                    // Split keeps empty pieces, so "a,,b" gives three rows, one with an empty Url.
                    // Every row from one value shares a LayerNumber: "a,b" on the second
                    // URL-bearing layer gives two rows, both numbered 2.
                    var datalist = comment.Split(',');
                    foreach (var dts in datalist)
                        layerLists.Add(new LayerList
                        {
                            Name = material.Name,
                            UnitThickness = thickness,
                            UnitArea = 1,
                            UnitPerimeter = 1,
                            UnitVolume = 1,
                            Url = dts.Trim(),
                            LayerNumber = GoodData
                        });
                }
                else
                {
                    layerLists.Add(new LayerList
                    {
                        Name = material.Name,
                        UnitThickness = thickness,
                        UnitArea = 1,
                        UnitPerimeter = 1,
                        UnitVolume = 1,
                        Url = comment.Trim(),
                        LayerNumber = GoodData
                    });
                }
            }
        }

        // Overwritten on every call, so it describes only the most recently processed structure.
        TorlezoSource = $"Torlezo {GoodData}/{cpsLayers.Count}";
    }
}
