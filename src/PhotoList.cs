/*
 * Mirrors the photo collection of the form passed to the constructor as a checked list, one line
 * per photo in the form "index: name [group] comment", where a checked item means the photo's
 * Hidden is false. Selecting an item sets curPhoto and copies that photo's settings into the
 * editors; each editor's change handler writes back to the current photo, and the "Для группы"
 * buttons copy one setting to every other photo with the same Group. FillItems keeps the list in
 * step with F1.photo, either rebuilding it or only refreshing checks and selection. Three flags
 * block feedback loops: changing_cur_photo_idx while editors are filled, the list's Tag
 * "activating" while Activated refreshes, and fixing_number_text while a text box is filtered.
 * Most handlers finish by setting AnT_Invalid to true, and many also set Accum_valid to -1.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using Tao.OpenGl;

namespace PanoPhoto
{
  public partial class PhotoList : Form
  {
    /// <summary>
    /// fix_number_text assigns tbox.Text, which raises TextChanged, whose handler calls
    /// fix_number_text again; this flag makes that nested call return at once. It is static, so it
    /// is shared by every text box and every instance of the form.
    /// </summary>
    private static bool fixing_number_text = false;

    /// <summary>
    /// Set once by the constructor; the handlers below read and write its photo list, curPhoto and
    /// cameras.
    /// </summary>
    Form1 F1 = null;
    /// <summary>
    /// The fov of the current photo at the time it was selected, or at the last group FOV apply;
    /// button4_Click divides the current fov by it to get the group scale factor.
    /// </summary>
    double Cur_img_FOV_at_select = 0;

    /// <summary>
    /// While true, UpdatePhotoVisibility returns at once and ItemCheck does not write Hidden, so
    /// list check changes stay in the list only.
    /// </summary>
    public bool ignore_UpdatePhotoVisibility = false;

    /// <summary>
    /// True while SelectedIndexChanged or update_curphoto_fov load values into the editors; the
    /// comment box and per-photo contrast handlers check it so that loading does not write back or
    /// rebuild the list.
    /// </summary>
    bool changing_cur_photo_idx = false;


    public PhotoList(Form1 f1)
    {
      InitializeComponent();
      F1 = f1;
    }

    /// <summary>
    /// Only a close by the user is cancelled and turned into Hide, so the same instance can be
    /// shown again with its state; any other close reason lets the form close normally.
    /// </summary>
    private void Form2_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (e.CloseReason != CloseReason.UserClosing) return;
      e.Cancel = true;
      Hide();
      Form1.F1.AnT_Invalid = true;
    }

    private void Form2_Shown(object sender, EventArgs e)
    {
    }

    private void checkedListBox1_SelectedValueChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Fills the box with silver, then, if an item is selected, draws that photo's thumbnail at
    /// (1,1); the list index is used directly as the index into F1.photo.
    /// </summary>
    private void pictureBox1_Paint(object sender, PaintEventArgs e)
    {
      Graphics g = e.Graphics;
      g.FillRectangle(Brushes.Silver, new Rectangle(0,0,pictureBox1.Width,pictureBox1.Height));
      if (checkedListBox1.SelectedIndex<0) return;
      int i = checkedListBox1.SelectedIndex;
      g.DrawImage(F1.photo[i].thumb.Bmp(false, false), new Point(1,1));      
    }

    private void checkBox1_CheckedChanged(object sender, EventArgs e)
    {
      F1.SkipHidden = checkBox1.Checked;
    }

    /// <summary>
    /// curPhoto was already set by SelectedIndexChanged, so JumpCurPhoto acts on the clicked photo;
    /// nothing happens with no selection.
    /// </summary>
    private void checkedListBox1_DoubleClick(object sender, EventArgs e)
    {
      int i = checkedListBox1.SelectedIndex;
      if (i<0) return;
      F1.JumpCurPhoto();
    }

    /// <summary>
    /// ItemCheck fires before the check state changes, so UpdatePhotoVisibility copies the old
    /// states of all items, and the next statement then overwrites only the changing item with
    /// e.NewValue. During Activated's FillItems the Tag is "activating" and the handler returns, so
    /// refreshing checks from Hidden does not write back.
    /// </summary>
    private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
    {
      if ((string)checkedListBox1.Tag == "activating") return;
      UpdatePhotoVisibility();
      if (!ignore_UpdatePhotoVisibility && F1.photo.Count == checkedListBox1.Items.Count) // ItemCheck приходит до смены отметки: берём новую
        F1.photo[e.Index].Hidden = e.NewValue != CheckState.Checked;
    }

    /// <summary>
    /// Decides between rebuild and refresh: if the counts match and every item's text equals the
    /// text built from its photo, only checks and selection are synced; otherwise the list is
    /// cleared and refilled. Example: photo 3 with file "IMG_0003.jpg", Group 2 and Comment "sky"
    /// gives "3: IMG_0003 [2] sky", so editing a comment, group or order makes the texts differ and
    /// forces a rebuild.
    /// </summary>
    public void FillItems()
    {
      bool is_List_invalid = true;
      if (F1.photo.Count == checkedListBox1.Items.Count)
      {
        is_List_invalid = false;
        for (int i = 0; i < F1.photo.Count; i++)
          if (i.ToString() + ": " + Path.GetFileNameWithoutExtension(F1.photo[i].FileName) + " [" + F1.photo[i].Group.ToString() + "] " + F1.photo[i].Comment !=
            checkedListBox1.Items[i].ToString())
          {
            is_List_invalid = true;
            break;
          }
      }

      if (is_List_invalid)
      {
        // Clear resets the scroll position, so the first visible row is saved and restored
        // afterwards if it is still within the new item count.
        int tempidx = checkedListBox1.TopIndex;

        checkedListBox1.Items.Clear();

        // The second argument sets the initial check, so a photo that is not Hidden starts
        // checked.
        for (int i = 0; i < F1.photo.Count; i++)
          checkedListBox1.Items.Add(i.ToString() + ": " + Path.GetFileNameWithoutExtension(F1.photo[i].FileName) + " [" + F1.photo[i].Group.ToString() + "] " + F1.photo[i].Comment, !F1.photo[i].Hidden);

        // Assigning SelectedIndex raises SelectedIndexChanged, which reloads every editor from the
        // photo at curPhoto.
        if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
          checkedListBox1.SelectedIndex = F1.curPhoto;

        if (tempidx >= 0 && tempidx < checkedListBox1.Items.Count)
          checkedListBox1.TopIndex = tempidx;
      }
      else
      {
        for (int i = 0; i < F1.photo.Count; i++)
          checkedListBox1.SetItemChecked(i, !F1.photo[i].Hidden);

        if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
          if (checkedListBox1.SelectedIndex != F1.curPhoto)
          {
            // Each of these three assignments raises SelectedIndexChanged; the -1 pass skips the
            // photo block but still resets Accum_valid and AnT_Invalid, and the last pass leaves
            // the editors loaded from curPhoto.
            checkedListBox1.SelectedIndex = F1.curPhoto;
            checkedListBox1.SelectedIndex = -1;
            checkedListBox1.SelectedIndex = F1.curPhoto;
          }
      }
    }

    private void Form2_Activated(object sender, EventArgs e)
    {
      // The tag is what checkedListBox1_ItemCheck tests, so check changes made by FillItems here
      // do not flow back into Hidden.
      checkedListBox1.Tag = "activating";
      FillItems();
      checkedListBox1.Tag = "";
    }

    private void checkedListBox1_MouseDown(object sender, MouseEventArgs e)
    {
    }

    private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Set before the editors are filled and cleared in finally, so it is reset even if loading
      // throws.
      changing_cur_photo_idx = true;
      try
      {
        pictureBox1.Invalidate();
        if (checkedListBox1.SelectedIndex >= 0)
        {
          // curPhoto is updated before any editor is assigned, because assigning Checked or Text
          // raises those controls' change handlers, which write to F1.photo[curPhoto] and so must
          // target the newly selected photo.
          F1.curPhoto = checkedListBox1.SelectedIndex;
          // Baseline for proportional group FOV scaling in button4_Click.
          Cur_img_FOV_at_select = F1.photo[F1.curPhoto].fov;

          F1.SetShowComment(F1.ShowComment);

          UpdatePhotoVisibility();
          F1.AnT_Invalid = true;
          F1.Accum_valid = -1;
          Form1.Photography f = F1.photo[F1.curPhoto];
          textBox_Grp.Text = f.Group.ToString();
          textFOV.Text = f.fov.ToString();
          textRatio.Text = f.RatioV.ToString();
          check_channelR.Checked = f.R;
          check_channelG.Checked = f.G;
          check_channelB.Checked = f.B;
          chk_V_line.Checked = f.VLine;
          chk_H_line.Checked = f.HLine;
          chk_Circle.Checked = f.Circle;
          chk_X_lines.Checked = f.DCross;
          chk_S_lines.Checked = f.SunLines;

          textBox_Comment.Text = f.Comment;

          pm_High_contrast_this_photo_next_load_panorama.Checked = f.Load_HighContrast;

          pm_Disable_moves.Checked = f.Locked_moves;

          t_Arrow_text.Text = f.ArrowText;

          // Selects the first entry whose converted value exactly equals the photo's brightness,
          // e.g. 0.25 matches the fifth entry; if no entry matches, the previous selection stays
          // in the box.
          for (int i = 0; i < comboBox_Brightness.Items.Count; i++)
            if (f.brightness == Form1.ConvertToDouble(comboBox_Brightness.Items[i].ToString()))
            {
              comboBox_Brightness.SelectedIndex = i;
              break;
            }


          // Lets the open RayTrace form refresh for the newly selected photo; nothing happens when
          // that form does not exist.
          if (RayTrace.RayTrace_Form != null)
          {
            RayTrace.RayTrace_Form.update_show();
          }

        }
      }
      finally
      {
        changing_cur_photo_idx = false;
      }

      // These run even when the selection is -1, for example on the middle pass in FillItems.
      Form1.F1.Accum_valid = -1;
      Form1.F1.AnT_Invalid = true;
    }

    /// <summary>
    /// Refreshes only the FOV box from the current photo; textFOV_TextChanged does not test
    /// changing_cur_photo_idx, so the shown value is still parsed back into fov and AnT_Invalid is
    /// set.
    /// </summary>
    public void update_curphoto_fov()
    {
      changing_cur_photo_idx = true;
      try
      {
        if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
        {
          Form1.Photography f = F1.photo[F1.curPhoto];
          textFOV.Text = f.fov.ToString();
        }
      }
      finally
      {
        changing_cur_photo_idx = false;
      }
    }


    private void checkedListBox1_MouseClick(object sender, MouseEventArgs e)
    {
      // Only left clicks more than 13 pixels from the list's left edge are handled here; such a
      // click flips the selected item's check.
      if (e.Button == MouseButtons.Left && e.X > 13)
      {
        if (checkedListBox1.Items.Count == 0 || checkedListBox1.SelectedIndex < 0)
          return;
        // SetItemChecked raises ItemCheck before the state changes; the following call then copies
        // the final states to Hidden.
        checkedListBox1.SetItemChecked(checkedListBox1.SelectedIndex, !checkedListBox1.GetItemChecked(checkedListBox1.SelectedIndex));
        UpdatePhotoVisibility();
      }
    }

    /// <summary>
    /// Copies every item's check into the matching photo's Hidden, checked meaning visible. It
    /// returns when the counts differ, because item i must address photo i.
    /// </summary>
    private void UpdatePhotoVisibility()
    {
      if (ignore_UpdatePhotoVisibility) return;

      if (F1.photo.Count != checkedListBox1.Items.Count) return;

      for (int i = 0; i < checkedListBox1.Items.Count; i++)
      {
        if (checkedListBox1.GetItemChecked(i))
          F1.photo[i].Hidden = false;
        else
          F1.photo[i].Hidden = true;
      }

      F1.AnT_Invalid = true;
      F1.Accum_valid = -1;
    }

    /// <summary>
    /// Same toggle as a single click, then two extras for the double-clicked photo: selecting its
    /// common point and restoring its stored camera.
    /// </summary>
    private void checkedListBox1_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left && e.X > 13)
      {
        if (checkedListBox1.Items.Count == 0 || checkedListBox1.SelectedIndex < 0)
          return;
        checkedListBox1.SetItemChecked(checkedListBox1.SelectedIndex, !checkedListBox1.GetItemChecked(checkedListBox1.SelectedIndex));
        UpdatePhotoVisibility();

        int idx = checkedListBox1.SelectedIndex;

        // Selects the first row of the visible common points window whose point has this photo as
        // Photo1; only the first match is selected.
        if (idx >= 0)
          if (CommonPts.CPts != null && CommonPts.CPts.Visible)
          {
            Form1.Photography ph = Form1.F1.photo[idx];
            for (int i = 0; i < CommonPts.CPts.lvPoints.Items.Count; i++)
            {
              CommonPts.Common_point cp = (CommonPts.Common_point)CommonPts.CPts.lvPoints.Items[i].Tag;
              if (cp.Photo1 == ph)
              {
                CommonPts.CPts.lvPoints.Items[i].Selected = true;
                Form1.F1.AnT_Invalid = true;
                break;
              }
            }
          }

        // The restore handler reads curPhoto, which SelectedIndexChanged has already set to this
        // index; afterwards the camera form, if it exists, updates its shown position.
        if (idx >= 0)
          if (Form1.F1.photo[idx].Stored_cam_rot != null)
          {
            pmRestoreCamFromPhoto_Click(null, null);
            if (Form1.F1.CMForm != null)
            {
              Form1.F1.CMForm.Update_Cam_position();
            }
          }

      }
    }

    private void numericUpDown1_ValueChanged(object sender, EventArgs e)
    {
      int i = checkedListBox1.SelectedIndex;
      if (i < 0) return;

      if (F1.photo[i].Group == (int)Form1.ConvertToDouble(textBox_Grp.Text))
        return;


      F1.photo[i].Group = (int)Form1.ConvertToDouble(textBox_Grp.Text);

      checkedListBox1.Items[i] = i.ToString() + ": " + Path.GetFileNameWithoutExtension(F1.photo[i].FileName) + " [" + F1.photo[i].Group.ToString() + "]";
    }

    private void checkBox2_CheckedChanged(object sender, EventArgs e)
    {

    }


    /// <summary>
    /// Removes every disallowed character: for real numbers digits, '.', ',', '+' and '-' are kept,
    /// for integers only digits. Example: real "12a,5" becomes "12,5", integer "-3" becomes "3".
    /// </summary>
    public static void fix_number_text(bool real_number, TextBox tbox)
    {
      if (fixing_number_text) return;
      fixing_number_text = true;
      try
      {
        string s = tbox.Text;
        bool changed = false;
        // Scans from the end so that removing character i does not shift the characters still to
        // be checked.
        for (int i = s.Length - 1; i >= 0; i--)
        {
          // && binds tighter than ||, so this reads (real and not a real-number character) or
          // (integer and not a digit).
          if (real_number && "01234567890.,+-".IndexOf(s[i]) < 0 || !real_number && "0123456789".IndexOf(s[i]) < 0)
          {
            s = s.Substring(0, i) + s.Substring(i + 1);
            changed = true;
          }
        }

        // Text is written only when something was removed, because the write raises TextChanged
        // again.
        if (changed)
          tbox.Text = s;
      }
      finally
      {
        fixing_number_text = false;
      }
    }

    private void textFOV_TextChanged(object sender, EventArgs e)
    {
      // The text is filtered first; if ConvertToDouble then throws on an incomplete value, the
      // catch leaves fov unchanged.
      fix_number_text(true, textFOV);
      int i = F1.curPhoto;
      if (i >= 0 && i < F1.photo.Count)
      {
        try
        {
          F1.photo[i].fov = Form1.ConvertToDouble(textFOV.Text);
        }
        catch
        {
        }
      }

      F1.AnT_Invalid = true;
    }

    private void button3_Click(object sender, EventArgs e)
    {
      // The photo order changes, so item texts no longer match their indices and FillItems
      // rebuilds the list.
      F1.MovePhotoLeft();
      FillItems();
    }

    private void button_MoveDown_Click(object sender, EventArgs e)
    {
      F1.MovePhotoRight();
      FillItems();
    }

    private void button3_Click_1(object sender, EventArgs e)
    {
      string tx =  Clipboard.GetText();
      if (tx!="")
        textFOV.Text = tx;
    }

    /// <summary>
    /// Applies the current photo's FOV to every other photo of its group. With proportions kept
    /// each is multiplied by m = current fov / fov at selection; e.g. selected at 40, edited to 50,
    /// so m = 1.25 and a group photo at 60 becomes 75. Otherwise each gets the current fov exactly.
    /// </summary>
    private void button4_Click(object sender, EventArgs e)
    {
      if (F1.curPhoto < 0 || F1.curPhoto >= F1.photo.Count)
        return;

      double m = (F1.photo[F1.curPhoto].fov / Cur_img_FOV_at_select);

      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
        for (int i = 0; i < F1.photo.Count; i++)
          if (i != F1.curPhoto)
            if (F1.photo[i].Group == F1.photo[F1.curPhoto].Group)
            {
              if (c_Grp_fov_proportional.Checked)
                F1.photo[i].fov *= m;
              else
                F1.photo[i].fov = F1.photo[F1.curPhoto].fov;
            }

      // Resets the baseline, so a second press with no further edit gives m = 1 and does not scale
      // the group again.
      Cur_img_FOV_at_select = F1.photo[F1.curPhoto].fov;

      F1.Accum_valid = -1;
      F1.AnT_Invalid = true;
    }

    /// <summary>
    /// Each colour channel box writes only its own flag of the current photo; the group copy is
    /// done by button5_Click.
    /// </summary>
    private void check_channelR_CheckedChanged(object sender, EventArgs e)
    {
      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
      {
        int i = F1.curPhoto;
        F1.photo[i].R = check_channelR.Checked;
        F1.AnT_Invalid = true;
      }
    }

    private void check_channelG_CheckedChanged(object sender, EventArgs e)
    {
      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
      {
        int i = F1.curPhoto;
        F1.photo[i].G = check_channelG.Checked;
        F1.AnT_Invalid = true;
      }
    }

    private void check_channelB_CheckedChanged(object sender, EventArgs e)
    {
      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
      {
        int i = F1.curPhoto;
        F1.photo[i].B = check_channelB.Checked;
        F1.AnT_Invalid = true;
      }
    }

    /// <summary>
    /// Copies all three channel flags of the current photo's boxes to every other photo in the same
    /// group.
    /// </summary>
    private void button5_Click(object sender, EventArgs e)
    {
      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
        for (int i = 0; i < F1.photo.Count; i++)
          if (i != F1.curPhoto)
            if (F1.photo[i].Group == F1.photo[F1.curPhoto].Group)
            {
              F1.photo[i].R = check_channelR.Checked;
              F1.photo[i].G = check_channelG.Checked;
              F1.photo[i].B = check_channelB.Checked;
            }
      F1.Accum_valid = -1;
      F1.AnT_Invalid = true;
    }

    /// <summary>
    /// Copies the brightness only when a list entry is selected, so text typed into the box without
    /// a selection is not applied to the group.
    /// </summary>
    private void button6_Click(object sender, EventArgs e)
    {
      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
        for (int i = 0; i < F1.photo.Count; i++)
          if (i != F1.curPhoto)
            if (F1.photo[i].Group == F1.photo[F1.curPhoto].Group)
            {
              if (comboBox_Brightness.SelectedIndex >= 0)
                F1.photo[i].brightness = Form1.ConvertToDouble(comboBox_Brightness.Text);
            }
      F1.Accum_valid = -1;
      F1.AnT_Invalid = true;
    }

    /// <summary>
    /// Also raised when SelectedIndexChanged picks the matching entry, which writes the same value
    /// back to the current photo.
    /// </summary>
    private void comboBox_Brightness_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
        if (comboBox_Brightness.SelectedIndex >= 0)
          F1.photo[F1.curPhoto].brightness = Form1.ConvertToDouble(comboBox_Brightness.Text);
      F1.AnT_Invalid = true;
    }

    /// <summary>
    /// Each overlay toggle (|, -, O, X, *) writes one flag of the current photo and sets
    /// AnT_Invalid.
    /// </summary>
    private void checkBox3_CheckedChanged(object sender, EventArgs e)
    {
      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
        F1.photo[F1.curPhoto].VLine = chk_V_line.Checked;
      F1.AnT_Invalid = true;
    }

    private void checkBox4_CheckedChanged(object sender, EventArgs e)
    {
      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
        F1.photo[F1.curPhoto].HLine = chk_H_line.Checked;
      F1.AnT_Invalid = true;
    }

    private void checkBox5_CheckedChanged(object sender, EventArgs e)
    {
      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
        F1.photo[F1.curPhoto].Circle = chk_Circle.Checked;
      F1.AnT_Invalid = true;
    }

    private void button7_Click(object sender, EventArgs e)
    {
      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
        for (int i = 0; i < F1.photo.Count; i++)
          if (i != F1.curPhoto)
            if (F1.photo[i].Group == F1.photo[F1.curPhoto].Group)
            {
              F1.photo[i].Comment = textBox_Comment.Text;
            }

      F1.Accum_valid = -1;
      F1.AnT_Invalid = true;
    }

    /// <summary>
    /// After writing the comment, FillItems finds the item text changed and rebuilds the list, so
    /// each edit clears and refills all items and reselects curPhoto.
    /// </summary>
    private void textBox_Comment_TextChanged(object sender, EventArgs e)
    {
      if (changing_cur_photo_idx)
        return;
      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
        F1.photo[F1.curPhoto].Comment = textBox_Comment.Text;

      F1.SetShowComment(F1.ShowComment);

      FillItems();
    }

    private void checkBox_onTop_CheckedChanged(object sender, EventArgs e)
    {
      this.TopMost = checkBox_onTop.Checked;
    }

    private void checkBox6_CheckedChanged(object sender, EventArgs e)
    {
      // DCross
      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
        F1.photo[F1.curPhoto].DCross = chk_X_lines.Checked;
      F1.AnT_Invalid = true;
    }

    private void Form2_Load(object sender, EventArgs e)
    {
      // Setting the split box to 0 raises its SelectedIndexChanged, which sets split_mode to 0 and
      // cur_cam to 0; the move box has no handler.
      comboBox_moveGrp.SelectedIndex = 0;
      comboBox_SplitWindow.SelectedIndex = 0;
      Translator.Translate_form(this,"Photo list");
      Translator.Translate_menu(ctx_Additionally,"Photo list");
    }

    /// <summary>
    /// New group = current number minus 1, not below 0, so "0" stays 0. With Shift held, every
    /// photo in the old group moves to the new one first, e.g. all of group 3 to group 2. Writing
    /// the box then raises textBox_Grp_TextChanged, which moves the selected photo.
    /// </summary>
    private void button_decGrp_Click(object sender, EventArgs e)
    {
      int g = (int)Math.Max(0, Form1.ConvertToDouble(textBox_Grp.Text) - 1);
      if (Form1.F1.Is_SHIFT())
      {
        for (int i = 0; i < F1.photo.Count; i++)
          if (F1.photo[i].Group == (int)Form1.ConvertToDouble(textBox_Grp.Text))
            F1.photo[i].Group = g;
        FillItems();
      }
      textBox_Grp.Text = g.ToString();
    }

    private void button_incGrp_Click(object sender, EventArgs e)
    {
      // Same as the decrement, but plus 1 and capped at 100.
      int g = (int)Math.Min(100, Form1.ConvertToDouble(textBox_Grp.Text) + 1);
      if (Form1.F1.Is_SHIFT())
      {
        for (int i = 0; i < F1.photo.Count; i++)
          if (F1.photo[i].Group == (int)Form1.ConvertToDouble(textBox_Grp.Text))
            F1.photo[i].Group = g;
        FillItems();
      }
      textBox_Grp.Text = g.ToString();
    }

    private void textBox_Grp_TextChanged(object sender, EventArgs e)
    {
      // Integer filter, so a minus sign or decimal point cannot reach the group value.
      fix_number_text(false, textBox_Grp);
      int i = checkedListBox1.SelectedIndex;
      if (i < 0) return;

      if (F1.photo[i].Group == (int)Form1.ConvertToDouble(textBox_Grp.Text))
        return;


      // Clamped to 0..100, so typing "250" stores 100 while the box still shows "250".
      F1.photo[i].Group = Math.Max(0, Math.Min(100, (int)Form1.ConvertToDouble(textBox_Grp.Text)));

      // Only this one item's text is rebuilt, using the comment box's text for the comment part.
      checkedListBox1.Items[i] = i.ToString() + ": " + Path.GetFileNameWithoutExtension(F1.photo[i].FileName) + " [" + F1.photo[i].Group.ToString() + "] " + textBox_Comment.Text;
    }

    private void comboBox_SplitWindow_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The index selects the split layout; returning to a single view also resets cur_cam to 0.
      F1.split_mode = comboBox_SplitWindow.SelectedIndex;
      F1.AnT_Invalid = true;
      if (F1.split_mode == 0) F1.cur_cam = 0;
    }

    /// <summary>
    /// Copies the vertical ratio to the other group photos, but only when the box has text.
    /// </summary>
    private void button8_Click(object sender, EventArgs e)
    {
      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
        for (int i = 0; i < F1.photo.Count; i++)
          if (i != F1.curPhoto)
            if (F1.photo[i].Group == F1.photo[F1.curPhoto].Group)
            {
              if (textRatio.Text != null && textRatio.Text != "")
                F1.photo[i].RatioV = Form1.ConvertToDouble(textRatio.Text);
             }
      F1.Accum_valid = -1;
      F1.AnT_Invalid = true;

    }

    /// <summary>
    /// Unlike the FOV box the text is not filtered; if ConvertToDouble throws, RatioV keeps its
    /// previous value.
    /// </summary>
    private void textRatio_TextChanged(object sender, EventArgs e)
    {
      int i = F1.curPhoto;
      if (i >= 0 && i < F1.photo.Count)
      {
        try
        {
          F1.photo[i].RatioV = Form1.ConvertToDouble(textRatio.Text);
        }
        catch
        {
        }
      }

      F1.AnT_Invalid = true;
      F1.Accum_valid = -1;
    }

    /// <summary>
    /// Routes a drop-down selection through the text handler, passing null for the event args.
    /// </summary>
    private void textRatio_SelectedIndexChanged(object sender, EventArgs e)
    {
      textRatio_TextChanged(sender,null);
    }

    /// <summary>
    /// Only filters the text and sets the two fields; the value stays in the public box itself.
    /// </summary>
    private void o_radius_TextChanged(object sender, EventArgs e)
    {
      fix_number_text(true,o_radius);
      F1.AnT_Invalid = true;
      F1.Accum_valid = -1;

    }

    /// <summary>
    /// Copies the V, H, cross and circle overlay flags to every other photo in the group.
    /// </summary>
    private void button9_Click(object sender, EventArgs e)
    {
      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
        for (int i = 0; i < F1.photo.Count; i++)
          if (i != F1.curPhoto)
            if (F1.photo[i].Group == F1.photo[F1.curPhoto].Group)
            {
              F1.photo[i].VLine = chk_V_line.Checked;
              F1.photo[i].HLine = chk_H_line.Checked;
              F1.photo[i].DCross = chk_X_lines.Checked;
              F1.photo[i].Circle = chk_Circle.Checked;
            }
      F1.Accum_valid = -1;
      F1.AnT_Invalid = true;

    }

    /// <summary>
    /// Creates the common points form on first use and keeps it in the static CPts, so later clicks
    /// show the same instance.
    /// </summary>
    private void b_Common_points_Click(object sender, EventArgs e)
    {
      if (CommonPts.CPts == null)
        CommonPts.CPts = new CommonPts();
      CommonPts.CPts.Show();
      CommonPts.CPts.BringToFront();
    }

    private void c_HighContrast_CheckedChanged(object sender, EventArgs e)
    {
      MessageBox.Show(Translator.go(pm_High_contrast_next_photo.Checked ? "Загрузка с повышенной контрастностью " : "Загрузка с обычной контрастностью ") + 
      Translator.go("будет выполняться только при загрузке новых изображений, уже загружденные фотографии не изменяются!"));
    }

    private void c_PhotoHighContrast_CheckedChanged(object sender, EventArgs e)
    {
      if (changing_cur_photo_idx) return;

      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
      {
        F1.photo[F1.curPhoto].Load_HighContrast = pm_High_contrast_next_photo.Checked;
      }
    }

    private void chk_S_lines_CheckedChanged(object sender, EventArgs e)
    {
      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
        F1.photo[F1.curPhoto].SunLines = chk_S_lines.Checked;
      F1.AnT_Invalid = true;
    }

    private void c_Fixed_pic_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Also raised when SelectedIndexChanged loads Locked_moves into the item, writing the same
    /// value back; with no selection it posts a message instead.
    /// </summary>
    private void pm_Disable_moves_CheckStateChanged(object sender, EventArgs e)
    {
      if (checkedListBox1.SelectedIndex >= 0)
      {
        F1.photo[F1.curPhoto].Locked_moves = pm_Disable_moves.Checked;
      }
      else
      {
        Form1.F1.DoComment("Нет фото для операции!", true);
      }
    }

    private void pm_High_contrast_this_photo_next_load_panorama_CheckedChanged(object sender, EventArgs e)
    {
      // Skipped while the selection loads this item's state, so only user clicks change
      // Load_HighContrast.
      if (changing_cur_photo_idx) return;

      if (F1.curPhoto >= 0 && F1.curPhoto < F1.photo.Count)
      {
        F1.photo[F1.curPhoto].Load_HighContrast = pm_High_contrast_this_photo_next_load_panorama.Checked;
      }
    }

    /// <summary>
    /// Only shows a notice; checking the item does not change any photo here.
    /// </summary>
    private void pm_High_contrast_next_photo_CheckedChanged(object sender, EventArgs e)
    {
      MessageBox.Show(Translator.go(pm_High_contrast_next_photo.Checked ? "Загрузка с повышенной контрастностью " : "Загрузка с обычной контрастностью ") +
      Translator.go("будет выполняться только при загрузке новых изображений, уже загружденные фотографии не изменяются!"));
    }

    private void b_Additionally_Click(object sender, EventArgs e)
    {
      // (0, Height) is the button's bottom-left corner in client coordinates; converted to screen
      // coordinates it opens the menu just below the button.
      Point p = new Point(0,b_Additionally.Height);
      p = b_Additionally.PointToScreen(p);
      ctx_Additionally.Show(p);
    }

    private void pn_Black_Click(object sender, EventArgs e)
    {
      Form1.F1.LoadPhotography("", false);
    }

    private void pm_Rotatate_wire_around_1_CheckedChanged(object sender, EventArgs e)
    {
      F1.RotWireShift1 = pm_Rotatate_wire_around_1.Checked;
    }

    private void pm_Show_all_Click(object sender, EventArgs e)
    {
      // The show item and the show-group item share this handler; the group items carry Tag "1" to
      // limit the loop to the current photo's group.
      bool current_group = ((ToolStripMenuItem)sender).Tag == "1"; // только в текущей группе

      int grp=0;
      // With no current photo the group defaults to 0.
      if (Form1.F1.curPhoto >= 0 && Form1.F1.curPhoto < Form1.F1.photo.Count) grp = Form1.F1.photo[Form1.F1.curPhoto].Group;

      for (int i = 0; i < checkedListBox1.Items.Count; i++)
      {
        if (current_group && grp!=F1.photo[i].Group)
          continue;

        // Both the list check and Hidden are set directly, so the photo changes even if
        // ItemCheck's sync is blocked.
        checkedListBox1.SetItemChecked(i, true);
        F1.photo[i].Hidden = false;
      }
      F1.Accum_valid = -1;
      F1.AnT_Invalid = true;
    }

    private void pm_Hide_all_Click(object sender, EventArgs e)
    {
      // Mirror of pm_Show_all_Click: clears checks and sets Hidden, for all photos or only the
      // current group.
      bool current_group = ((ToolStripMenuItem)sender).Tag == "1"; // только в текущей группе

      int grp = 0;
      if (Form1.F1.curPhoto >= 0 && Form1.F1.curPhoto < Form1.F1.photo.Count) grp = Form1.F1.photo[Form1.F1.curPhoto].Group;

      for (int i = 0; i < checkedListBox1.Items.Count; i++)
      {
        if (current_group && grp != F1.photo[i].Group)
          continue;

        checkedListBox1.SetItemChecked(i, false);
        F1.photo[i].Hidden = true;
      }
      F1.Accum_valid = -1;
      F1.AnT_Invalid = true;
    }

    private void pm_Show_comments_CheckedChanged(object sender, EventArgs e)
    {
      F1.SetShowComment(pm_Show_comments.Checked);
    }

    /// <summary>
    /// Copies the 16 rotation values of the active camera into the photo's slot, allocating the
    /// array on first store, then assigns its position.
    /// </summary>
    private void pmStoreCamInPhoto_Click(object sender, EventArgs e)
    {
      if (Form1.F1.curPhoto < 0)
        Form1.F1.DoComment(Translator.go("Не выделена фотография!"), true);
      else
      {
        Form1.Photography ph = Form1.F1.photo[Form1.F1.curPhoto];
        if (ph.Stored_cam_rot == null)
          ph.Stored_cam_rot = new double[16];
        for (int i = 0; i < 16; i++)
          ph.Stored_cam_rot[i] = Form1.F1.Cam[Form1.F1.cur_cam].Rot[i];

        ph.Stored_cam_pos = Form1.F1.Cam[F1.cur_cam].Pos;

        Form1.F1.AnT_Invalid = true;
      }
    }

    private void pmRestoreCamFromPhoto_Click(object sender, EventArgs e)
    {
      if (Form1.F1.curPhoto < 0)
        Form1.F1.DoComment(Translator.go("Не выделена фотография!"), true);
      else
      {
        Form1.Photography ph = Form1.F1.photo[Form1.F1.curPhoto];
        if (ph.Stored_cam_rot == null)
        {
        Form1.F1.DoComment(Translator.go("Текущая фотография не хранит собственную позицию камеры!"), true);
        }
        else
        {
          // If every stored value is within 1e-6 of zero, the diagonal entries 0, 5, 10 and 15 are
          // set to 1, so the camera gets an identity rotation rather than an all-zero one.
          bool isempty = true;
          for (int i = 0; i < 16; i++)
          {
            double f = ph.Stored_cam_rot[i];
            Form1.F1.Cam[Form1.F1.cur_cam].Rot[i] = f;
            if (Math.Abs(f) > 0.000001) isempty = false;
          }
          if (isempty)
          {
            Form1.F1.Cam[Form1.F1.cur_cam].Rot[0] = 1;
            Form1.F1.Cam[Form1.F1.cur_cam].Rot[1 * 4 + 1] = 1;
            Form1.F1.Cam[Form1.F1.cur_cam].Rot[2 * 4 + 2] = 1;
            Form1.F1.Cam[Form1.F1.cur_cam].Rot[3 * 4 + 3] = 1;
          }
          // The same all-zero test is applied to the photo's own RotMatrix, which gets the same
          // identity diagonal.
          isempty = true;
          for (int i = 0; i < 16; i++)
          {
            double f = ph.RotMatrix[i];
            if (Math.Abs(f) > 0.000001) isempty = false;
          }
          if (isempty)
          {
            ph.RotMatrix[0] = 1;
            ph.RotMatrix[1 * 4 + 1] = 1;
            ph.RotMatrix[2 * 4 + 2] = 1;
            ph.RotMatrix[3 * 4 + 3] = 1;
          }

          // The position is assigned last; with no stored rotation array the camera is left
          // unchanged and a message is shown.
          Form1.F1.Cam[F1.cur_cam].Pos = ph.Stored_cam_pos;
          Form1.F1.AnT_Invalid = true;
        }
      }
    }

    private void t_Arrow_text_TextChanged(object sender, EventArgs e)
    {
      // Stores the arrow caption on the current photo; with no current photo only AnT_Invalid is
      // set.
      if (Form1.F1.curPhoto >= 0 && Form1.F1.curPhoto < Form1.F1.photo.Count)
      {
        Form1.F1.photo[Form1.F1.curPhoto].ArrowText = t_Arrow_text.Text;
      }
      Form1.F1.AnT_Invalid = true;
    }

  }
}
