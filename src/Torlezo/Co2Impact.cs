/*
 * An empty class marked for manual Revit transactions; it has no members.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;

namespace Torlezo
{
    [Transaction(TransactionMode.Manual)]
    class Co2Impact
    {
    }
}
