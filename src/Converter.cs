/*
 * A dialog of paired converters where editing one box rewrites its partner:
 * degrees-minutes-seconds text against decimal degrees, metres against feet-and-inches with a
 * viewing distance from an angular size, and map scale in metres per pixel against its reciprocal,
 * plus a pixel-to-metre distance. Each pair shares a guard flag. When a handler writes the partner
 * box, the partner's TextChanged handler fires, sees the flag and returns instead of writing back.
 * A user close only hides the form, so its values survive reopening.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PanoPhoto {
	public class Converter : Form  {
		public static Converter Converter_form=null;
		private bool t1_changing=false;
		private bool t2_changing=false;
		private bool Changing_size=false;
		private Label label1;
		private TextBox txDegMinSec;
		private Label label2;
		private TextBox txDegrees;
		private Label label3;
		private Label label4;
		private TextBox txSizeMeters;
		private Label label5;
		private TextBox txSizeFeets;
		private Label label6;
		private TextBox txSizeDegrees;
		private Label label7;
		private TextBox txDistance;
		private bool chg_map_Scales=false;
		private Panel panel1;
		private Label label8;
		private TextBox txScaleMperPix;
		private Label label9;
		private TextBox txScalePixPerM;
		private Label label10;
		private TextBox txDistPix;
		private Label label11;
		private Label label12;
		private TextBox txDistM;
		private System.ComponentModel.IContainer components = null;

		public Converter() {
			InitializeComponent();
		}

		private void Converter_FormClosing(object sender, FormClosingEventArgs e) {
			// Only user closes become a hide; other close reasons, such as application shutdown,
			// let the form close normally.
			if (e.CloseReason != CloseReason.UserClosing) return;
			e.Cancel=true;
			Hide();
		}

		private void txDegMinSec_TextChanged(object sender, EventArgs e) {
			// Set while txDegrees_TextChanged writes this box, so the echo from that write is
			// ignored; the finally blocks clear the flags even if a conversion throws.
			if (t2_changing) return;
			t1_changing=true;
			try{
				txDegrees.Text=LoadKarkasMap.ConvertDegrees(txDegMinSec.Text).ToString();
			}finally{
				t1_changing=false;
			}
		}

		private void txDegrees_TextChanged(object sender, EventArgs e) {
			if (t1_changing) return;
			t2_changing=true;
			try{
				txDegMinSec.Text=LoadKarkasMap.ConvertToDegrees(Form1.ConvertToDouble(txDegrees.Text));
			}finally{
				t2_changing=false;
			}
		}

		private void pictureBox1_Paint(object sender, PaintEventArgs e) {
		}

		private void trackBar1_ValueChanged(object sender, EventArgs e) {
		}

		private void txSizeMeters_TextChanged(object sender, EventArgs e) {
			if (Changing_size) return;
			Changing_size=true;
			try{
				double val=Form1.ConvertToDouble(txSizeMeters.Text);
				// One foot is 0.3048 m, so 3.048 m shows as "10.00".
				double valf=val/0.3048;
				txSizeFeets.Text=valf.ToString("0.00");
				Calculate_distance(val);
			}finally{
				Changing_size=false;
			}
		}

		/// <summary>
		/// Gives the distance at which an object Meters wide spans alfa degrees: 2 m at 90° gives
		/// 2/(2·tan 45°) = "1.00". A zero or negative angle leaves txDistance as it was.
		/// </summary>
		private void Calculate_distance(double Meters) {
			double alfa=LoadKarkasMap.ConvertDegrees(txSizeDegrees.Text);
			if (alfa>0){
				// L=x/(2*tg(alfa/2))
				double L=Meters/(2.0*Math.Tan(alfa*Math.PI/180.0/2.0));
				txDistance.Text=L.ToString("0.00");
			}
		}

		private void txSizeFeets_TextChanged(object sender, EventArgs e) {
			if (Changing_size) return;
			Changing_size=true;
			try{
				// Splits at the first space into feet and inches: "5 6" is 1.524 + 0.1524 = 1.6764
				// m, shown as "1.68".
				string[] ss=txSizeFeets.Text.Split(new char[]{' '},2);
				double val=Form1.ConvertToDouble(ss[0].Trim())*0.3048;
				if (ss.Length>1) val+=Form1.ConvertToDouble(ss[1].Trim())*0.0254;
				txSizeMeters.Text=val.ToString("0.00");
				Calculate_distance(val);
			}finally{
				Changing_size=false;
			}
		}

		/// <summary>
		/// No guard is needed because this writes only txDistance, which has no handler.
		/// </summary>
		private void txSizeDegrees_TextChanged(object sender, EventArgs e) {
			double val=Form1.ConvertToDouble(txSizeMeters.Text);
			Calculate_distance(val);
		}

		private void Converter_Load(object sender, EventArgs e) {
			Translator.Translate_form(this,"Converter");
		}

		private void txScaleMperPix_TextChanged(object sender, EventArgs e) {
			if (chg_map_Scales) return;
			chg_map_Scales=true;
			try{
				double val=Form1.ConvertToDouble(txScaleMperPix.Text);
				// A return inside try still runs finally, so the flag is cleared; scales near zero
				// leave the partner box unchanged rather than showing a huge reciprocal.
				if (Math.Abs(val)<1e-6) return;
				txScalePixPerM.Text=(1.0/val).ToString();
			}finally{
				chg_map_Scales=false;
			}
		}

		private void txScalePixPerM_TextChanged(object sender, EventArgs e) {
			if (chg_map_Scales) return; chg_map_Scales=true;
			try{
				double val=Form1.ConvertToDouble(txScalePixPerM.Text);
				if (Math.Abs(val)<1e-6) return;
				txScaleMperPix.Text=(1.0/val).ToString();
			}finally{
				chg_map_Scales=false;
			}
		}

		private void txDistPix_TextChanged(object sender, EventArgs e) {
			// Reads the metres-per-pixel box, which the pixels-per-metre handler also fills. The
			// result is recomputed only when the pixel distance is edited, not when the scale
			// changes.
			double val=Form1.ConvertToDouble(txScaleMperPix.Text);
			if (Math.Abs(val)<0.00001){
				txDistM.Text=Translator.go("Масштаб?");
			}else
				txDistM.Text=(Form1.ConvertToDouble(txDistPix.Text)*val).ToString("0.000");
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components!=null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// txDistance and txDistM get no TextChanged handlers, so they act as outputs only.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(Converter));
			label1=new Label();
			txDegMinSec=new TextBox();
			label2=new Label();
			txDegrees=new TextBox();
			label3=new Label();
			label4=new Label();
			txSizeMeters=new TextBox();
			label5=new Label();
			txSizeFeets=new TextBox();
			label6=new Label();
			txSizeDegrees=new TextBox();
			label7=new Label();
			txDistance=new TextBox();
			panel1=new Panel();
			label8=new Label();
			txScaleMperPix=new TextBox();
			label9=new Label();
			txScalePixPerM=new TextBox();
			label10=new Label();
			txDistPix=new TextBox();
			label11=new Label();
			label12=new Label();
			txDistM=new TextBox();
			panel1.SuspendLayout();
			SuspendLayout();
			// label1
			label1.Location=new Point(19,0);
			label1.Name="label1";
			label1.Size=new Size(121,33);
			label1.TabIndex=0;
			label1.Text="Градусы минуты секунды";
			// txDegMinSec
			txDegMinSec.Location=new Point(21,27);
			txDegMinSec.Name="txDegMinSec";
			txDegMinSec.Size=new Size(96,20);
			txDegMinSec.TabIndex=1;
			txDegMinSec.TextChanged+=new EventHandler(txDegMinSec_TextChanged);
			// label2
			label2.Location=new Point(146,0);
			label2.Name="label2";
			label2.Size=new Size(98,33);
			label2.TabIndex=2;
			label2.Text="Градусы и доли градуса";
			// txDegrees
			txDegrees.Location=new Point(154,27);
			txDegrees.Name="txDegrees";
			txDegrees.Size=new Size(89,20);
			txDegrees.TabIndex=1;
			txDegrees.TextChanged+=new EventHandler(txDegrees_TextChanged);
			// label3
			label3.AutoSize=true;
			label3.Location=new Point(123,30);
			label3.Name="label3";
			label3.Size=new Size(25,13);
			label3.TabIndex=2;
			label3.Text="<=>";
			// label4
			label4.AutoSize=true;
			label4.Location=new Point(13,0);
			label4.Name="label4";
			label4.Size=new Size(105,13);
			label4.TabIndex=0;
			label4.Text="Размер объекта, м";
			// txSizeMeters
			txSizeMeters.Location=new Point(11,31);
			txSizeMeters.Name="txSizeMeters";
			txSizeMeters.Size=new Size(106,20);
			txSizeMeters.TabIndex=1;
			txSizeMeters.TextChanged+=new EventHandler(txSizeMeters_TextChanged);
			// label5
			label5.Location=new Point(124,0);
			label5.Name="label5";
			label5.Size=new Size(116,29);
			label5.TabIndex=0;
			label5.Text="Размер объекта, футы-дюймы";
			// txSizeFeets
			txSizeFeets.Location=new Point(127,31);
			txSizeFeets.Name="txSizeFeets";
			txSizeFeets.Size=new Size(106,20);
			txSizeFeets.TabIndex=1;
			txSizeFeets.TextChanged+=new EventHandler(txSizeFeets_TextChanged);
			// label6
			label6.Location=new Point(9,54);
			label6.Name="label6";
			label6.Size=new Size(109,30);
			label6.TabIndex=0;
			label6.Text="Размер объекта, градусы-минуты";
			// txSizeDegrees
			txSizeDegrees.Location=new Point(11,84);
			txSizeDegrees.Name="txSizeDegrees";
			txSizeDegrees.Size=new Size(106,20);
			txSizeDegrees.TabIndex=1;
			txSizeDegrees.TextChanged+=new EventHandler(txSizeDegrees_TextChanged);
			// label7
			label7.Location=new Point(124,54);
			label7.Name="label7";
			label7.Size=new Size(116,30);
			label7.TabIndex=0;
			label7.Text="Расстояние до объекта, м";
			// txDistance
			txDistance.Location=new Point(127,84);
			txDistance.Name="txDistance";
			txDistance.Size=new Size(106,20);
			txDistance.TabIndex=1;
			// panel1
			panel1.BorderStyle=BorderStyle.Fixed3D;
			panel1.Controls.Add(label4);
			panel1.Controls.Add(label7);
			panel1.Controls.Add(label5);
			panel1.Controls.Add(label6);
			panel1.Controls.Add(txSizeDegrees);
			panel1.Controls.Add(txSizeMeters);
			panel1.Controls.Add(txSizeFeets);
			panel1.Controls.Add(txDistance);
			panel1.Location=new Point(8,53);
			panel1.Name="panel1";
			panel1.Size=new Size(242,110);
			panel1.TabIndex=3;
			// label8
			label8.Location=new Point(23,166);
			label8.Name="label8";
			label8.Size=new Size(94,28);
			label8.TabIndex=0;
			label8.Text="Масштаб карты, м/пиксель:";
			// txScaleMperPix
			txScaleMperPix.Location=new Point(22,197);
			txScaleMperPix.Name="txScaleMperPix";
			txScaleMperPix.Size=new Size(105,20);
			txScaleMperPix.TabIndex=1;
			txScaleMperPix.TextChanged+=new EventHandler(txScaleMperPix_TextChanged);
			// label9
			label9.Location=new Point(144,166);
			label9.Name="label9";
			label9.Size=new Size(106,28);
			label9.TabIndex=0;
			label9.Text="Масштаб карты, пикс/м:";
			// txScalePixPerM
			txScalePixPerM.Location=new Point(138,197);
			txScalePixPerM.Name="txScalePixPerM";
			txScalePixPerM.Size=new Size(105,20);
			txScalePixPerM.TabIndex=1;
			txScalePixPerM.TextChanged+=new EventHandler(txScalePixPerM_TextChanged);
			// label10
			label10.Location=new Point(23,220);
			label10.Name="label10";
			label10.Size=new Size(115,28);
			label10.TabIndex=0;
			label10.Text="Дистанция, пикселей:";
			// txDistPix
			txDistPix.Location=new Point(22,251);
			txDistPix.Name="txDistPix";
			txDistPix.Size=new Size(105,20);
			txDistPix.TabIndex=1;
			txDistPix.TextChanged+=new EventHandler(txDistPix_TextChanged);
			// label11
			label11.AutoSize=true;
			label11.Location=new Point(115,166);
			label11.Name="label11";
			label11.Size=new Size(25,13);
			label11.TabIndex=2;
			label11.Text="<=>";
			// label12
			label12.Location=new Point(135,220);
			label12.Name="label12";
			label12.Size=new Size(115,28);
			label12.TabIndex=0;
			label12.Text="Дистанция,метров:";
			// txDistM
			txDistM.Location=new Point(137,251);
			txDistM.Name="txDistM";
			txDistM.Size=new Size(105,20);
			txDistM.TabIndex=1;
			// Converter
			AutoScaleDimensions=new SizeF(6F,13F);
			AutoScaleMode=AutoScaleMode.Font;
			ClientSize=new Size(255,283);
			Controls.Add(label9);
			Controls.Add(label12);
			Controls.Add(label10);
			Controls.Add(label8);
			Controls.Add(panel1);
			Controls.Add(txDegrees);
			Controls.Add(label11);
			Controls.Add(label3);
			Controls.Add(label2);
			Controls.Add(txDegMinSec);
			Controls.Add(label1);
			Controls.Add(txScalePixPerM);
			Controls.Add(txDistM);
			Controls.Add(txDistPix);
			Controls.Add(txScaleMperPix);
			FormBorderStyle=FormBorderStyle.FixedDialog;
			Icon=(Icon)resources.GetObject("$this.Icon");
			Name="Converter";
			Text="Конвертер";
			FormClosing+=new FormClosingEventHandler(Converter_FormClosing);
			Load+=new EventHandler(Converter_Load);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
