// The stand-in host's model file: a JSON document of categories, bound shared parameter names and
// elements, in the host's internal units (feet and square feet). README describes the format.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Newtonsoft.Json;

namespace Host
{
    public static class ModelFile
    {
        public class ModelData
        {
            public bool workshared;
            public string centralPath;
            public List<CategoryData> categories = new List<CategoryData>();
            public List<string> bindings = new List<string>();
            public List<ElementData> elements = new List<ElementData>();
        }

        public class CategoryData
        {
            public int id;
            public string name;
            public bool bindable;
        }

        public class ElementData
        {
            public int id;
            public string @class;
            public string name;
            public string familyName;
            public int? category;
            public int? type;
            public bool designOption;
            public WallFunction? function;
            public List<LayerData> layers;
            public List<GeometryData> geometry;
            public Dictionary<string, object> parameters = new Dictionary<string, object>();
        }

        public class LayerData
        {
            public int material;
            public double width;
        }

        /// <summary>A solid with the material of each face, or an instance of nested geometry.</summary>
        public class GeometryData
        {
            public List<int> faces;
            public List<GeometryData> symbol;
        }

        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            DefaultValueHandling = DefaultValueHandling.Ignore,
            Converters = { new Newtonsoft.Json.Converters.StringEnumConverter() },
            Formatting = Formatting.Indented
        };

        public static Document Load(string path)
        {
            var data = JsonConvert.DeserializeObject<ModelData>(File.ReadAllText(path), Settings);
            // In Revit, Document has no public constructor and PathName, IsWorkshared and
            // CentralPath are read-only, because models are opened through
            // Application.OpenDocumentFile. This stub builds the document straight from the JSON
            // text and sets those properties itself.
            var doc = new Document(new Autodesk.Revit.ApplicationServices.Application())
            {
                PathName = Path.GetFullPath(path),
                IsWorkshared = data.workshared,
                CentralPath = data.centralPath
            };
            doc.Settings.Categories.List.AddRange(data.categories.Select(c =>
                new Category { Id = new ElementId(c.id), Name = c.name, AllowsBoundParameters = c.bindable }));
            doc.ParameterBindings.Definitions.AddRange(data.bindings.Select(b => new ExternalDefinition { Name = b }));
            foreach (var e in data.elements)
            {
                var element = (Element)Activator.CreateInstance(typeof(Element).Assembly.GetType("Autodesk.Revit.DB." + e.@class));
                // Element.Id is read-only in Revit and is assigned by the host, while this stub
                // takes it from the file.
                element.Id = new ElementId(e.id);
                element.Name = e.name;
                element.Category = doc.Settings.Categories.FirstOrDefault(c => c.Id.IntegerValue == e.category);
                element.TypeId = e.type == null ? null : new ElementId(e.type.Value);
                element.DesignOption = e.designOption ? new DesignOption() : null;
                element.Geometry = ToGeometry(e.geometry);
                if (element is ElementType type) type.FamilyName = e.familyName;
                if (element is WallType wall) wall.Function = e.function ?? WallFunction.Exterior;
                if (element is HostObjAttributes host && e.layers != null)
                {
                    host.Structure = new CompoundStructure();
                    host.Structure.Layers.AddRange(e.layers.Select(l =>
                        new CompoundStructureLayer { MaterialId = new ElementId(l.material), Width = l.width }));
                }
                foreach (var p in e.parameters)
                    element.Get(p.Key).Value = p.Value is string ? p.Value : Convert.ToDouble(p.Value);
                doc.Add(element);
            }
            return doc;
        }

        public static void Save(Document doc, string path)
        {
            var data = new ModelData
            {
                workshared = doc.IsWorkshared,
                centralPath = doc.CentralPath,
                categories = doc.Settings.Categories.Select(c =>
                    new CategoryData { id = c.Id.IntegerValue, name = c.Name, bindable = c.AllowsBoundParameters }).ToList(),
                bindings = doc.ParameterBindings.Definitions.Select(d => d.Name).ToList(),
                elements = doc.Elements.Select(e => new ElementData
                {
                    id = e.Id.IntegerValue,
                    @class = e.GetType().Name,
                    name = e.Name,
                    familyName = (e as ElementType)?.FamilyName,
                    category = e.Category?.Id.IntegerValue,
                    type = e.TypeId?.IntegerValue,
                    designOption = e.DesignOption != null,
                    function = (e as WallType)?.Function,
                    layers = (e as HostObjAttributes)?.Structure?.Layers.Select(l =>
                        new LayerData { material = l.MaterialId.IntegerValue, width = l.Width }).ToList(),
                    geometry = FromGeometry(e.Geometry),
                    parameters = e.Parameters.Where(p => p.Value.Value != null).ToDictionary(p => p.Key, p => p.Value.Value)
                }).ToList()
            };
            File.WriteAllText(path, JsonConvert.SerializeObject(data, Settings));
        }

        private static GeometryElement ToGeometry(List<GeometryData> data)
        {
            if (data == null) return null;
            var geometry = new GeometryElement();
            foreach (var g in data)
            {
                if (g.symbol != null)
                {
                    geometry.Objects.Add(new GeometryInstance { SymbolGeometry = ToGeometry(g.symbol) });
                    continue;
                }
                var solid = new Solid();
                solid.Faces.AddRange(g.faces.Select(f => new Face { MaterialElementId = new ElementId(f) }));
                geometry.Objects.Add(solid);
            }
            return geometry;
        }

        private static List<GeometryData> FromGeometry(GeometryElement geometry) =>
            geometry?.Select(g => g is GeometryInstance i
                ? new GeometryData { symbol = FromGeometry(i.SymbolGeometry) }
                : new GeometryData { faces = ((Solid)g).Faces.Select(f => f.MaterialElementId.IntegerValue).ToList() }).ToList();
    }
}
