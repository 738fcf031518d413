/*
 * Revit external command that stores the command data and active document in GlobalParam and then
 * shows FormSettingPage modally for that document, returning success once it closes.
 */
using System.Windows;
using System.Windows.Controls;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;

using Torlezo;

namespace Torlezo
{
    [Transaction(TransactionMode.Manual)]
    class SettingsFormShow : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            //Two way data
            UIApplication uiapp = commandData.Application;
            UIDocument uidoc = uiapp.ActiveUIDocument;
            Document doc = uidoc.Document;

            // Set first, so GlobalParam points at this document while the form is open.
            GlobalParam.cmdData = commandData;
            GlobalParam.dcmt = doc;

            FormSettingPage UI = new FormSettingPage(commandData, doc);
            UI.ShowDialog();

            return Result.Succeeded;
        }
    }
}
