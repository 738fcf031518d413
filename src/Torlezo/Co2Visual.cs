/*
 * Revit external command that stores the active document and command data in GlobalParam and has
 * SharedParams check for the plugin's parameters. It opens the Frontpage_controle dialog only if
 * that check leaves TorlezoSharedParam true, and otherwise shows an error dialog. It reports
 * success either way.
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
    class Co2Visual : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            //Two way data
            UIApplication uiapp = commandData.Application;
            UIDocument uidoc = uiapp.ActiveUIDocument;
            Document doc = uidoc.Document;

            // SharedParams reads both globals, so they are set before the check runs.
            GlobalParam.dcmt = doc;
            GlobalParam.cmdData = commandData;

            // Passing true may ask the user to add the parameters. Either way, TorlezoSharedParam is
            // updated before the check below.
            SharedParams.TestIntegration(true);

            if (GlobalParam.TorlezoSharedParam == true)
            {
                var mainForm = new Frontpage_controle(commandData, doc);
                mainForm.ShowDialog();
            }

            else
            {
                TaskDialog.Show("Fejl", "Programmet kan kun køres hvis parametrene er indbygget");
            }

            return Result.Succeeded;
        }
    }
}
