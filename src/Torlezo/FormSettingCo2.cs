/*
 * Shows the caller's building-part list in a grid where only the LCA category can be changed. The
 * constructor keeps the list, and on Load, CreateGrid binds it with two read-only columns for type
 * name and Revit category plus a drop-down that writes the chosen category into each item's
 * LcaCat. Edits land in the caller's objects as they are made.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Torlezo
{
    public partial class FormSettingCo2 : System.Windows.Forms.Form
    {
        List<BygningsdeleKeynote> Output;
        public FormSettingCo2(ExternalCommandData commandData, Document doc,List<BygningsdeleKeynote> output)
        {
            InitializeComponent();
            Output = output;
            
        }
        /// <summary>
        /// Display text and stored value are the same for each category, so LcaCat holds the
        /// readable name, which the export compares against, such as "Vinduer, døre, glasfacader".
        /// Only "Ikke tildelt" stores a different value.
        /// </summary>
        private List<GridLcaCat> SetCatLca()
        {
            return new List<GridLcaCat>
            {
            new GridLcaCat {LcaCategory= "Altaner og altangange", LcaId= "Altaner og altangange"},
            new GridLcaCat {LcaCategory= "Andet",LcaId= "Andet"},
            new GridLcaCat {LcaCategory= "Dæk",LcaId= "Dæk"},
            new GridLcaCat {LcaCategory= "El - og mekaniske anlæg",LcaId= "El - og mekaniske anlæg"},
            new GridLcaCat {LcaCategory= "Fundamenter",LcaId= "Fundamenter"},
            new GridLcaCat {LcaCategory= "Indervægge",LcaId= "Indervægge"},
            new GridLcaCat {LcaCategory= "Søjler og Bjælker",LcaId= "Søjler og Bjælker"},
            new GridLcaCat {LcaCategory= "Tage",LcaId= "Tage"},
            new GridLcaCat {LcaCategory= "Terrændæk",LcaId= "Terrændæk"},
            new GridLcaCat {LcaCategory= "Trapper og ramper",LcaId= "Trapper og ramper"},
            new GridLcaCat {LcaCategory= "Udendørs areal",LcaId= "Udendørs areal"},
            new GridLcaCat {LcaCategory= "Vand",LcaId= "Vand"},
            new GridLcaCat {LcaCategory= "Ventilation og køl",LcaId= "Ventilation og køl"},
            new GridLcaCat {LcaCategory= "Vinduer, døre, glasfacader",LcaId= "Vinduer, døre, glasfacader"},
            new GridLcaCat {LcaCategory= "Ydervægge",LcaId= "Ydervægge"},
            new GridLcaCat {LcaCategory= "Ikke tildelt",LcaId= ""},
            };
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            CreateGrid();
        }
        private void CreateGrid()
        {
            // Turning off auto-generation before DataSource is set keeps the grid to these three
            // columns instead of one per property of the items.
            dataGridView2.AutoGenerateColumns = false;
            // ColumnCount creates the two text columns that are set up next. The combo is added
            // after them as the third column.
            dataGridView2.ColumnCount = 2;
            dataGridView2.Columns[0].HeaderText = "Name";
            dataGridView2.Columns[0].DataPropertyName = "TName";
            dataGridView2.Columns[0].ReadOnly = true;
            dataGridView2.Columns[1].HeaderText = "Revit Category";
            dataGridView2.Columns[1].DataPropertyName = "KeyGroup";
            dataGridView2.Columns[1].ReadOnly = true;

            var combo = new DataGridViewComboBoxColumn();
            combo.HeaderText = "LCA cat";
            combo.DataPropertyName = "LcaCat";
            combo.DisplayMember = "LcaCategory";
            combo.ValueMember = "LcaId";
            combo.DataSource = SetCatLca();
            dataGridView2.Columns.Add(combo);  
            // EditOnEnter lets a single click on a cell open the drop-down.
            dataGridView2.EditMode = DataGridViewEditMode.EditOnEnter;
            // Binding comes last, so the columns already exist when the rows arrive.
            dataGridView2.DataSource = Output;
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// The grid edits the caller's list directly, so saving only closes the form.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
