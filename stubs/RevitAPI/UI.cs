// Stand-in for the CAD host's user interface API (Autodesk.Revit.UI, .UI.Selection, .Attributes):
// only what the add-in uses. Task dialogs talk on standard output and input.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public class ExternalCommandData
    {
        public UIApplication Application { get; set; }
    }

    public class UIApplication
    {
        public UIApplication(Document document)
        {
            ActiveUIDocument = new UIDocument { Document = document };
        }

        public UIDocument ActiveUIDocument { get; }

        public ApplicationServices.Application Application => ActiveUIDocument.Document.Application;
    }

    public class UIDocument
    {
        public Document Document { get; set; }
    }

    [Flags]
    public enum TaskDialogCommonButtons { None = 0, Ok = 1, Yes = 2, No = 4, Cancel = 8 }

    public enum TaskDialogResult { None, Ok, Cancel, Yes, No }

    public class TaskDialog
    {
        public TaskDialog(string title)
        {
            Title = title;
        }

        public string Title { get; }
        public string MainContent { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; }
        public bool AllowCancellation { get; set; }

        /// <summary>
        /// Prints the message and returns at once, where Revit shows a modal dialog until the user
        /// closes it.
        /// </summary>
        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            Console.WriteLine($"[{title}] {mainInstruction}");
            return TaskDialogResult.Ok;
        }

        /// <summary>Asks on standard output; "yes" gives Yes, "no" No, anything else Cancel.</summary>
        public TaskDialogResult Show()
        {
            Console.WriteLine($"[{Title}] {MainContent} (yes/no)");
            var answer = Console.ReadLine()?.Trim().ToLowerInvariant();
            // CommonButtons and AllowCancellation are ignored, so Yes or No can come back even
            // when those buttons were not set.
            return answer == "yes" ? TaskDialogResult.Yes : answer == "no" ? TaskDialogResult.No : TaskDialogResult.Cancel;
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public class Selection
    {
    }
}

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode)
        {
        }
    }
}
