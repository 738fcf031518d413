// Stand-in for the ObjectListView library (BrightIdeasSoftware), which NuGet does not serve here.
// It holds only what the add-in uses: columns bound to properties by name, a bool property shown
// as the row check box, and a header check box that checks or unchecks all rows.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public bool HeaderCheckBox { get; set; }
    }

    public class ObjectListView : ListView, ISupportInitialize
    {
        private readonly List<OLVColumn> allColumns = new List<OLVColumn>();
        private bool filling;

        public List<OLVColumn> AllColumns { get { return allColumns; } }
        public bool CellEditUseWholeCell { get; set; }
        public string CheckedAspectName { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        public void SetObjects(IEnumerable objects)
        {
            filling = true;
            BeginUpdate();
            try
            {
                Items.Clear();
                if (objects == null) return;
                foreach (object obj in objects)
                {
                    var item = new ListViewItem { Tag = obj };
                    for (int i = 0; i < Columns.Count; i++)
                    {
                        var column = Columns[i] as OLVColumn;
                        object value = column == null ? null : GetValue(obj, column.AspectName);
                        string text = value == null ? "" : value.ToString();
                        if (i == 0) item.Text = text; else item.SubItems.Add(text);
                    }
                    if (!string.IsNullOrEmpty(CheckedAspectName))
                        item.Checked = GetValue(obj, CheckedAspectName) as bool? == true;
                    Items.Add(item);
                }
            }
            finally
            {
                EndUpdate();
                filling = false;
            }
        }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            if (!filling && !string.IsNullOrEmpty(CheckedAspectName) && e.Item.Tag != null)
            {
                var property = e.Item.Tag.GetType().GetProperty(CheckedAspectName);
                if (property != null && property.CanWrite && property.PropertyType == typeof(bool))
                    property.SetValue(e.Item.Tag, e.Item.Checked, null);
            }
            base.OnItemChecked(e);
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            var column = Columns[e.Column] as OLVColumn;
            // Any click on the header of such a column toggles all rows here. ObjectListView draws
            // a check box in the header and toggles only from that box.
            if (column != null && column.HeaderCheckBox)
            {
                bool anyUnchecked = false;
                foreach (ListViewItem item in Items)
                    if (!item.Checked) anyUnchecked = true;
                foreach (ListViewItem item in Items)
                    item.Checked = anyUnchecked;
            }
            base.OnColumnClick(e);
        }

        /// <summary>
        /// Reads only a public property with exactly this name, so dotted paths, fields and methods
        /// give null and show as empty text. ObjectListView resolves those as well.
        /// </summary>
        private static object GetValue(object obj, string name)
        {
            if (obj == null || string.IsNullOrEmpty(name)) return null;
            var property = obj.GetType().GetProperty(name);
            return property == null ? null : property.GetValue(obj, null);
        }
    }
}
