using Autodesk.Revit.DB;

namespace Torlezo
{
    /// <summary>
    /// A type and the path of its description document.
    /// </summary>
    public class UrlSaveList
    {
        public ElementId eleId { get; set; }

        public string docLink { get; set; }
    }
}
