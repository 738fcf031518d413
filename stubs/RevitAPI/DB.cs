// Stand-in for the CAD host's database API (Autodesk.Revit.DB, .ApplicationServices, .Creation):
// only the types and members that the add-in uses, working on an in-memory model that the
// stand-in host (stubs/Host) loads from and saves to a model file. Lengths are in feet, areas in
// square feet, as the host's internal units.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory
    {
        OST_Walls = -2000011, OST_Floors = -2000032, OST_Ceilings = -2000038, OST_Roofs = -2000035,
        OST_Doors = -2000023, OST_Windows = -2000014
    }

    public enum BuiltInParameter
    {
        ALL_MODEL_MODEL, ALL_MODEL_URL, KEYNOTE_PARAM, ASSET_CATEGORY, HOST_AREA_COMPUTED,
        FUNCTION_PARAM, DOOR_HEIGHT, DOOR_WIDTH, WINDOW_HEIGHT, WINDOW_WIDTH
    }

    public enum BuiltInParameterGroup { PG_DATA }

    public enum WallFunction { Interior, Exterior, Foundation }

    public class ElementId
    {
        public ElementId(int id) { IntegerValue = id; }

        public int IntegerValue { get; }

        public override bool Equals(object obj) => obj is ElementId other && other.IntegerValue == IntegerValue;

        public override int GetHashCode() => IntegerValue;

        public static bool operator ==(ElementId a, ElementId b) => Equals(a, b);

        public static bool operator !=(ElementId a, ElementId b) => !Equals(a, b);
    }

    public class ElementSet
    {
    }

    public class Category
    {
        public ElementId Id { get; set; }
        public string Name { get; set; }
        public bool AllowsBoundParameters { get; set; }
    }

    public class Categories : IEnumerable<Category>
    {
        public List<Category> List { get; } = new List<Category>();

        public Category this[BuiltInCategory category] => List.FirstOrDefault(c => c.Id.IntegerValue == (int)category);

        public IEnumerator<Category> GetEnumerator() => List.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Settings
    {
        public Categories Categories { get; } = new Categories();
    }

    /// <summary>A value that is a string or a number (double); null until set.</summary>
    public class Parameter
    {
        public object Value { get; set; }

        public string AsString() => Value as string;

        public double AsDouble() => Value is double d ? d : 0;

        /// <summary>
        /// Gives the raw value's text, so a length reads in feet, where Revit formats it in the
        /// project's display units.
        /// </summary>
        public string AsValueString() => Value?.ToString();

        /// <summary>
        /// Stores any string, reports success and needs no started transaction. Revit rejects
        /// changes to a document outside a started transaction.
        /// </summary>
        public bool Set(string value)
        {
            Value = value;
            return true;
        }
    }

    public class Element
    {
        public Document Document { get; set; }
        public ElementId Id { get; set; }
        public string Name { get; set; }
        public Category Category { get; set; }
        public ElementId TypeId { get; set; }
        public DesignOption DesignOption { get; set; }
        public GeometryElement Geometry { get; set; }

        /// <summary>Built-in parameters under their enum names, shared ones under their own.</summary>
        public Dictionary<string, Parameter> Parameters { get; } = new Dictionary<string, Parameter>();

        public ElementId GetTypeId() => TypeId;

        /// <summary>
        /// The options are ignored. Revit uses them, for instance for the detail level of the
        /// returned geometry.
        /// </summary>
        public GeometryElement get_Geometry(Options options) => Geometry;

        /// <summary>
        /// Never null here, as Get adds an empty parameter under the name, so any element gains any
        /// built-in parameter asked of it. Revit gives null when the element has no such parameter.
        /// </summary>
        public Parameter get_Parameter(BuiltInParameter parameter) => Get(parameter.ToString());

        /// <summary>A shared parameter exists once its name is bound, or when the model gave it a value.</summary>
        public Parameter LookupParameter(string name) =>
            Parameters.ContainsKey(name) || Document.ParameterBindings.Definitions.Any(d => d.Name == name) ? Get(name) : null;

        public Parameter Get(string name)
        {
            if (!Parameters.ContainsKey(name)) Parameters[name] = new Parameter();
            return Parameters[name];
        }
    }

    public class DesignOption : Element
    {
    }

    public class ElementType : Element
    {
        public string FamilyName { get; set; }
    }

    public class HostObjAttributes : ElementType
    {
        public CompoundStructure Structure { get; set; }

        public CompoundStructure GetCompoundStructure() => Structure;
    }

    public class WallType : HostObjAttributes
    {
        public WallFunction Function { get; set; }
    }

    public class FloorType : HostObjAttributes
    {
    }

    public class CeilingType : HostObjAttributes
    {
    }

    public class RoofType : HostObjAttributes
    {
    }

    public class FamilyInstance : Element
    {
    }

    public class Family : Element
    {
    }

    public class Material : Element
    {
        /// <summary>Adds a copy with the same parameters under a new name and id.</summary>
        public Material Duplicate(string name)
        {
            var copy = new Material { Name = name, Category = Category };
            foreach (var p in Parameters) copy.Get(p.Key).Value = p.Value.Value;
            Document.Add(copy);
            return copy;
        }
    }

    public class CompoundStructure
    {
        public List<CompoundStructureLayer> Layers { get; } = new List<CompoundStructureLayer>();

        public IList<CompoundStructureLayer> GetLayers() => Layers;
    }

    public class CompoundStructureLayer
    {
        public ElementId MaterialId { get; set; }
        public double Width { get; set; }
    }

    public class Options
    {
    }

    public class GeometryObject
    {
    }

    public class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        public List<GeometryObject> Objects { get; } = new List<GeometryObject>();

        public IEnumerator<GeometryObject> GetEnumerator() => Objects.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Solid : GeometryObject
    {
        public List<Face> Faces { get; } = new List<Face>();
    }

    public class Face
    {
        public ElementId MaterialElementId { get; set; }
    }

    public class GeometryInstance : GeometryObject
    {
        public GeometryElement SymbolGeometry { get; set; }
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> elements;

        public FilteredElementCollector(Document document)
        {
            elements = document.Elements;
        }

        public FilteredElementCollector OfClass(Type type) => Where(type.IsInstanceOfType);

        public FilteredElementCollector OfCategory(BuiltInCategory category) =>
            Where(e => e.Category != null && e.Category.Id.IntegerValue == (int)category);

        public FilteredElementCollector WhereElementIsElementType() => Where(e => e is ElementType);

        public FilteredElementCollector WhereElementIsNotElementType() => Where(e => !(e is ElementType));

        private FilteredElementCollector Where(Func<Element, bool> filter)
        {
            elements = elements.Where(filter);
            return this;
        }

        /// <summary>
        /// Enumerates all the document's elements even when no filter was applied. Revit throws for
        /// a collector without a filter.
        /// </summary>
        public IEnumerator<Element> GetEnumerator() => elements.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Changes apply at once; Commit and Dispose do nothing more.</summary>
    public class Transaction : IDisposable
    {
        public Transaction(Document document, string name = null)
        {
        }

        public void Start(string name = null)
        {
        }

        public void Commit()
        {
        }

        public void Dispose()
        {
        }
    }

    public class ModelPath
    {
        public string Path { get; set; }
    }

    public static class ModelPathUtils
    {
        public static string ConvertModelPathToUserVisiblePath(ModelPath path) => path.Path;
    }

    public class Document
    {
        public Document(ApplicationServices.Application application)
        {
            Application = application;
        }

        public ApplicationServices.Application Application { get; }
        public string PathName { get; set; }
        public bool IsWorkshared { get; set; }
        public string CentralPath { get; set; }
        public Settings Settings { get; } = new Settings();
        public BindingMap ParameterBindings { get; } = new BindingMap();
        public List<Element> Elements { get; } = new List<Element>();

        public Element GetElement(ElementId id) => Elements.FirstOrDefault(e => e.Id == id);

        public ModelPath GetWorksharingCentralModelPath() => new ModelPath { Path = CentralPath };

        /// <summary>Adds an element, giving it the next free id when it has none.</summary>
        public void Add(Element element)
        {
            element.Document = this;
            if (element.Id == null)
                element.Id = new ElementId(Elements.Select(e => e.Id.IntegerValue).DefaultIfEmpty(0).Max() + 1);
            Elements.Add(element);
        }
    }

    public class Definition
    {
        public string Name { get; set; }
    }

    public class ExternalDefinition : Definition
    {
    }

    public class Definitions : IEnumerable<Definition>
    {
        public List<Definition> List { get; } = new List<Definition>();

        public Definition this[string name] => List.FirstOrDefault(d => d.Name == name);

        public IEnumerator<Definition> GetEnumerator() => List.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class DefinitionGroup
    {
        public string Name { get; set; }
        public Definitions Definitions { get; } = new Definitions();
    }

    public class DefinitionFile
    {
        public List<DefinitionGroup> Groups { get; } = new List<DefinitionGroup>();
    }

    public class CategorySet
    {
        private readonly HashSet<Category> set = new HashSet<Category>();

        public bool Insert(Category category) => set.Add(category);
    }

    public class Binding
    {
    }

    public class TypeBinding : Binding
    {
    }

    /// <summary>Binds a definition to every element by name, whatever the binding's categories.</summary>
    public class BindingMap
    {
        public List<Definition> Definitions { get; } = new List<Definition>();

        public DefinitionBindingMapIterator ForwardIterator() => new DefinitionBindingMapIterator(Definitions.ToList());

        public bool Insert(Definition key, Binding item, BuiltInParameterGroup group)
        {
            if (Definitions.Any(d => d.Name == key.Name)) return false;
            Definitions.Add(key);
            return true;
        }
    }

    public class DefinitionBindingMapIterator
    {
        private readonly List<Definition> definitions;
        private int index = -1;

        public DefinitionBindingMapIterator(List<Definition> definitions)
        {
            this.definitions = definitions;
        }

        public Definition Key => definitions[index];

        public bool MoveNext() => ++index < definitions.Count;
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public class Application
    {
        public CategorySet NewCategorySet() => new CategorySet();

        public TypeBinding NewTypeBinding(CategorySet categories) => new TypeBinding();

        public Options NewGeometryOptions() => new Options();
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    using Autodesk.Revit.DB;

    public class Application
    {
        public string SharedParametersFilename { get; set; }

        public Creation.Application Create { get; } = new Creation.Application();

        /// <summary>
        /// Reads the tab-separated shared parameter file: GROUP rows (id, name) and PARAM rows
        /// (guid, name, data type, data category, group id, ...). Null when there is no file.
        /// </summary>
        public DefinitionFile OpenSharedParameterFile()
        {
            if (!File.Exists(SharedParametersFilename)) return null;
            var file = new DefinitionFile();
            var groups = new Dictionary<string, DefinitionGroup>();
            foreach (var row in File.ReadAllLines(SharedParametersFilename).Select(l => l.Split('\t')))
            {
                if (row[0] == "GROUP")
                {
                    groups[row[1]] = new DefinitionGroup { Name = row[2] };
                    file.Groups.Add(groups[row[1]]);
                }
                if (row[0] == "PARAM") groups[row[5]].Definitions.List.Add(new ExternalDefinition { Name = row[2] });
            }
            return file;
        }
    }
}
