namespace PanoPhoto
{
    partial class SkyLines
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkyLines));
            this.button1 = new System.Windows.Forms.Button();
            this.checkBox_Sun = new System.Windows.Forms.CheckBox();
            this.checkBox_Earth = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_MissionTime = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_UTC = new System.Windows.Forms.TextBox();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.textBox_Line1 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.check_Always = new System.Windows.Forms.CheckBox();
            this.lvMarkers = new System.Windows.Forms.ListView();
            this.col_NN = new System.Windows.Forms.ColumnHeader();
            this.col_Time = new System.Windows.Forms.ColumnHeader();
            this.col_Name = new System.Windows.Forms.ColumnHeader();
            this.col_SolEarth = new System.Windows.Forms.ColumnHeader();
            this.l_Ephemerids = new System.Windows.Forms.Label();
            this.l_SunEarch_by_Ephemerides = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.c_Use_Ethemerids = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(5, 5);
            this.button1.Margin = new System.Windows.Forms.Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 38);
            this.button1.TabIndex = 0;
            this.button1.Text = "Загрузить";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // checkBox_Sun
            // 
            this.checkBox_Sun.AutoSize = true;
            this.checkBox_Sun.Checked = true;
            this.checkBox_Sun.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Sun.Location = new System.Drawing.Point(122, 5);
            this.checkBox_Sun.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_Sun.Name = "checkBox_Sun";
            this.checkBox_Sun.Size = new System.Drawing.Size(63, 17);
            this.checkBox_Sun.TabIndex = 1;
            this.checkBox_Sun.Text = "Солнце";
            this.checkBox_Sun.UseVisualStyleBackColor = true;
            this.checkBox_Sun.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox_Earth
            // 
            this.checkBox_Earth.AutoSize = true;
            this.checkBox_Earth.Checked = true;
            this.checkBox_Earth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Earth.Location = new System.Drawing.Point(206, 5);
            this.checkBox_Earth.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_Earth.Name = "checkBox_Earth";
            this.checkBox_Earth.Size = new System.Drawing.Size(59, 17);
            this.checkBox_Earth.TabIndex = 1;
            this.checkBox_Earth.Text = "Земля";
            this.checkBox_Earth.UseVisualStyleBackColor = true;
            this.checkBox_Earth.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(61, 54);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Время миссии";
            // 
            // textBox_MissionTime
            // 
            this.textBox_MissionTime.Location = new System.Drawing.Point(64, 75);
            this.textBox_MissionTime.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_MissionTime.Name = "textBox_MissionTime";
            this.textBox_MissionTime.Size = new System.Drawing.Size(146, 20);
            this.textBox_MissionTime.TabIndex = 3;
            this.textBox_MissionTime.TextChanged += new System.EventHandler(this.textBox_MissionTime_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(240, 54);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Дата и время в UTC";
            // 
            // textBox_UTC
            // 
            this.textBox_UTC.Location = new System.Drawing.Point(243, 75);
            this.textBox_UTC.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_UTC.Name = "textBox_UTC";
            this.textBox_UTC.Size = new System.Drawing.Size(135, 20);
            this.textBox_UTC.TabIndex = 5;
            // 
            // trackBar1
            // 
            this.trackBar1.AutoSize = false;
            this.trackBar1.Enabled = false;
            this.trackBar1.Location = new System.Drawing.Point(3, 108);
            this.trackBar1.Margin = new System.Windows.Forms.Padding(2);
            this.trackBar1.Maximum = 1000;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(431, 33);
            this.trackBar1.TabIndex = 6;
            this.trackBar1.TickFrequency = 10;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "txt";
            this.openFileDialog1.Filter = "txt|*.txt";
            // 
            // textBox_Line1
            // 
            this.textBox_Line1.Location = new System.Drawing.Point(111, 26);
            this.textBox_Line1.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_Line1.Name = "textBox_Line1";
            this.textBox_Line1.ReadOnly = true;
            this.textBox_Line1.Size = new System.Drawing.Size(323, 20);
            this.textBox_Line1.TabIndex = 7;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(214, 78);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(25, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "<=>";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(5, 72);
            this.button2.Margin = new System.Windows.Forms.Padding(2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(26, 25);
            this.button2.TabIndex = 8;
            this.button2.Text = "<";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(33, 72);
            this.button3.Margin = new System.Windows.Forms.Padding(2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(27, 25);
            this.button3.TabIndex = 8;
            this.button3.Text = ">";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // check_Always
            // 
            this.check_Always.AutoSize = true;
            this.check_Always.Checked = true;
            this.check_Always.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check_Always.Location = new System.Drawing.Point(307, 5);
            this.check_Always.Margin = new System.Windows.Forms.Padding(2);
            this.check_Always.Name = "check_Always";
            this.check_Always.Size = new System.Drawing.Size(127, 17);
            this.check_Always.TabIndex = 1;
            this.check_Always.Text = "Показывать всегда";
            this.check_Always.UseVisualStyleBackColor = true;
            this.check_Always.CheckedChanged += new System.EventHandler(this.check_Always_CheckedChanged);
            // 
            // lvMarkers
            // 
            this.lvMarkers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvMarkers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_NN,
            this.col_Time,
            this.col_Name,
            this.col_SolEarth});
            this.lvMarkers.FullRowSelect = true;
            this.lvMarkers.GridLines = true;
            this.lvMarkers.Location = new System.Drawing.Point(5, 153);
            this.lvMarkers.MultiSelect = false;
            this.lvMarkers.Name = "lvMarkers";
            this.lvMarkers.Size = new System.Drawing.Size(429, 206);
            this.lvMarkers.TabIndex = 9;
            this.lvMarkers.UseCompatibleStateImageBehavior = false;
            this.lvMarkers.View = System.Windows.Forms.View.Details;
            this.lvMarkers.SelectedIndexChanged += new System.EventHandler(this.lvMarkers_SelectedIndexChanged);
            // 
            // col_NN
            // 
            this.col_NN.Text = "NN";
            this.col_NN.Width = 46;
            // 
            // col_Time
            // 
            this.col_Time.Text = "Время";
            // 
            // col_Name
            // 
            this.col_Name.Text = "Наименование";
            this.col_Name.Width = 91;
            // 
            // col_SolEarth
            // 
            this.col_SolEarth.Text = "Позиция Солнца и Земли";
            this.col_SolEarth.Width = 205;
            // 
            // l_Ephemerids
            // 
            this.l_Ephemerids.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.l_Ephemerids.AutoSize = true;
            this.l_Ephemerids.Location = new System.Drawing.Point(2, 364);
            this.l_Ephemerids.Name = "l_Ephemerids";
            this.l_Ephemerids.Size = new System.Drawing.Size(110, 13);
            this.l_Ephemerids.TabIndex = 10;
            this.l_Ephemerids.Text = "проверка эфемерид";
            this.l_Ephemerids.MouseLeave += new System.EventHandler(this.l_Ephemerids_MouseLeave);
            this.l_Ephemerids.MouseMove += new System.Windows.Forms.MouseEventHandler(this.l_Ephemerids_MouseMove);
            // 
            // l_SunEarch_by_Ephemerides
            // 
            this.l_SunEarch_by_Ephemerides.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.l_SunEarch_by_Ephemerides.AutoSize = true;
            this.l_SunEarch_by_Ephemerides.Location = new System.Drawing.Point(4, 403);
            this.l_SunEarch_by_Ephemerides.Name = "l_SunEarch_by_Ephemerides";
            this.l_SunEarch_by_Ephemerides.Size = new System.Drawing.Size(136, 13);
            this.l_SunEarch_by_Ephemerides.TabIndex = 11;
            this.l_SunEarch_by_Ephemerides.Text = "Позиция Солнца и Земли";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(2, 383);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Вычислено:";
            // 
            // c_Use_Ethemerids
            // 
            this.c_Use_Ethemerids.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.c_Use_Ethemerids.AutoSize = true;
            this.c_Use_Ethemerids.Checked = true;
            this.c_Use_Ethemerids.CheckState = System.Windows.Forms.CheckState.Checked;
            this.c_Use_Ethemerids.Location = new System.Drawing.Point(119, 383);
            this.c_Use_Ethemerids.Name = "c_Use_Ethemerids";
            this.c_Use_Ethemerids.Size = new System.Drawing.Size(221, 17);
            this.c_Use_Ethemerids.TabIndex = 13;
            this.c_Use_Ethemerids.Text = "Использовать вычисленные значения";
            this.c_Use_Ethemerids.UseVisualStyleBackColor = true;
            this.c_Use_Ethemerids.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // SkyLines
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 423);
            this.Controls.Add(this.c_Use_Ethemerids);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.l_SunEarch_by_Ephemerides);
            this.Controls.Add(this.l_Ephemerids);
            this.Controls.Add(this.lvMarkers);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.textBox_Line1);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.textBox_UTC);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_MissionTime);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.check_Always);
            this.Controls.Add(this.checkBox_Earth);
            this.Controls.Add(this.checkBox_Sun);
            this.Controls.Add(this.button1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "SkyLines";
            this.Text = "Небесные объекты";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SkyLines_FormClosing);
            this.Load += new System.EventHandler(this.SkyLines_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_UTC;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox textBox_Line1;
        public System.Windows.Forms.CheckBox checkBox_Sun;
        public System.Windows.Forms.CheckBox checkBox_Earth;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.TextBox textBox_MissionTime;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        public System.Windows.Forms.CheckBox check_Always;
        private System.Windows.Forms.ColumnHeader col_NN;
        private System.Windows.Forms.ColumnHeader col_Name;
        private System.Windows.Forms.ColumnHeader col_SolEarth;
        private System.Windows.Forms.ColumnHeader col_Time;
        public System.Windows.Forms.ListView lvMarkers;
        private System.Windows.Forms.Label l_Ephemerids;
        private System.Windows.Forms.Label l_SunEarch_by_Ephemerides;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.CheckBox c_Use_Ethemerids;
    }
}
