// Stand-in for the CAD host: opens a model file, loads the add-in that the .addin manifest names,
// runs one of its commands on an STA thread, prints the result and saves the model back.
// Usage: Host.exe <manifest.addin> <command class name, e.g. Co2Visual> <model.json>
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("Usage: Host.exe <manifest.addin> <command> <model.json>");
                return 2;
            }
            var addIn = XDocument.Load(args[0]).Descendants("AddIn")
                .First(a => a.Element("FullClassName").Value.Split('.').Last() == args[1]);
            var assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[0])),
                addIn.Element("Assembly").Value));
            var command = (IExternalCommand)Activator.CreateInstance(assembly.GetType(addIn.Element("FullClassName").Value));
            var doc = ModelFile.Load(args[2]);
            Console.WriteLine(Run(command, doc));
            ModelFile.Save(doc, args[2]);
            return 0;
        }

        /// <summary>Calls the command's Execute for the document on an STA thread, as the host's UI thread is.</summary>
        public static Result Run(IExternalCommand command, Document doc)
        {
            var result = Result.Failed;
            var thread = new Thread(() =>
            {
                var message = "";
                result = command.Execute(new ExternalCommandData { Application = new UIApplication(doc) }, ref message, new ElementSet());
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            return result;
        }
    }
}
