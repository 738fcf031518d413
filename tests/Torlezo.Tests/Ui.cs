using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Host;

namespace Torlezo.Tests
{
    /// <summary>
    /// Runs the program's own parts on a fresh copy of the sample model, drives their dialogs as a
    /// user would, and reads what the task dialogs print.
    /// </summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        /// <summary>
        /// Mono's synchronisation context for Windows Forms posts to the thread that made it
        /// first, so every dialog of the tests runs on this one STA thread, as in the host.
        /// </summary>
        static Ui()
        {
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (var action in Work.GetConsumingEnumerable()) action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static StringWriter Output { get; private set; }

        public static Document Sample()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample.json"), path);
            var doc = ModelFile.Load(path);
            GlobalParam.dcmt = doc;
            GlobalParam.cmdData = new ExternalCommandData { Application = new UIApplication(doc) };
            return doc;
        }

        public static Action Execute(IExternalCommand command, Document doc) => () =>
        {
            var message = "";
            command.Execute(new ExternalCommandData { Application = new UIApplication(doc) }, ref message, new ElementSet());
        };

        /// <summary>
        /// Calls open with the given answers on standard input. Once a dialog of type T is open,
        /// drive acts on it and then the dialog is closed. Returns what was printed.
        /// </summary>
        public static string Run<T>(Action open, string input, Func<T, Task> drive) where T : Form
        {
            var output = Output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(input));
            OnStaThread(() =>
            {
                Exception failure = null;
                EventHandler idle = null;
                idle = async (s, e) =>
                {
                    var form = Application.OpenForms.OfType<T>().FirstOrDefault();
                    if (form == null) return;
                    Application.Idle -= idle;
                    try { await drive(form); }
                    catch (Exception error) { failure = error; }
                    form.Close();
                };
                Application.Idle += idle;
                open();
                Application.Idle -= idle;
                if (failure != null) throw failure;
            });
            return output.ToString();
        }

        public static void OnStaThread(Action action)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
                done.Set();
            });
            if (!done.Wait(TimeSpan.FromSeconds(60))) throw new TimeoutException();
            if (error != null) throw error;
        }

        public static void Click(Control parent, string name) => ((Button)Find(parent, name)).PerformClick();

        public static Control Find(Control parent, string name) => parent.Controls.Find(name, true).First();

        /// <summary>Lets the dialog's message loop run until the condition holds.</summary>
        public static async Task Until(Func<bool> condition)
        {
            for (var i = 0; i < 500 && !condition(); i++) await Task.Delay(20);
            if (!condition()) throw new TimeoutException(Output.ToString());
        }
    }
}
