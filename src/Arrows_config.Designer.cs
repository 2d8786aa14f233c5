namespace PanoPhoto
{
    partial class ArrowsCfg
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
            this.c_Ortho_only = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.c_sec_1 = new System.Windows.Forms.CheckBox();
            this.c_sec_2 = new System.Windows.Forms.CheckBox();
            this.c_sec_3 = new System.Windows.Forms.CheckBox();
            this.c_sec_4 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.t_Arrow_len = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.p_Vis = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.p_Hid = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.p_Cur = new System.Windows.Forms.Panel();
            this.c_Show_hidden = new System.Windows.Forms.CheckBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.c_Hide_not_labeled = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // c_Ortho_only
            // 
            this.c_Ortho_only.AutoSize = true;
            this.c_Ortho_only.Checked = true;
            this.c_Ortho_only.CheckState = System.Windows.Forms.CheckState.Checked;
            this.c_Ortho_only.Location = new System.Drawing.Point(6, 9);
            this.c_Ortho_only.Name = "c_Ortho_only";
            this.c_Ortho_only.Size = new System.Drawing.Size(306, 17);
            this.c_Ortho_only.TabIndex = 0;
            this.c_Ortho_only.Text = "Отображать только в секциях с ортогональным видом";
            this.c_Ortho_only.UseVisualStyleBackColor = true;
            this.c_Ortho_only.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "секции:";
            // 
            // c_sec_1
            // 
            this.c_sec_1.AutoSize = true;
            this.c_sec_1.Checked = true;
            this.c_sec_1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.c_sec_1.Location = new System.Drawing.Point(57, 41);
            this.c_sec_1.Name = "c_sec_1";
            this.c_sec_1.Size = new System.Drawing.Size(32, 17);
            this.c_sec_1.TabIndex = 0;
            this.c_sec_1.Text = "1";
            this.c_sec_1.UseVisualStyleBackColor = true;
            this.c_sec_1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // c_sec_2
            // 
            this.c_sec_2.AutoSize = true;
            this.c_sec_2.Checked = true;
            this.c_sec_2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.c_sec_2.Location = new System.Drawing.Point(95, 42);
            this.c_sec_2.Name = "c_sec_2";
            this.c_sec_2.Size = new System.Drawing.Size(32, 17);
            this.c_sec_2.TabIndex = 0;
            this.c_sec_2.Text = "2";
            this.c_sec_2.UseVisualStyleBackColor = true;
            this.c_sec_2.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // c_sec_3
            // 
            this.c_sec_3.AutoSize = true;
            this.c_sec_3.Checked = true;
            this.c_sec_3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.c_sec_3.Location = new System.Drawing.Point(133, 42);
            this.c_sec_3.Name = "c_sec_3";
            this.c_sec_3.Size = new System.Drawing.Size(32, 17);
            this.c_sec_3.TabIndex = 0;
            this.c_sec_3.Text = "3";
            this.c_sec_3.UseVisualStyleBackColor = true;
            this.c_sec_3.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // c_sec_4
            // 
            this.c_sec_4.AutoSize = true;
            this.c_sec_4.Checked = true;
            this.c_sec_4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.c_sec_4.Location = new System.Drawing.Point(171, 42);
            this.c_sec_4.Name = "c_sec_4";
            this.c_sec_4.Size = new System.Drawing.Size(32, 17);
            this.c_sec_4.TabIndex = 0;
            this.c_sec_4.Text = "4";
            this.c_sec_4.UseVisualStyleBackColor = true;
            this.c_sec_4.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(292, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "длина:";
            // 
            // t_Arrow_len
            // 
            this.t_Arrow_len.Location = new System.Drawing.Point(341, 38);
            this.t_Arrow_len.Name = "t_Arrow_len";
            this.t_Arrow_len.Size = new System.Drawing.Size(78, 20);
            this.t_Arrow_len.TabIndex = 2;
            this.t_Arrow_len.Text = "2";
            this.t_Arrow_len.TextChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(166, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "цвет для видимой фотографии:";
            // 
            // p_Vis
            // 
            this.p_Vis.BackColor = System.Drawing.Color.Blue;
            this.p_Vis.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p_Vis.Location = new System.Drawing.Point(188, 79);
            this.p_Vis.Name = "p_Vis";
            this.p_Vis.Size = new System.Drawing.Size(97, 18);
            this.p_Vis.TabIndex = 3;
            this.p_Vis.Click += new System.EventHandler(this.p_Vis_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 109);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(165, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "цвет для скрытой фотографии:";
            // 
            // p_Hid
            // 
            this.p_Hid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.p_Hid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p_Hid.Location = new System.Drawing.Point(188, 104);
            this.p_Hid.Name = "p_Hid";
            this.p_Hid.Size = new System.Drawing.Size(97, 18);
            this.p_Hid.TabIndex = 3;
            this.p_Hid.Click += new System.EventHandler(this.p_Vis_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 134);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(165, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "цвет для текущей фотографии:";
            // 
            // p_Cur
            // 
            this.p_Cur.BackColor = System.Drawing.Color.Yellow;
            this.p_Cur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p_Cur.Location = new System.Drawing.Point(188, 129);
            this.p_Cur.Name = "p_Cur";
            this.p_Cur.Size = new System.Drawing.Size(97, 18);
            this.p_Cur.TabIndex = 3;
            this.p_Cur.Click += new System.EventHandler(this.p_Vis_Click);
            // 
            // c_Show_hidden
            // 
            this.c_Show_hidden.Checked = true;
            this.c_Show_hidden.CheckState = System.Windows.Forms.CheckState.Checked;
            this.c_Show_hidden.Location = new System.Drawing.Point(291, 104);
            this.c_Show_hidden.Name = "c_Show_hidden";
            this.c_Show_hidden.Size = new System.Drawing.Size(137, 42);
            this.c_Show_hidden.TabIndex = 0;
            this.c_Show_hidden.Text = "Отображать стрелки скрытых фотографий";
            this.c_Show_hidden.UseVisualStyleBackColor = true;
            this.c_Show_hidden.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // c_Hide_not_labeled
            // 
            this.c_Hide_not_labeled.Checked = true;
            this.c_Hide_not_labeled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.c_Hide_not_labeled.Location = new System.Drawing.Point(291, 60);
            this.c_Hide_not_labeled.Name = "c_Hide_not_labeled";
            this.c_Hide_not_labeled.Size = new System.Drawing.Size(137, 40);
            this.c_Hide_not_labeled.TabIndex = 0;
            this.c_Hide_not_labeled.Text = "Скрывать стрелки без надписи\r\n";
            this.c_Hide_not_labeled.UseVisualStyleBackColor = true;
            this.c_Hide_not_labeled.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // ArrowsCfg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 155);
            this.Controls.Add(this.p_Cur);
            this.Controls.Add(this.p_Hid);
            this.Controls.Add(this.p_Vis);
            this.Controls.Add(this.t_Arrow_len);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.c_sec_4);
            this.Controls.Add(this.c_sec_3);
            this.Controls.Add(this.c_sec_2);
            this.Controls.Add(this.c_sec_1);
            this.Controls.Add(this.c_Hide_not_labeled);
            this.Controls.Add(this.c_Show_hidden);
            this.Controls.Add(this.c_Ortho_only);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ArrowsCfg";
            this.Text = "Стрелки направлений на фотографии";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ArrowsCfg_FormClosing);
            this.Load += new System.EventHandler(this.ArrowsCfg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.CheckBox c_Ortho_only;
        public System.Windows.Forms.CheckBox c_sec_1;
        public System.Windows.Forms.CheckBox c_sec_2;
        public System.Windows.Forms.CheckBox c_sec_3;
        public System.Windows.Forms.CheckBox c_sec_4;
        public System.Windows.Forms.TextBox t_Arrow_len;
        public System.Windows.Forms.Panel p_Vis;
        public System.Windows.Forms.Panel p_Hid;
        public System.Windows.Forms.Panel p_Cur;
        public System.Windows.Forms.CheckBox c_Show_hidden;
        private System.Windows.Forms.ColorDialog colorDialog1;
        public System.Windows.Forms.CheckBox c_Hide_not_labeled;
    }
}
