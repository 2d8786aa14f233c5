/*
 * Holds the direction-arrow display settings in public controls; every option change, length edit
 * or colour pick sets Form1.F1.AnT_Invalid, and a user close only hides the form so its settings
 * survive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PanoPhoto
{
    public partial class ArrowsCfg : Form
    {
        public static ArrowsCfg ArrCfg = null;

        public ArrowsCfg()
        {
            InitializeComponent();
        }

        private void ArrowsCfg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is turned into a hide; other close reasons, such as shutdown, let
            // the form close normally.
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            this.Hide();
        }

        private void p_Vis_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ((Panel)sender).BackColor = colorDialog1.Color;
                Form1.F1.AnT_Invalid = true;
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            Form1.F1.AnT_Invalid = true;
        }

        private void ArrowsCfg_Load(object sender, EventArgs e)
        {
            Translator.Translate_form(this, "Arrows config");
        }
    }
}
