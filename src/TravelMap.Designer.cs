namespace PanoPhoto
{
    partial class TravelMap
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TravelMap));
            this.b_LoadMap = new System.Windows.Forms.Button();
            this.pMap = new System.Windows.Forms.PictureBox();
            this.openMapDlg = new System.Windows.Forms.OpenFileDialog();
            this.bSetSite = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textScale = new System.Windows.Forms.TextBox();
            this.lResult = new System.Windows.Forms.Label();
            this.bOK = new System.Windows.Forms.Button();
            this.lHelp = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pMap)).BeginInit();
            this.SuspendLayout();
            // 
            // b_LoadMap
            // 
            this.b_LoadMap.Location = new System.Drawing.Point(5, 6);
            this.b_LoadMap.Name = "b_LoadMap";
            this.b_LoadMap.Size = new System.Drawing.Size(142, 40);
            this.b_LoadMap.TabIndex = 0;
            this.b_LoadMap.Text = "Загрузить карту перемещений";
            this.b_LoadMap.UseVisualStyleBackColor = true;
            this.b_LoadMap.Click += new System.EventHandler(this.b_LoadMap_Click);
            // 
            // pMap
            // 
            this.pMap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pMap.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pMap.Location = new System.Drawing.Point(5, 52);
            this.pMap.Name = "pMap";
            this.pMap.Size = new System.Drawing.Size(552, 372);
            this.pMap.TabIndex = 0;
            this.pMap.TabStop = false;
            this.pMap.Paint += new System.Windows.Forms.PaintEventHandler(this.pMap_Paint);
            this.pMap.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pMap_MouseDoubleClick);
            this.pMap.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pMap_MouseDown);
            this.pMap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pMap_MouseMove);
            // 
            // openMapDlg
            // 
            this.openMapDlg.DefaultExt = "png";
            this.openMapDlg.Filter = "Images|*.png;*.gif;*.jpg;*.bmp";
            this.openMapDlg.Title = "Выберите изображение с картой перемещений";
            // 
            // bSetSite
            // 
            this.bSetSite.Location = new System.Drawing.Point(153, 6);
            this.bSetSite.Name = "bSetSite";
            this.bSetSite.Size = new System.Drawing.Size(137, 39);
            this.bSetSite.TabIndex = 1;
            this.bSetSite.Text = "Задать положение базы";
            this.bSetSite.UseVisualStyleBackColor = true;
            this.bSetSite.Click += new System.EventHandler(this.bSetSite_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(314, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Масштаб, м/пиксель:";
            // 
            // textScale
            // 
            this.textScale.Location = new System.Drawing.Point(312, 26);
            this.textScale.Name = "textScale";
            this.textScale.Size = new System.Drawing.Size(119, 20);
            this.textScale.TabIndex = 3;
            this.textScale.Text = "10";
            this.textScale.TextChanged += new System.EventHandler(this.textScale_TextChanged);
            // 
            // lResult
            // 
            this.lResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lResult.AutoSize = true;
            this.lResult.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lResult.Location = new System.Drawing.Point(2, 431);
            this.lResult.Name = "lResult";
            this.lResult.Size = new System.Drawing.Size(56, 17);
            this.lResult.TabIndex = 4;
            this.lResult.Text = "label2";
            // 
            // bOK
            // 
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Enabled = false;
            this.bOK.Location = new System.Drawing.Point(458, 5);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(100, 40);
            this.bOK.TabIndex = 5;
            this.bOK.Text = "Применить и закрыть";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // lHelp
            // 
            this.lHelp.Location = new System.Drawing.Point(13, 59);
            this.lHelp.Name = "lHelp";
            this.lHelp.Size = new System.Drawing.Size(378, 166);
            this.lHelp.TabIndex = 6;
            this.lHelp.Text = resources.GetString("lHelp.Text");
            // 
            // TravelMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(561, 453);
            this.Controls.Add(this.lHelp);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.lResult);
            this.Controls.Add(this.textScale);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bSetSite);
            this.Controls.Add(this.pMap);
            this.Controls.Add(this.b_LoadMap);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TravelMap";
            this.Text = "Карта перемещений";
            this.Load += new System.EventHandler(this.TravelMap_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pMap)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button b_LoadMap;
        private System.Windows.Forms.PictureBox pMap;
        private System.Windows.Forms.OpenFileDialog openMapDlg;
        private System.Windows.Forms.Button bSetSite;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lResult;
        private System.Windows.Forms.Button bOK;
        public System.Windows.Forms.TextBox textScale;
        private System.Windows.Forms.Label lHelp;
    }
}
