/*
 * Revit external command that publishes the command data and active document to GlobalParam and
 * shows FormReloadKey modally, returning success once the form closes.
 */
using System.Windows;
using System.Windows.Controls;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;

namespace Torlezo
{
    [Transaction(TransactionMode.Manual)]
    class CreateKeynote : IExternalCommand
    {
        // When clicked run a method to generate shared keynotes
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            //Two way data
            UIApplication uiapp = commandData.Application;
            UIDocument uidoc = uiapp.ActiveUIDocument;
            Document doc = uidoc.Document;

            // Set before the form is built, so anything reading GlobalParam while the form is open
            // sees this command's document.
            GlobalParam.cmdData = commandData;
            GlobalParam.dcmt = doc;

            FormReloadKey mainForm = new FormReloadKey(commandData);
            mainForm.ShowDialog();

            return Result.Succeeded;
        }
    }
}
