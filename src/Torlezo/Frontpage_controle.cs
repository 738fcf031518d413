using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Torlezo
{
    /// <summary>
    /// The CO2 front page. It collects the model's building parts once, and its buttons show the
    /// category and export pages on that list, or split the surface finishes off it.
    /// </summary>
    public partial class Frontpage_controle : System.Windows.Forms.Form
    {
        private readonly ExternalCommandData CommandData;
        private readonly Document Doc;
        private readonly List<BygningsdeleKeynote> Output = new List<BygningsdeleKeynote>();

        public Frontpage_controle(ExternalCommandData commandData, Document doc)
        {
            InitializeComponent();
            CommandData = commandData;
            Doc = doc;
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            using (new PleaseWait(new Point(screen.Width / 2 - 100, screen.Height / 2 - 100)))
            {
                GetBuildingparts.GetTypes(doc, Output);
                GetWindowDoors.GetTypes(doc, Output);
            }
        }

        /// <summary>
        /// Shows a borderless page inside the content panel, in place of the one shown before.
        /// </summary>
        private void ShowPage(Form page)
        {
            pnlContent.Controls.Clear();
            page.TopLevel = false;
            pnlContent.Controls.Add(page);
            page.Show();
        }

        private void btnLcaCat_Click(object sender, EventArgs e)
        {
            ShowPage(new FormSettingCo2(CommandData, Doc, Output));
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ShowPage(new FormEnvExport(Output, Doc));
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            new Seperate().FinishLayer(Output);
        }
    }
}
