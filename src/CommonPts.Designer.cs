namespace PanoPhoto
{
    partial class CommonPts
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonPts));
            this.lvPoints = new System.Windows.Forms.ListView();
            this.columnNumber = new System.Windows.Forms.ColumnHeader();
            this.columnImage1 = new System.Windows.Forms.ColumnHeader();
            this.columnImage2 = new System.Windows.Forms.ColumnHeader();
            this.b_Create = new System.Windows.Forms.Button();
            this.b_Remove = new System.Windows.Forms.Button();
            this.b_Clear = new System.Windows.Forms.Button();
            this.c_Show = new System.Windows.Forms.CheckBox();
            this.b_Make_pano = new System.Windows.Forms.Button();
            this.b_up = new System.Windows.Forms.Button();
            this.b_dn = new System.Windows.Forms.Button();
            this.cbox_How_to = new System.Windows.Forms.ComboBox();
            this.c_Report = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lvPoints
            // 
            this.lvPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvPoints.BackColor = System.Drawing.SystemColors.Window;
            this.lvPoints.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnNumber,
            this.columnImage1,
            this.columnImage2});
            this.lvPoints.FullRowSelect = true;
            this.lvPoints.GridLines = true;
            this.lvPoints.HideSelection = false;
            this.lvPoints.Location = new System.Drawing.Point(6, 9);
            this.lvPoints.MultiSelect = false;
            this.lvPoints.Name = "lvPoints";
            this.lvPoints.Size = new System.Drawing.Size(411, 219);
            this.lvPoints.TabIndex = 0;
            this.lvPoints.UseCompatibleStateImageBehavior = false;
            this.lvPoints.View = System.Windows.Forms.View.Details;
            this.lvPoints.SelectedIndexChanged += new System.EventHandler(this.lvPoints_SelectedIndexChanged);
            this.lvPoints.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvPoints_MouseDoubleClick);
            // 
            // columnNumber
            // 
            this.columnNumber.Text = "Номер";
            // 
            // columnImage1
            // 
            this.columnImage1.Text = "Фото 1";
            this.columnImage1.Width = 149;
            // 
            // columnImage2
            // 
            this.columnImage2.Text = "Фото 2";
            this.columnImage2.Width = 165;
            // 
            // b_Create
            // 
            this.b_Create.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.b_Create.Location = new System.Drawing.Point(6, 235);
            this.b_Create.Name = "b_Create";
            this.b_Create.Size = new System.Drawing.Size(103, 29);
            this.b_Create.TabIndex = 1;
            this.b_Create.Text = "Создать";
            this.b_Create.UseVisualStyleBackColor = true;
            this.b_Create.Click += new System.EventHandler(this.b_Create_Click);
            // 
            // b_Remove
            // 
            this.b_Remove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.b_Remove.Enabled = false;
            this.b_Remove.Location = new System.Drawing.Point(209, 234);
            this.b_Remove.Name = "b_Remove";
            this.b_Remove.Size = new System.Drawing.Size(100, 28);
            this.b_Remove.TabIndex = 2;
            this.b_Remove.Text = "Удалить";
            this.b_Remove.UseVisualStyleBackColor = true;
            this.b_Remove.Click += new System.EventHandler(this.b_Remove_Click);
            // 
            // b_Clear
            // 
            this.b_Clear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.b_Clear.Location = new System.Drawing.Point(315, 233);
            this.b_Clear.Name = "b_Clear";
            this.b_Clear.Size = new System.Drawing.Size(102, 30);
            this.b_Clear.TabIndex = 3;
            this.b_Clear.Text = "Очистить";
            this.b_Clear.UseVisualStyleBackColor = true;
            this.b_Clear.Click += new System.EventHandler(this.b_Clear_Click);
            // 
            // c_Show
            // 
            this.c_Show.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.c_Show.Checked = true;
            this.c_Show.CheckState = System.Windows.Forms.CheckState.Checked;
            this.c_Show.Location = new System.Drawing.Point(7, 268);
            this.c_Show.Name = "c_Show";
            this.c_Show.Size = new System.Drawing.Size(89, 36);
            this.c_Show.TabIndex = 4;
            this.c_Show.Text = "Показывать точки";
            this.c_Show.UseVisualStyleBackColor = true;
            this.c_Show.CheckedChanged += new System.EventHandler(this.c_Show_CheckedChanged);
            // 
            // b_Make_pano
            // 
            this.b_Make_pano.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_Make_pano.Location = new System.Drawing.Point(315, 268);
            this.b_Make_pano.Name = "b_Make_pano";
            this.b_Make_pano.Size = new System.Drawing.Size(102, 41);
            this.b_Make_pano.TabIndex = 5;
            this.b_Make_pano.Text = "Восстановить панораму!";
            this.b_Make_pano.UseVisualStyleBackColor = true;
            this.b_Make_pano.Click += new System.EventHandler(this.b_Make_pano_Click);
            // 
            // b_up
            // 
            this.b_up.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.b_up.Location = new System.Drawing.Point(141, 229);
            this.b_up.Name = "b_up";
            this.b_up.Size = new System.Drawing.Size(45, 23);
            this.b_up.TabIndex = 6;
            this.b_up.Text = "выше";
            this.b_up.UseVisualStyleBackColor = true;
            this.b_up.Click += new System.EventHandler(this.up_Click);
            // 
            // b_dn
            // 
            this.b_dn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.b_dn.Location = new System.Drawing.Point(141, 252);
            this.b_dn.Name = "b_dn";
            this.b_dn.Size = new System.Drawing.Size(45, 22);
            this.b_dn.TabIndex = 7;
            this.b_dn.Text = "ниже";
            this.b_dn.UseVisualStyleBackColor = true;
            this.b_dn.Click += new System.EventHandler(this.b_dn_Click);
            // 
            // cbox_How_to
            // 
            this.cbox_How_to.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbox_How_to.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_How_to.FormattingEnabled = true;
            this.cbox_How_to.Items.AddRange(new object[] {
            "Все точки для всех фотографий",
            "Только вправо по списку фотографий",
            "Только влево по списку фотографий",
            "Только по видимым фотографиям",
            "Только 1 вправо",
            "Только 1 влево"});
            this.cbox_How_to.Location = new System.Drawing.Point(102, 288);
            this.cbox_How_to.Name = "cbox_How_to";
            this.cbox_How_to.Size = new System.Drawing.Size(207, 21);
            this.cbox_How_to.TabIndex = 8;
            // 
            // c_Report
            // 
            this.c_Report.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.c_Report.AutoSize = true;
            this.c_Report.Location = new System.Drawing.Point(6, 301);
            this.c_Report.Name = "c_Report";
            this.c_Report.Size = new System.Drawing.Size(55, 17);
            this.c_Report.TabIndex = 9;
            this.c_Report.Text = "Отчёт";
            this.c_Report.UseVisualStyleBackColor = true;
            // 
            // CommonPts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 321);
            this.Controls.Add(this.c_Report);
            this.Controls.Add(this.cbox_How_to);
            this.Controls.Add(this.b_dn);
            this.Controls.Add(this.b_up);
            this.Controls.Add(this.b_Make_pano);
            this.Controls.Add(this.c_Show);
            this.Controls.Add(this.b_Clear);
            this.Controls.Add(this.b_Remove);
            this.Controls.Add(this.b_Create);
            this.Controls.Add(this.lvPoints);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(429, 200);
            this.Name = "CommonPts";
            this.Text = "Общие точки";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CommonPts_FormClosing);
            this.Load += new System.EventHandler(this.CommonPts_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ColumnHeader columnNumber;
        private System.Windows.Forms.ColumnHeader columnImage1;
        private System.Windows.Forms.ColumnHeader columnImage2;
        private System.Windows.Forms.Button b_Create;
        private System.Windows.Forms.Button b_Remove;
        private System.Windows.Forms.Button b_Clear;
        private System.Windows.Forms.Button b_Make_pano;
        public System.Windows.Forms.CheckBox c_Show;
        private System.Windows.Forms.Button b_up;
        private System.Windows.Forms.Button b_dn;
        public System.Windows.Forms.ListView lvPoints;
        private System.Windows.Forms.ComboBox cbox_How_to;
        private System.Windows.Forms.CheckBox c_Report;
    }
}
