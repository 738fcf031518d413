/*
 * Builds one BygningsdeleKeynote per door or window type that has placed instances, counted in
 * pieces. FamilyParamGetter groups the instances by type id to get a count and derives the opening
 * area and perimeter from the type's height and width parameters. It reads the type's geometry
 * through GetSolidMats, which walks solids and nested instances and collects the URL values of
 * their materials. Each distinct URL becomes a LayerList row carrying the area and perimeter, and
 * the entry's Source is the summary GetSolidMats leaves in the static TorlezoSource.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Torlezo;

internal class GetWindowDoors
{
    public class WDSampler
    {
        public string TName { get; set; }
        public string KeyNumber { get; set; }
        public ElementId TId { get; set; }
        public double InstanseCount { get; set; }
    }

    public class SolidMatList
    {
        public string MatName { get; set; }
        public ElementId MatId { get; set; }
        public string MatUrl { get; set; }
    }

    private static string TorlezoSource { get; set; }

    public static void GetTypes(Document doc, List<BygningsdeleKeynote> output)
    {
        var fuzzyList = new List<string>();
        // 2000023 Doors
        var DoorTypes = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Doors)
            .WhereElementIsElementType();
        var DoorInstance = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Doors)
            .WhereElementIsNotElementType();
        FamilyParamGetter(doc, output, DoorInstance, DoorTypes);

        // 2000014 Windows
        var WindTypes = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Windows)
            .WhereElementIsElementType();
        var WindInstance = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Windows)
            .WhereElementIsNotElementType();
        FamilyParamGetter(doc, output, WindInstance, WindTypes);
    }

    private static void FamilyParamGetter(Document doc, List<BygningsdeleKeynote> output,
        FilteredElementCollector elements, FilteredElementCollector types)
    {
        // Geometry options come from the application held in GlobalParam.cmdData, which must be
        // set before this runs.
        var app = GlobalParam.cmdData.Application;
        Options opt = app.Application.Create.NewGeometryOptions();

        var typeList = new List<string>();
        var samplerList = new List<WDSampler>();

        // Only instances are walked, so a type with no placed instance never reaches the output.
        foreach (FamilyInstance wt in elements)
        {
            var keyword = wt.get_Parameter(BuiltInParameter.ALL_MODEL_MODEL);

            var sample = wt.GetTypeId();
            var elementType = doc.GetElement(sample) as ElementType;

            samplerList.Add(new WDSampler
            {
                TId = elementType.Id,
                TName = wt.Name.ToString()
            });
        }

        // Groups by type id; for example, three instances of one type and one of another give
        // counts 3 and 1.
        var sampleGroup = from x in samplerList
            group x by x.TId
            into y
            select new WDSampler
            {
                TId = y.Key,
                InstanseCount = y.Count()
            };

        foreach (var group in sampleGroup)
        {
            var elementType = doc.GetElement(group.TId) as ElementType;
            var sampleElement = doc.GetElement(group.TId);
            var UnitInstanceList = new List<LayerList>();

            var keyword = elementType.get_Parameter(BuiltInParameter.ALL_MODEL_MODEL);
            var cathegory = elementType.Category;
            var family = sampleElement as Family;
            Parameter typeWidth = null;
            Parameter typeHeight = null;

            // These are Revit's built-in category ids for doors and windows; any other category
            // leaves both parameters null.
            if (-2000023 == sampleElement.Category.Id.IntegerValue) //Doors
            {
                typeWidth = sampleElement.get_Parameter(BuiltInParameter.DOOR_HEIGHT);
                typeHeight = sampleElement.get_Parameter(BuiltInParameter.DOOR_WIDTH);
            }

            if (-2000014 == sampleElement.Category.Id.IntegerValue) //Windows
            {
                typeWidth = sampleElement.get_Parameter(BuiltInParameter.WINDOW_HEIGHT);
                typeHeight = sampleElement.get_Parameter(BuiltInParameter.WINDOW_WIDTH);
            }

            // Product of the two parameters, e.g. 2.1 m by 0.9 m gives 1.89 m2, stored as
            // UnitArea; the next value, 2·2.1 + 2·0.9 = 6.0 m, goes to UnitPerimeter.
            var PerimeterValue = (typeWidth.AsDouble() * typeHeight.AsDouble()).InternalToSqMeter();
            var AreaValue = (typeWidth.AsDouble() * 2 +
                             typeHeight.AsDouble() * 2).InternalToMeter();

            var solidMatList = new List<SolidMatList>();
            // Geometry is taken from the type itself, not an instance, so one read serves all
            // instances of that type.
            var wa = sampleElement.get_Geometry(opt);
            GetSolidMats(doc, GlobalParam.cmdData, wa, solidMatList);

            // Keeps the first material seen for each URL, so two materials sharing a URL yield one
            // row.
            solidMatList = solidMatList.GroupBy(x => x.MatUrl).Select(x => x.First()).ToList();

            foreach (var mat in solidMatList)
                if (mat != null)
                    UnitInstanceList.Add(new LayerList
                    {
                        Name = mat.MatName,
                        UnitArea = PerimeterValue,
                        UnitPerimeter = AreaValue,
                        UnitVolume = 1,
                        UnitThickness = 1,
                        Url = mat.MatUrl
                    });

            // MetricUnit is the instance count here, matching Unit "Pcs"; TorlezoSource was just
            // set by this type's GetSolidMats call.
            output.Add(new BygningsdeleKeynote
            {
                KeyN = keyword.AsString(),
                TName = sampleElement.Name,
                EleId = group.TId,
                MetricUnit = group.InstanseCount,
                Unit = "Pcs",
                ListLayers = UnitInstanceList,
                LcaCat = "Vinduer, døre, glasfacader",
                Source = TorlezoSource,
                KeyGroup = sampleElement.Category.Name
            });
        }
    }

    /// <summary>
    /// Recursive walk of a geometry tree that appends material URL rows to solidMats, one list
    /// shared by every level.
    /// </summary>
    public static void GetSolidMats(Document doc, ExternalCommandData app, GeometryElement element,
        List<SolidMatList> solidMats)
    {
        var uiapp = app.Application;
        Options opt = uiapp.Application.Create.NewGeometryOptions();

        double goodCountData = 0;

        foreach (GeometryObject geometryObject in element)
        {
            if (geometryObject is Solid)
            {
                ElementId matId = null;
                var solid = geometryObject as Solid;
                // matId ends as the material of the solid's last face, so a solid with mixed faces
                // is credited to one material only; a faceless solid leaves it null and is
                // skipped.
                foreach (Face faces in solid.Faces) matId = faces.MaterialElementId;

                if (matId != null)
                {
                    var material = doc.GetElement(matId) as Material;

                    if (material != null)
                    {
                        var comment = material.get_Parameter(BuiltInParameter.ALL_MODEL_URL).AsString();
                        // continue moves on to the next geometry object, so a material without a
                        // URL adds no row.
                        if (string.IsNullOrEmpty(comment)) continue;
                        goodCountData = goodCountData + 1;

                        if (comment.Contains(","))
                        {
                            // Comma-separated pieces are stored as they stand, spaces included,
                            // each as its own row with the same material.
                            var datalist = comment.Split(',');
                            foreach (var dts in datalist)
                                solidMats.Add(new SolidMatList
                                {
                                    MatName = material.Name,
                                    MatUrl = dts,
                                    MatId = matId
                                });
                        }
                        else
                        {
                            solidMats.Add(new SolidMatList
                            {
                                MatName = material.Name,
                                MatUrl = comment,
                                MatId = matId
                            });
                        }
                    }
                }
            }
            else if (geometryObject is GeometryInstance)
            {
                var geomInst = geometryObject as GeometryInstance;
                // Nested family geometry is read from the symbol's definition and added to the
                // same list.
                GetSolidMats(doc, app, geomInst.SymbolGeometry, solidMats);
            }
        }

        var groups = from x in solidMats group x by x.MatUrl;
        // Every recursion level overwrites TorlezoSource with the number of distinct URLs
        // collected so far. The outermost call writes last, and FamilyParamGetter reads the result
        // through this static property.
        TorlezoSource = $"Torlezo {groups.Count()}/x";
    }
}
