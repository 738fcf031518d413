/*
 * Lets the user tick building parts from a Revit document and export them as LCA JSON, either one
 * file per part or collected into group files. The constructor sorts and shows the list, stores
 * the model's path in DocProbertyInformation.DocDestination for the folder dialog, and binds both
 * export buttons to buttonNext_Click with a mode flag. buttonNext_Click loads the main JSON,
 * matches each ticked part's layers against its entries, builds a text comment and a sub-list per
 * part and hands them to JsonWrite. Meanwhile a progress label over a loading image shows the
 * share of ticked parts done.
 */
using BrightIdeasSoftware;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Torlezo
{
    public partial class FormEnvExport : System.Windows.Forms.Form
    {
        
        public FormEnvExport(List<BygningsdeleKeynote> output,Document doc)
        {
            InitializeComponent();
            ApiHelper.InitializeClient();
            // Rows sort by group, then keynote, then type name, so all parts of one group sit
            // together and are exported in that order.
            var sorted = output.OrderBy(x => x.LcaCat).ThenBy(x => x.KeyN).ThenBy(x => x.TName).ToList();
            // The list's CheckedAspectName writes each tick into chStatus on these same objects,
            // so the export reads the user's checks straight from the sorted list.
            objView.SetObjects(sorted);
            bool isWork = doc.IsWorkshared;
            string PathTxt = "";
            // A workshared model stores the central model's path, turned into a user-visible
            // string. Any other model stores its own file path.
            if (isWork)
            {
                ModelPath centralpath = doc.GetWorksharingCentralModelPath();
                string centralPathToVisible = ModelPathUtils.ConvertModelPathToUserVisiblePath(centralpath);
                PathTxt = centralPathToVisible;
            }
            else
            {
                string localPAth = doc.PathName;
                PathTxt = localPAth;
            }
            DocProbertyInformation.DocDestination = PathTxt;
            // Both lambdas share the sorted list. False writes one file per part, and true
            // collects the parts and writes them together after the loop. They run alongside the
            // empty designer handlers.
            btnExport.Click += (object sender, EventArgs EventArgs) => { buttonNext_Click(sender, EventArgs, sorted, false); };
            btnExportGroup.Click += (object sender, EventArgs EventArgs) => { buttonNext_Click(sender, EventArgs, sorted, true); };
        }
        private async void buttonNext_Click(object sender, EventArgs eventArgs, List<BygningsdeleKeynote> sorted,bool bygningsdel)
        {
            // A missing folder only shows the error. The delay and control reset after the else
            // still run.
            if (!Directory.Exists(txtBrowse.Text))
            {
               System.Windows.Forms.MessageBox.Show("Path is not valid please check if this path exists or not", "Path Not Valid",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // The buttons stay off until this export is done, so a second click starts no
                // second run.
                btnExport.Enabled = btnExportGroup.Enabled = false;
                var info = await  JsonFetch.LoadMainJson();
                pBLoading.Visible = true;
                lblProgress.Text = "0%";
                lblProgress.Visible = true;
                lblProgress.BringToFront();
                // This is a double so the percentage below divides in floating point. With nothing
                // ticked, the loop never reaches that division.
                double chekCount = sorted.Count(x => x.chStatus);
                double progressCount = 0;
                int countKon = 0, countBuild = 0, countFailed = 0;
                List<ExportLcaList> buildingList = new List<ExportLcaList>();
                foreach (BygningsdeleKeynote item in sorted)
                {

                    if (item.chStatus == true)
                    {
                        progressCount++;
                        // Shows the share done minus one. For example, the 2nd of 3 ticked parts
                        // gives 66.67 − 1 = 65.7%, and the last part gives 99%, which leaves 100%
                        // for the end.
                        lblProgress.Text = ((progressCount / chekCount * 100) - 1).ToString("#.#") + "%";
                        // The short await hands control back to the message loop, so the label
                        // repaints between parts.
                        await Task.Delay(10);
                        List<ExportLcaSubList> LcaSubList = new List<ExportLcaSubList>();
                        // A part without layers still counts toward progress but gets no file,
                        // list entry or count.
                        if (item.ListLayers == null) continue;
                        GetBuildingpartsWithLayers.GetCo2Info(item.ListLayers, info);
                        string cmt = "";
                        foreach (LayerList l in item.ListLayers)
                        {
                            
                            try
                            {
                                // FindIndex returns -1 when no entry has this layer's Url, so the
                                // indexing throws and the catch below handles the layer. A null
                                // co2_unit throws on ToUpper in the same way.
                                int index = info.Data.FindIndex(a => a.id == l.Url);
                                string co2Guid = info.Data[index].co2_guid;
                                string co2unit = info.Data[index].co2_unit;
                                co2unit = co2unit.ToUpper();
                                cmt = cmt + l.UnitValue.ToString("#.###") + " - " + l.Name + "\n";
                                // Only a found entry with a null co2_guid counts as failed. Its
                                // line stays in the comment, but it gets no sub-entry.
                                if (co2Guid != null)
                                    LcaSubList.Add(new ExportLcaSubList { lcaGuid = co2Guid, lcaUnit = co2unit, lcaUnitValue = l.UnitValue });
                                else countFailed++;
                            }
                            catch
                            {
                                
                                // A layer that lands here adds no sub-entry and no failure. The
                                // comment records its thickness, or, for the window, door and
                                // glass facade group, its area and perimeter, e.g. "1.5 m2 & 5.2 m
                                // omkreds".
                                if (item.LcaCat != "Vinduer, døre, glasfacader")
                                {
                                    cmt = cmt + l.UnitThickness.ToString("#.###") + " - " + l.Name + "\n";
                                } else
                                {
                                    cmt = cmt + l.UnitArea.ToString("#.##") + " m2 & " + l.UnitPerimeter.ToString("#.##") + " m omkreds\n";
                                }
                             }
                        }
                        // Per-part mode writes each part's file as soon as its layers are
                        // processed, and countKon counts the files.
                        if (!bygningsdel) { 
                        JsonWrite.LcaConstruction(
                        LcaSubList,
                        txtBrowse.Text,
                        item.TName,
                        item.MetricUnit,
                        item.KeyN,
                        item.LcaCat,
                        item.Unit,
                        cmt
                        );
                            countKon++;
                        }
                        else
                        {
                            // Grouped mode defers writing. Each entry gets a fresh partGuid, and
                            // the whole list goes to LcaBuildingPart once after the loop.
                            buildingList.Add(new ExportLcaList
                            {
                                lcaSubList = LcaSubList,
                        cmt=cmt,
                                    group = item.LcaCat,
                                    tName = item.TName,
                                    tUnitType = item.Unit,
                                    tMetricUnit = item.MetricUnit,
                                    partGuid = Guid.NewGuid()
                                                });
                                countKon++;
                            }
                    }
                }
                if (bygningsdel) {

                    JsonWrite.LcaBuildingPart(buildingList, txtBrowse.Text);
                    // Each ticked part is a construction, and each group file a building part.
                    countBuild = buildingList.Select(x => x.group).Distinct().Count();
                    TaskDialog.Show("Succes", 
                    "Oprettet: "+ countKon.ToString() +" Konstruktioner  \n Oprettet: "+ countBuild.ToString() +" Bygningsdele  \n Fejl: "+ countFailed.ToString() +" Materialer fejlede \n Husk at KS din LCAByg"
                    );
                }
                // In per-part mode, each written file is reported as a building part.
                if (!bygningsdel) TaskDialog.Show("Succes", "Oprettet: "+ countKon.ToString() +" Bygningsdele  \n Fejl: "+ countFailed.ToString() +" Materialer fejlede \n Husk at KS din LCAByg");
            }
            // The pause keeps the loading image up before 100% shows and the overlay hides. The
            // buttons are re-enabled here after both branches of the path check.
            await Task.Delay(2000);
            lblProgress.Text = "100%";
            await Task.Delay(40);
            pBLoading.Visible = false;
            lblProgress.Visible = false; ;
            btnExport.Enabled = btnExportGroup.Enabled = true;



        }


        /// <summary>
        /// The designer binds this to the button. The export itself runs from the lambda added in
        /// the constructor.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // instance of the class 
            FolderBrowserDialog FBD = new FolderBrowserDialog();
            // The dialog opens at the model path saved by the constructor. Only OK copies the
            // choice into the text box that the export checks.
            FBD.SelectedPath = DocProbertyInformation.DocDestination;
            DialogResult resul = FBD.ShowDialog();

            if (resul == DialogResult.OK)
            {
                txtBrowse.Text = FBD.SelectedPath;

            }
            FBD.Dispose();
        }

        private void objectListView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Like btnExport_Click, this is bound by the designer, and the grouped export runs from
        /// the constructor's lambda.
        /// </summary>
        private void btnExportGroup_Click(object sender, EventArgs e)
        {
            
        }

        private async void buttonGroup_Click(object sender, EventArgs eventArgs, List<BygningsdeleKeynote> sorted)
        {
           
        }
    }
}
