namespace Torlezo
{
    partial class FormEnvExport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnExport = new System.Windows.Forms.Button();
            this.objView = new BrightIdeasSoftware.ObjectListView();
            this.Group = new BrightIdeasSoftware.OLVColumn();
            this.Keynote = new BrightIdeasSoftware.OLVColumn();
            this.TName = new BrightIdeasSoftware.OLVColumn();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtBrowse = new System.Windows.Forms.TextBox();
            this.btnExportGroup = new System.Windows.Forms.Button();
            this.pBLoading = new System.Windows.Forms.PictureBox();
            this.lblProgress = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.objView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.FromArgb(40, 58, 64);
            this.btnExport.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Font = new System.Drawing.Font("Inter", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.ForeColor = System.Drawing.Color.White;
            this.btnExport.Location = new System.Drawing.Point(680, 426);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(142, 22);
            this.btnExport.TabIndex = 0;
            this.btnExport.Text = "Export enkeltvis";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // objView
            // 
            this.objView.AllColumns.Add(this.Group);
            this.objView.AllColumns.Add(this.Keynote);
            this.objView.AllColumns.Add(this.TName);
            this.objView.CellEditUseWholeCell = false;
            this.objView.CheckBoxes = true;
            this.objView.CheckedAspectName = "chStatus";
            this.objView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Group,
            this.Keynote,
            this.TName});
            this.objView.Cursor = System.Windows.Forms.Cursors.Default;
            this.objView.HideSelection = false;
            this.objView.Location = new System.Drawing.Point(12, 12);
            this.objView.Name = "objView";
            this.objView.Size = new System.Drawing.Size(810, 372);
            this.objView.TabIndex = 1;
            this.objView.UseCompatibleStateImageBehavior = false;
            this.objView.View = System.Windows.Forms.View.Details;
            this.objView.SelectedIndexChanged += new System.EventHandler(this.objectListView1_SelectedIndexChanged);
            // 
            // Group
            // 
            this.Group.AspectName = "LcaCat";
            this.Group.HeaderCheckBox = true;
            this.Group.Text = "Group";
            this.Group.Width = 137;
            // 
            // Keynote
            // 
            this.Keynote.AspectName = "KeyN";
            this.Keynote.Text = "Keynote";
            this.Keynote.Width = 168;
            // 
            // TName
            // 
            this.TName.AspectName = "TName";
            this.TName.Text = "Type Name";
            this.TName.Width = 338;
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.FromArgb(40, 58, 64);
            this.btnBrowse.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnBrowse.FlatAppearance.BorderSize = 0;
            this.btnBrowse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowse.Font = new System.Drawing.Font("Inter", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.ForeColor = System.Drawing.Color.White;
            this.btnBrowse.Location = new System.Drawing.Point(680, 394);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(142, 22);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "&Browse";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtBrowse
            // 
            this.txtBrowse.Location = new System.Drawing.Point(364, 396);
            this.txtBrowse.Name = "txtBrowse";
            this.txtBrowse.Size = new System.Drawing.Size(310, 20);
            this.txtBrowse.TabIndex = 3;
            // 
            // btnExportGroup
            // 
            this.btnExportGroup.BackColor = System.Drawing.Color.FromArgb(40, 58, 64);
            this.btnExportGroup.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnExportGroup.FlatAppearance.BorderSize = 0;
            this.btnExportGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportGroup.Font = new System.Drawing.Font("Inter", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportGroup.ForeColor = System.Drawing.Color.White;
            this.btnExportGroup.Location = new System.Drawing.Point(532, 426);
            this.btnExportGroup.Name = "btnExportGroup";
            this.btnExportGroup.Size = new System.Drawing.Size(142, 22);
            this.btnExportGroup.TabIndex = 4;
            this.btnExportGroup.Text = "Export samlet";
            this.btnExportGroup.UseVisualStyleBackColor = false;
            this.btnExportGroup.Click += new System.EventHandler(this.btnExportGroup_Click);
            // 
            // pBLoading
            // 
            this.pBLoading.Image = global::Torlezo.Properties.Resources.Final_1;
            this.pBLoading.Location = new System.Drawing.Point(12, 12);
            this.pBLoading.Name = "pBLoading";
            this.pBLoading.Size = new System.Drawing.Size(810, 372);
            this.pBLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pBLoading.TabIndex = 5;
            this.pBLoading.TabStop = false;
            this.pBLoading.Visible = false;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Font = new System.Drawing.Font("Inter", 9.749999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgress.Location = new System.Drawing.Point(382, 261);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(46, 16);
            this.lblProgress.TabIndex = 6;
            this.lblProgress.Text = "label1";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblProgress.Visible = false;
            // 
            // FormEnvExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(243, 243, 242);
            this.ClientSize = new System.Drawing.Size(834, 460);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.pBLoading);
            this.Controls.Add(this.btnExportGroup);
            this.Controls.Add(this.txtBrowse);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.objView);
            this.Controls.Add(this.btnExport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormEnvExport";
            this.Text = "Co2_impact___Export";
            ((System.ComponentModel.ISupportInitialize)(this.objView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBLoading)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnExport;
        private BrightIdeasSoftware.ObjectListView objView;
        private BrightIdeasSoftware.OLVColumn Group;
        private BrightIdeasSoftware.OLVColumn Keynote;
        private BrightIdeasSoftware.OLVColumn TName;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtBrowse;
        private System.Windows.Forms.Button btnExportGroup;
        private System.Windows.Forms.PictureBox pBLoading;
        private System.Windows.Forms.Label lblProgress;
    }
}
