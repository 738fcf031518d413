using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Torlezo
{
    /// <summary>
    /// The document and command data of the running command, set by each command before its dialog
    /// opens, and whether the "K-" shared parameters are bound.
    /// </summary>
    public static class GlobalParam
    {
        public static Document dcmt;

        public static ExternalCommandData cmdData;

        public static bool TorlezoSharedParam;
    }
}
