/*
 * A tool window for filtering and marking LOLA points. It edits longitude, latitude and distance
 * values, each with a width, through text boxes, sliders and step buttons. Every edit sets
 * Form1.F1.AnT_Invalid. The three sliders share Scroll_From and is_scrolling: pressing the mouse
 * records the starting value, dragging writes the start plus an offset, and releasing writes the
 * final value and recentres the slider. The context menu walks every point of every square in
 * Form1.F1.LHD.LoadedListPoints to set or count the Shown and Mark flags, or to write the marked
 * points to a CSV file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PanoPhoto
{
	
	/// <summary>
	/// Description of FilterLOLAMeasures.
	/// </summary>
	public partial class FilterLOLAMeasures : Form
	{
		public FilterLOLAMeasures()
		{
			//
			// Необходимый вызов для поддержки конструктора форм Windows
			//
			InitializeComponent();
		}

		private void label2_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Only a user close is turned into a hide, so the same instance and its settings can be
		/// shown again. Closes for any other reason, such as application exit, go ahead normally.
		/// </summary>
		private void FilterLOLAMeasures_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason != CloseReason.UserClosing) return;
			e.Cancel=true;
			Hide();
		}

		private void trackBar1_Scroll(object sender, EventArgs e)
		{
			// The text is only rewritten between MouseDown and MouseUp. Moving the slider with the
			// keyboard therefore changes nothing, because Scroll_From would not have been
			// captured.
			if (is_scrolling)
			{
				// The offset spans ±0.5 degrees around the captured start. For example, Value 750
				// adds (750-500)/1000 = +0.25.
				textBox_Longitude.Text = LoadKarkasMap.ConvertToDegrees(Scroll_From + (trackBar1.Value - 500)/1000.0);
				Form1.F1.AnT_Invalid = true;
			}
		}

		private void trackBar1_MouseDown(object sender, MouseEventArgs e)
		{
			is_scrolling = true;
			Scroll_From = LoadKarkasMap.ConvertDegrees(textBox_Longitude.Text);
		}

		

		private void trackBar1_MouseUp(object sender, MouseEventArgs e)
		{
			// The final position is applied before the flag is cleared. The slider then returns to
			// its centre, 500, so the next drag starts from the new value.
			trackBar1_Scroll(null, null);
			is_scrolling = false;
			trackBar1.Value = 500;
		}

		private void trackBar2_MouseDown_1(object sender, MouseEventArgs e)
		{
			is_scrolling = true;
			Scroll_From = LoadKarkasMap.ConvertDegrees(textBox_Latitude.Text);
		}

		private void trackBar2_MouseUp_1(object sender, MouseEventArgs e)
		{
			trackBar2_Scroll(null, null);
			is_scrolling = false;
			trackBar2.Value = 500;
		}
		
		void trackBar2_Scroll(object sender, EventArgs e)
		{
			if (is_scrolling)
			{
				textBox_Latitude.Text = LoadKarkasMap.ConvertToDegrees(Scroll_From + (trackBar2.Value - 500)/1000.0);
				Form1.F1.AnT_Invalid = true;
			}
		}
		void check_Latitude_CheckedChanged(object sender, EventArgs e)
		{
			textBox_Latitude.Enabled = check_Latitude.Checked;
			label7.Enabled = check_Latitude.Checked;
			trackBar2.Enabled = check_Latitude.Checked;
			textBox_Width_Lat.Enabled = check_Latitude.Checked;
		}
		
		void check_Longitude_CheckedChanged(object sender, EventArgs e)
		{
			textBox_Longitude.Enabled = check_Longitude.Checked;
			label2.Enabled = check_Longitude.Checked;
			trackBar1.Enabled = check_Longitude.Checked;
			textBox_Width_Lon.Enabled = check_Longitude.Checked;
		}

		private void trackBar3_MouseDown(object sender, MouseEventArgs e)
		{
			is_scrolling = true;
			Scroll_From = Form1.ConvertToDouble(textBox_Distance.Text);
		}

		private void trackBar3_MouseUp(object sender, MouseEventArgs e)
		{
			trackBar3_Scroll(null, null);
			is_scrolling = false;
			// Zero is this slider's centre once its range has been set to -1000..1000 in
			// trackBar3_Scroll.
			trackBar3.Value = 0;
		}
		
		void trackBar3_Scroll(object sender, EventArgs e)
		{
			if (is_scrolling)
			{
				// Unlike the degree sliders, the value is added in whole units. For example, a
				// start of 2000 with Value -300 gives "1700".
				textBox_Distance.Text = (Scroll_From + trackBar3.Value).ToString();
				Form1.F1.AnT_Invalid = true;
				// The range is widened to be symmetric so that the reset to 0 on MouseUp sits
				// mid-track.
				trackBar3.Minimum = -1000;
				trackBar3.Maximum = 1000;
			}
		}
		
		void check_Distance_CheckedChanged(object sender, EventArgs e)
		{
			textBox_Distance.Enabled = check_Distance.Checked;
			label1.Enabled = check_Distance.Checked;
			trackBar3.Enabled = check_Distance.Checked;
			textBox_WidthDist.Enabled = check_Distance.Checked;
		}

		void textBox_Longitude_TextChanged(object sender, EventArgs e)
		{
			Form1.F1.AnT_Invalid = true;
		}


		void button1_Click(object sender, EventArgs e)
		{
			textBox_Longitude.Text = LoadKarkasMap.ConvertToDegrees(Form1.ConvertToDouble(textBox_Distance.Text) - (trackBar1.Value - 500)/1000.0);
			Form1.F1.AnT_Invalid = true;
		}
		
		private void button2_Click(object sender, EventArgs e)
		{
			textBox_Longitude.Text = LoadKarkasMap.ConvertToDegrees(Form1.ConvertToDouble(textBox_Distance.Text) + (trackBar1.Value - 500)/1000.0);
			Form1.F1.AnT_Invalid = true;
		}

		void FilterLOLAMeasures_Shown(object sender, EventArgs e)
		{
			// A combo box with no selection defaults to its first item.
			if (cbFilterLOLA_type.SelectedIndex<0) cbFilterLOLA_type.SelectedIndex=0;
		}
		
		void chkFilterLLOLA_ON_CheckStateChanged(object sender, EventArgs e)
		{
			
		}
		
		void SomethingChanged(object sender, EventArgs e)
		{
			Form1.F1.AnT_Invalid=true;
		}
		
		void b_Additional_Click(object sender, EventArgs e)
		{
			// The point (0, Height) in button coordinates is the button's lower-left corner, so
			// the menu opens directly under the button.
			Point p = new Point (0,b_Additional.Height);
			p = b_Additional.PointToScreen(p);
			ctx_Additional.Show(p);
		}
		
		void resetMarks_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(Translator.go("Точно все отметки снять?"),Translator.go("Вопрос"), MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return;
			
			foreach (LoadLOLADialog.LOLA_square sqr in Form1.F1.LHD.LoadedListPoints) for (int i=0; i<sqr.Points_count; i++)
			{
				LoadLOLADialog.LOLA_Pt Pt = sqr.Points(i);
				// Shown is cleared along with Mark.
				Pt.Shown = false;
				Pt.Mark = false;
			}
			Form1.F1.AnT_Invalid = true;
			// Setting Accum_valid to -1 is needed in addition to setting AnT_Invalid.
			Form1.F1.Accum_valid=-1;
		}
		
		void MarkShown_Click(object sender, EventArgs e)
		{
			int n_additional=0;
			int n_marked=0;
			foreach (LoadLOLADialog.LOLA_square sqr in Form1.F1.LHD.LoadedListPoints) for (int i=0; i<sqr.Points_count; i++)
			{
				LoadLOLADialog.LOLA_Pt Pt = sqr.Points(i);
				if (Pt.Shown && ! Pt.Mark)
				{
					Pt.Mark = true;
					n_additional++;
				}
				// The count is taken after any new mark is set, so the total includes the points
				// marked by this pass.
				if (Pt.Mark) n_marked++;
			}
			Form1.F1.AnT_Invalid = true;
			MessageBox.Show(Translator.go("Отмечено (дополнительно): ") + n_additional.ToString()+"; "+Translator.go("Всего отмечено: ")+n_marked.ToString());
		}
		
		void SaveMarked_Click(object sender, EventArgs e)
		{
//			Сохранить отметки в csv-файл
			if (saveMarksDlg.ShowDialog() == DialogResult.OK)
			{
				double view_height = LoadLOLADialog.V_Height;
				System.IO.StreamWriter stream = new System.IO.StreamWriter(saveMarksDlg.FileName);
				// Each row holds longitude, latitude, height, a timestamp and S. Longitude and
				// latitude are padded to 12 characters with 7 decimals. For example, 12.5 becomes
				// "  12.5000000".
				stream.WriteLine("Pt_Longitude, Pt_Latitude,topography ,Coordinated_Universal_Time  ,S");
				foreach (LoadLOLADialog.LOLA_square sqr in Form1.F1.LHD.LoadedListPoints) for (int i=0; i<sqr.Points_count; i++)
				{
					LoadLOLADialog.LOLA_Pt Pt = sqr.Points(i);
					if (Pt.Mark)
					{
						// Replace(',','.') forces a decimal point when the current culture formats
						// numbers with a comma. The height written is H_original plus
						// LoadLOLADialog.V_Height. The timestamp column is the same constant for
						// every row.
						stream.WriteLine(string.Format("{0,12:0.0000000}",Pt.Longitude).Replace(',','.')+","+
						                 string.Format("{0,12:0.0000000}",Pt.Latitude).Replace(',','.')+","+
						                 string.Format("{0,11:0.00}",Pt.H_original+view_height).Replace(',','.')+
						                 ",2000-01-01"+"T"+"01:01:01.00000000,"+
						                 Pt.S);
					}
				}
				stream.Close();
			}
		}
		
		void MarkedInfo_Click(object sender, EventArgs e)
		{
			int n_marked=0;
			foreach (LoadLOLADialog.LOLA_square sqr in Form1.F1.LHD.LoadedListPoints) for (int i=0; i<sqr.Points_count; i++)
			{
				LoadLOLADialog.LOLA_Pt Pt = sqr.Points(i);
				if (Pt.Mark) n_marked++;
			}
			MessageBox.Show(Translator.go("Всего отмечено: ")+n_marked.ToString());
		}
		
		void UnmarkShown_Click(object sender, EventArgs e)
		{
			int n_removed=0;
			int n_marked=0;
			foreach (LoadLOLADialog.LOLA_square sqr in Form1.F1.LHD.LoadedListPoints) for (int i=0; i<sqr.Points_count; i++)
			{
				LoadLOLADialog.LOLA_Pt Pt = sqr.Points(i);
				if (Pt.Shown && Pt.Mark)
				{
					Pt.Mark = false;
					n_removed++;
				}
				// The count is taken after any mark is removed, so it reports what remains marked.
				if (Pt.Mark) n_marked++;
			}
			Form1.F1.AnT_Invalid = true;
			MessageBox.Show(Translator.go("Отметки сняты с: ") + n_removed.ToString()+"; "+Translator.go("Всего отмечено осталось: ")+n_marked.ToString());
		}
		
		void MarkAll_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(Translator.go("Точно все отметить?"),Translator.go("Вопрос"), MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return;
			int n_additional=0;
			int n_marked=0;
			foreach (LoadLOLADialog.LOLA_square sqr in Form1.F1.LHD.LoadedListPoints) for (int i=0; i<sqr.Points_count; i++)
			{
				LoadLOLADialog.LOLA_Pt Pt = sqr.Points(i);
				if (! Pt.Mark)
				{
					Pt.Mark = true;
					n_additional++;
				}
				if (Pt.Mark) n_marked++;
			}
			Form1.F1.AnT_Invalid = true;
		}

        void button1_Click_1(object sender, EventArgs e)
		{
          
				try
				{
                    // The distance steps down by one width, for example 1000 - 300 = 700. If
                    // either box does not hold an integer, the exception is swallowed and the text
                    // stays as it was. The new text fires TextChanged, which sets the invalid
                    // flag.
                    textBox_Distance.Text = (Convert.ToInt32(textBox_Distance.Text)-Convert.ToInt32(textBox_WidthDist.Text)).ToString();
				}
				catch { }
			
		}
        void button2_Click_1(object sender, EventArgs e)
		{
 
				try
				{
                    textBox_Distance.Text = (Convert.ToInt32(textBox_Distance.Text) + Convert.ToInt32(textBox_WidthDist.Text)).ToString();
				}
				catch { }
			
		}
		
		void FilterLOLAMeasures_Load(object sender, EventArgs e)
		{
            // Translation runs on Load, after InitializeComponent has created the controls and the
            // menu items.
            Translator.Translate_form(this, "Filter LOLA points");
            Translator.Translate_menu(ctx_Additional, "Filter LOLA points");
		}
	}
}
