using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torlezo
{
    /// <summary>
    /// Lists one description per building part, with its chapters to fill in, and writes each as
    /// its own Word document linked from the type's URL parameter.
    /// </summary>
    public partial class FormSettingPage : System.Windows.Forms.Form
    {
        private readonly List<BygningsdeleKeynote> Parts = new List<BygningsdeleKeynote>();
        private readonly List<BeskrivelseKap> Chapters = new List<BeskrivelseKap>();

        public FormSettingPage(ExternalCommandData commandData, Document doc)
        {
            InitializeComponent();
            SharedParams.TestIntegration(true);
            // GetBuildingparts reads the "K-" parameters, so the parts are listed only once they
            // are bound.
            if (GlobalParam.TorlezoSharedParam)
            {
                GetBuildingparts.GetTypes(doc, Parts);
                Chapters.AddRange(Parts.Select(x => new BeskrivelseKap
                {
                    Overskrift = StringHelper.RemoveSpecialChars(x.KeyN + " " + x.TName)
                }));
            }
            txtFolder.Text = FormWordExe.Default.DocDestination;
        }

        private void FormSettingPage_Load(object sender, EventArgs e)
        {
            // A BindingList over the same rows lets the text cells be typed in under Mono too.
            dataGridView1.DataSource = new System.ComponentModel.BindingList<BeskrivelseKap>(Chapters);
            dataGridView1.Columns["Overskrift"].ReadOnly = true;
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            FormWordExe.Default.DocDestination = txtFolder.Text;
            FormWordExe.Default.Save();
            var urlSaveLists = new List<UrlSaveList>();
            for (int i = 0; i < Chapters.Count; i++)
            {
                WordExeCreator.Create(new List<BeskrivelseKap> { Chapters[i] }, txtFolder.Text);
                urlSaveLists.Add(new UrlSaveList
                {
                    eleId = Parts[i].EleId,
                    docLink = txtFolder.Text + "\\" + Chapters[i].Overskrift + ".docx"
                });
            }
            WordExeCreator.SetUrlLink(urlSaveLists);
            TaskDialog.Show("Beskrivelser", "Oprettet: " + urlSaveLists.Count + " beskrivelser");
        }
    }
}
