namespace PanoPhoto
{
    partial class LoadKarkasMap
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
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.button_file = new System.Windows.Forms.Button();
            this.textBox_file = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_X = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_Y = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_ScaleX = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_ScaleY = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_colors = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_opacity = new System.Windows.Forms.TextBox();
            this.button_ImportDEM = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "png";
            this.openFileDialog1.Filter = "png|*.png";
            // 
            // button_file
            // 
            this.button_file.Location = new System.Drawing.Point(12, 10);
            this.button_file.Name = "button_file";
            this.button_file.Size = new System.Drawing.Size(110, 23);
            this.button_file.TabIndex = 0;
            this.button_file.Text = "Карта высот...";
            this.button_file.UseVisualStyleBackColor = true;
            this.button_file.Click += new System.EventHandler(this.button_file_Click);
            // 
            // textBox_file
            // 
            this.textBox_file.Location = new System.Drawing.Point(128, 12);
            this.textBox_file.Name = "textBox_file";
            this.textBox_file.Size = new System.Drawing.Size(230, 20);
            this.textBox_file.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(163, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Точка наблюдения, пиксель X:";
            // 
            // textBox_X
            // 
            this.textBox_X.Location = new System.Drawing.Point(200, 41);
            this.textBox_X.Name = "textBox_X";
            this.textBox_X.Size = new System.Drawing.Size(60, 20);
            this.textBox_X.TabIndex = 3;
            this.textBox_X.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(274, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Y:";
            // 
            // textBox_Y
            // 
            this.textBox_Y.Location = new System.Drawing.Point(298, 41);
            this.textBox_Y.Name = "textBox_Y";
            this.textBox_Y.Size = new System.Drawing.Size(60, 20);
            this.textBox_Y.TabIndex = 5;
            this.textBox_Y.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(131, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Масштаб, м в пикселе X:";
            // 
            // textBox_ScaleX
            // 
            this.textBox_ScaleX.Location = new System.Drawing.Point(200, 67);
            this.textBox_ScaleX.Name = "textBox_ScaleX";
            this.textBox_ScaleX.Size = new System.Drawing.Size(60, 20);
            this.textBox_ScaleX.TabIndex = 7;
            this.textBox_ScaleX.Text = "10";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(274, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Y:";
            // 
            // textBox_ScaleY
            // 
            this.textBox_ScaleY.Location = new System.Drawing.Point(298, 67);
            this.textBox_ScaleY.Name = "textBox_ScaleY";
            this.textBox_ScaleY.Size = new System.Drawing.Size(60, 20);
            this.textBox_ScaleY.TabIndex = 9;
            this.textBox_ScaleY.Text = "10";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Раскраска:";
            // 
            // comboBox_colors
            // 
            this.comboBox_colors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_colors.FormattingEnabled = true;
            this.comboBox_colors.Items.AddRange(new object[] {
            "Один цвет",
            "Цвет по высоте"});
            this.comboBox_colors.Location = new System.Drawing.Point(200, 93);
            this.comboBox_colors.Name = "comboBox_colors";
            this.comboBox_colors.Size = new System.Drawing.Size(158, 21);
            this.comboBox_colors.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 123);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(136, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Непрозрачность (0..1):";
            // 
            // textBox_opacity
            // 
            this.textBox_opacity.Location = new System.Drawing.Point(200, 120);
            this.textBox_opacity.Name = "textBox_opacity";
            this.textBox_opacity.Size = new System.Drawing.Size(60, 20);
            this.textBox_opacity.TabIndex = 13;
            this.textBox_opacity.Text = "0.5";
            // 
            // button_ImportDEM
            // 
            this.button_ImportDEM.Location = new System.Drawing.Point(12, 154);
            this.button_ImportDEM.Name = "button_ImportDEM";
            this.button_ImportDEM.Size = new System.Drawing.Size(110, 23);
            this.button_ImportDEM.TabIndex = 14;
            this.button_ImportDEM.Text = "Импорт DEM...";
            this.button_ImportDEM.UseVisualStyleBackColor = true;
            this.button_ImportDEM.Click += new System.EventHandler(this.button_ImportDEM_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(202, 154);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 15;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(283, 154);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 16;
            this.button_Cancel.Text = "Отмена";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // LoadKarkasMap
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(370, 189);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_ImportDEM);
            this.Controls.Add(this.textBox_opacity);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboBox_colors);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBox_ScaleY);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox_ScaleX);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox_Y);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_X);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_file);
            this.Controls.Add(this.button_file);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadKarkasMap";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Каркасная карта высот";
            this.Load += new System.EventHandler(this.LoadKarkasMap_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button button_file;
        private System.Windows.Forms.TextBox textBox_file;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_X;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_Y;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_ScaleX;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_ScaleY;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox comboBox_colors;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox textBox_opacity;
        private System.Windows.Forms.Button button_ImportDEM;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
