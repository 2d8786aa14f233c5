namespace PanoPhoto
{
    partial class ImportDEM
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_m_in_Pixel = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_Lat = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_Lon = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "txt";
            this.openFileDialog1.Filter = "txt|*.txt";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Выходной размер пикселя, м:";
            // 
            // textBox_m_in_Pixel
            // 
            this.textBox_m_in_Pixel.Location = new System.Drawing.Point(196, 6);
            this.textBox_m_in_Pixel.Name = "textBox_m_in_Pixel";
            this.textBox_m_in_Pixel.Size = new System.Drawing.Size(101, 20);
            this.textBox_m_in_Pixel.TabIndex = 1;
            this.textBox_m_in_Pixel.Text = "10";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(21, 32);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(276, 22);
            this.button1.TabIndex = 2;
            this.button1.Text = "Выбрать входной файл";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "png";
            this.saveFileDialog1.Filter = "png|*.png";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(19, 68);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(278, 23);
            this.progressBar1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(116, 197);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(238, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Координаты наблюдателя (токи с высотой 0):";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(116, 221);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(16, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Ш";
            this.label3.Visible = false;
            // 
            // textBox_Lat
            // 
            this.textBox_Lat.Location = new System.Drawing.Point(138, 218);
            this.textBox_Lat.Name = "textBox_Lat";
            this.textBox_Lat.Size = new System.Drawing.Size(110, 20);
            this.textBox_Lat.TabIndex = 1;
            this.textBox_Lat.Text = "0";
            this.textBox_Lat.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(270, 221);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(16, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Д";
            this.label4.Visible = false;
            // 
            // textBox_Lon
            // 
            this.textBox_Lon.Location = new System.Drawing.Point(292, 218);
            this.textBox_Lon.Name = "textBox_Lon";
            this.textBox_Lon.Size = new System.Drawing.Size(102, 20);
            this.textBox_Lon.TabIndex = 1;
            this.textBox_Lon.Text = "0";
            this.textBox_Lon.Visible = false;
            // 
            // ImportDEM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 113);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox_Lon);
            this.Controls.Add(this.textBox_Lat);
            this.Controls.Add(this.textBox_m_in_Pixel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ImportDEM";
            this.Text = "Импорт DEM";
            this.Load += new System.EventHandler(this.ImportDEM_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_m_in_Pixel;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox textBox_Lat;
        public System.Windows.Forms.TextBox textBox_Lon;
    }
}
