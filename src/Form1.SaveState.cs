/*
 * Holds the main form's helpers for reordering photos, toggling a group's visibility, bookmarking
 * and restoring the camera, and pointing the camera at a photo, plus the writer that saves the
 * session as a text file of key=value lines. Most helpers set AnT_Invalid, and those that change
 * the view also reset Accum_valid to -1. JumpCurPhoto uses the OpenGL modelview stack to multiply
 * matrices, so it needs a current GL context with modelview as the active matrix mode. SaveState
 * writes the photos first, then global rotations and camera slots, then sections owned by other
 * windows, each only when that window or object exists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using Tao.OpenGl;

namespace PanoPhoto
{
  partial class Form1
  {
    /// <summary>
    /// Forwards to F2 only when that window exists; otherwise the call does nothing.
    /// </summary>
    private void update_curphoto_fov()
    {  if(F2!=null) F2.update_curphoto_fov();

    }
    
    /// <summary>
    /// Stops timer2 first, so a countdown still running from an earlier message restarts at the
    /// full 4000 ms for this one; with wait_4secs_to_hide false the timer is left stopped.
    /// </summary>
    public void DoComment(string cmnt, bool wait_4secs_to_hide)
    {
      timer2.Enabled=false;
      Last_message_text=cmnt;
      timer2.Interval=4000;
      timer2.Enabled=wait_4secs_to_hide;
      AnT_Invalid=true;          
    }
    
    /// <summary>
    /// Swaps the selected photo with the next one and moves curPhoto with it, so the selection
    /// follows the photo. Example: with Count 3 and curPhoto 1, photos 1 and 2 swap and curPhoto
    /// becomes 2; a second call does nothing because 2 is last.
    /// </summary>
    public void MovePhotoRight()
    { // сдвинем снимок вправо
      if(curPhoto<0) return;
      if(curPhoto>=photo.Count-1) return;
      Photography P0=photo[curPhoto];
      Photography P1=photo[curPhoto+1];
      photo[curPhoto]=P1;
      // The pre-increment writes P0 into slot curPhoto+1 and leaves curPhoto pointing there.
      photo[++curPhoto]=P0;
      this.AnT_Invalid=true;
    }

    /// <summary>
    /// Mirror of MovePhotoRight; it does nothing with no selection or when the first photo is
    /// selected.
    /// </summary>
    public void MovePhotoLeft()
    { // сдвинем снимок влево
      if(curPhoto<=0) return;
      if(curPhoto>=photo.Count) return;
      Photography P0=photo[curPhoto];
      Photography P1=photo[curPhoto-1];
      photo[curPhoto]=P1;
      photo[--curPhoto]=P0;
      this.AnT_Invalid=true;
    }
      
    /// <summary>
    /// Counts the members of group g (p1) and how many are hidden (p2): only when all are hidden
    /// are they all shown, otherwise all are hidden. Example: 3 members with 1 hidden become 3
    /// hidden; 3 of 3 hidden become all shown. A group with no members changes no photo, and F2 is
    /// still refilled.
    /// </summary>
    private void ShowHideGroup(int g)
    { int p1=0;
      int p2=0;
      for(int i=0;i<photo.Count;i++)
      { if(photo[i].Group==g)
        { p1++;
          if(photo[i].Hidden) p2++;
        }
      }
      bool Show=p2==p1;
      for(int i=0;i<photo.Count;i++)
      { if(photo[i].Group==g)
        { if(Show) photo[i].Hidden=false;
          else photo[i].Hidden=true;
          this.AnT_Invalid=true;
          this.Accum_valid=-1;
        }
      }
      // The flag is raised only while F2 refills its list and is lowered afterwards.
      if(F2!=null)
      { F2.ignore_UpdatePhotoVisibility=true;
        F2.FillItems();
        F2.ignore_UpdatePhotoVisibility=false;
      }     
    }

    /// <summary>
    /// Bookmarks the active camera in slot k. The rotation is copied element by element into the
    /// slot's own 16-element array, so later camera rotations leave the bookmark unchanged.
    /// SaveState writes slots 0 to 8.
    /// </summary>
    private void StoreCamPos(int k)
    {
      for(int i=0;i<16;i++) StoredCamRot[k][i]=Cam[cur_cam].Rot[i];
      StoredCamPos[k]=Cam[cur_cam].Pos;
      StoredCamFOV[k]=Cam[cur_cam].FOV;
    }
    
    /// <summary>
    /// Copies the bookmark into the camera's existing Rot array instead of sharing the slot's
    /// array, so rotating after a restore does not alter slot k.
    /// </summary>
    private void RestoreCam(int k)
    {
      for(int i=0;i<16;i++) Cam[cur_cam].Rot[i]=StoredCamRot[k][i];
      Cam[cur_cam].Pos=StoredCamPos[k];
      Cam[cur_cam].FOV=StoredCamFOV[k];
      this.AnT_Invalid=true;
      this.Accum_valid=-1;
    }
    
    /// <summary>
    /// Sets the camera rotation to the transpose of the photo's rotation matrix, which is its
    /// inverse for a pure rotation, so the view looks along the photo. When cropped sides are
    /// shown, the view is then turned toward the centre of the area left after cropping.
    /// </summary>
    public void JumpCurPhoto()
    { // повертаем глобальную камеру в направлении нужного нам снимка
      if(curPhoto<0) return;
      if(curPhoto>=photo.Count) return;
      Cam[cur_cam].Rot=Transpose(photo[curPhoto].RotMatrix);
      Photography Pc=photo[curPhoto];
      if(ShowSidesCutted && (Pc.SidesCutted[0]+Pc.SidesCutted[1]
                             +Pc.SidesCutted[2]+Pc.SidesCutted[3])>0)
      { double DH1=Pc.SidesCutted[2]/(double)Pc.bmp_Height;
        double H=(Pc.bmp_Height-Pc.SidesCutted[2]-Pc.SidesCutted[0])/(double)Pc.bmp_Height/2.0;
        double Shift_ang=Pc.fov*(-0.5+DH1+H);
        // Uses the GL stack as a calculator: push, load the camera matrix, post-multiply by a
        // rotation about the axis in elements 0, 4 and 8, read the result back, and pop so the
        // previous modelview is restored.
        Gl.glPushMatrix();
        Gl.glLoadMatrixd(Cam[cur_cam].Rot);
        Gl.glRotated(Shift_ang,Cam[cur_cam].Rot[0],Cam[cur_cam].Rot[4],Cam[cur_cam].Rot[8]);
        Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX,Cam[cur_cam].Rot);
        Gl.glPopMatrix();
        
        // Same correction across the width using sides 1 and 3, rotating about the axis in
        // elements 1, 5 and 9.
        DH1=Pc.SidesCutted[1]/(double)Pc.bmp_Width;
        H=(Pc.bmp_Width-Pc.SidesCutted[3]-Pc.SidesCutted[1])/(double)Pc.bmp_Width/2.0;
        double Shift_ang1=Pc.fov*(-0.5+DH1+H);
        Gl.glPushMatrix();
        Gl.glLoadMatrixd(Cam[cur_cam].Rot);
        Gl.glRotated(Shift_ang1,Cam[cur_cam].Rot[1],Cam[cur_cam].Rot[5],Cam[cur_cam].Rot[9]);
        Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX,Cam[cur_cam].Rot);
        Gl.glPopMatrix();
        
      }
      // With Shift held, the 90-degree turn about z is multiplied on the left of the camera
      // matrix, so it is applied in view space and rolls the picture by a quarter turn.
      if(Is_SHIFT())
      { Gl.glPushMatrix();
        Gl.glLoadIdentity();
        Gl.glRotated(90,0,0,1);
        Gl.glMultMatrixd(Cam[cur_cam].Rot);
        Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX,Cam[cur_cam].Rot);
        Gl.glPopMatrix();
      }
      Accum_valid=-1;
    }
    
    /// <summary>
    /// Cancelling the dialog returns before any file is opened, and the finally block closes the
    /// writer even if a write throws. Numbers are written with ToString in the current culture.
    /// </summary>
    private void SaveState(bool moveImagesToDestFolder)
    { //***** пишем состояние в файл
      if(saveFileDialog1.ShowDialog()!=DialogResult.OK) return;
      StreamWriter SW=new StreamWriter(this.saveFileDialog1.FileName);
      try {
      SW.WriteLine("FOV="+Cam[cur_cam].FOV.ToString());
      for(int k=0;k<photo.Count;k++)
      { string N=photo[k].FileName;
        // Photos from another folder are copied next to the session file. A failed copy is
        // reported, but saving continues and the line still names the file in the target folder.
        if(N!="" && Path.GetDirectoryName(N)!=Path.GetDirectoryName(this.saveFileDialog1.FileName))
        { N=Path.GetDirectoryName(this.saveFileDialog1.FileName)+
            Path.DirectorySeparatorChar+Path.GetFileName(N);
          // A file with the same name already in the target folder is not overwritten and is used
          // as is.
          if(!File.Exists(N)) try { File.Copy(photo[k].FileName,N); } catch { } // не скопировался - скажем ниже
          if(!File.Exists(N)) 
            MessageBox.Show(Translator.go("Не удалось скопировать в целевую папку файл")+" "+Path.GetFileName(N));
        }
        // Photos in the session file's folder are stored as bare file names; an empty FileName is
        // written as an empty value.
        if(N!="" && Path.GetDirectoryName(N)==Path.GetDirectoryName(this.saveFileDialog1.FileName))
          N=Path.GetFileName(N);
        SW.WriteLine("Photo="+N+(photo[k].Load_HighContrast ? ";"+"High":""));
        // The 4x4 matrix goes out as four lines of four values in storage order: Rot0 holds
        // elements 0 to 3, and so on.
        SW.WriteLine("Rot0="+photo[k].RotMatrix[0].ToString()+" "+
                             photo[k].RotMatrix[1]+" "+
                             photo[k].RotMatrix[2]+" "+
                             photo[k].RotMatrix[3]);
        SW.WriteLine("Rot1="+photo[k].RotMatrix[4].ToString()+" "+
                             photo[k].RotMatrix[5]+" "+
                             photo[k].RotMatrix[6]+" "+
                             photo[k].RotMatrix[7]);
        SW.WriteLine("Rot2="+photo[k].RotMatrix[8].ToString()+" "+
                             photo[k].RotMatrix[9]+" "+
                             photo[k].RotMatrix[10]+" "+
                             photo[k].RotMatrix[11]);
        SW.WriteLine("Rot3="+photo[k].RotMatrix[12].ToString()+" "+
                             photo[k].RotMatrix[13]+" "+
                             photo[k].RotMatrix[14]+" "+
                             photo[k].RotMatrix[15]);
        // Each of the four crop amounts is divided by bmp_Height, sides 1 and 3 included. Example:
        // 150 px on a 1000 px high image is written as 0.15.
        SW.WriteLine("Visible="+(photo[k].Hidden ? "0":"1")
                    +" %"+photo[k].SidesCutted[0]/(float)photo[k].bmp_Height
                    +" %"+photo[k].SidesCutted[1]/(float)photo[k].bmp_Height
                    +" %"+photo[k].SidesCutted[2]/(float)photo[k].bmp_Height
                    +" %"+photo[k].SidesCutted[3]/(float)photo[k].bmp_Height);
        SW.WriteLine("Group="+photo[k].Group.ToString());
        SW.WriteLine("fov="+photo[k].fov.ToString());
        // Eight flags packed into one digit string in fixed order R, G, B, VLine, HLine, Circle,
        // DCross, SunLines; for example "11100000". A reader must use the same order.
        SW.WriteLine("RGB="+(photo[k].R ? "1":"0")
                        +(photo[k].G ? "1":"0")
                        +(photo[k].B ? "1":"0")
                        +(photo[k].VLine ? "1":"0")
                        +(photo[k].HLine ? "1":"0")
                        +(photo[k].Circle ? "1":"0")
                        +(photo[k].DCross ? "1":"0")
                        +(photo[k].SunLines ? "1":"0"));
        SW.WriteLine("brightness="+photo[k].brightness.ToString());
        // The centre is stored as fractions of the bitmap size, joined by a second "=", so this
        // line contains two "=" signs.
        SW.WriteLine("Centers="+(photo[k].CenterX/photo[k].bmp_Width).ToString()+
                               "="+(photo[k].CenterY/photo[k].bmp_Height).ToString());
        SW.WriteLine("RatioV="+photo[k].RatioV.ToString());
        // The Comment, Locked and StoredCam lines are written only when present. StoredCam holds
        // 19 values separated by ';': three for position, then all 16 for rotation.
        if(photo[k].Comment!="") 
          SW.WriteLine("Comment="+photo[k].Comment);
        if(photo[k].Locked_moves)  SW.WriteLine("Locked=1");
        if(photo[k].Stored_cam_rot!=null)
        SW.WriteLine("StoredCam="+photo[k].
                  Stored_cam_pos.X.ToString()+";"+
                        photo[k].Stored_cam_pos.Y.ToString()+";"+
                        photo[k].Stored_cam_pos.Z.ToString()+";"+
                        photo[k].Stored_cam_rot[0].ToString()+";"+
                        photo[k].Stored_cam_rot[1].ToString()+";"+
                        photo[k].Stored_cam_rot[2].ToString()+";"+
                        photo[k].Stored_cam_rot[3].ToString()+";"+
                        photo[k].Stored_cam_rot[4].ToString()+";"+
                        photo[k].Stored_cam_rot[5].ToString()+";"+
                        photo[k].Stored_cam_rot[6].ToString()+";"+
                        photo[k].Stored_cam_rot[7].ToString()+";"+
                        photo[k].Stored_cam_rot[8].ToString()+";"+
                        photo[k].Stored_cam_rot[9].ToString()+";"+
                        photo[k].Stored_cam_rot[10].ToString()+";"+
                        photo[k].Stored_cam_rot[11].ToString()+";"+
                        photo[k].Stored_cam_rot[12].ToString()+";"+
                        photo[k].Stored_cam_rot[13].ToString()+";"+
                        photo[k].Stored_cam_rot[14].ToString()+";"+
                        photo[k].Stored_cam_rot[15].ToString()
         );
        // Only rays with Z>0 are written. Each keeps its list index i, so gaps survive, with
        // fields i;X;Y;R;G;B;Z.
        for(int i=0;i<photo[k].Rays.Count;i++)
        { Point3D P=photo[k].Rays[i];
          if(P.Z>0) SW.WriteLine("Ray="+i.ToString()
                    +";"+P.X.ToString()+";"+P.Y.ToString()
                    +";"+photo[k].RayColors[i].R.ToString()
                    +";"+photo[k].RayColors[i].G.ToString()
                    +";"+photo[k].RayColors[i].B.ToString()
                    +";"+P.Z.ToString());
        }
        if(photo[k].ArrowText!="")
          SW.WriteLine("ArrowText="+photo[k].ArrowText);
      }
      // Only the upper-left 3x3 of WireRot and CarcassRot is stored (elements 0–2, 4–6 and 8–10);
      // the other elements are not written.
      SW.WriteLine("WR1="+WireRot[0].ToString()+" "+
                                 WireRot[1].ToString()+" "+
                                 WireRot[2].ToString());
      SW.WriteLine("WR2="+WireRot[4].ToString()+" "+
                                 WireRot[5].ToString()+" "+
                                 WireRot[6].ToString());
      SW.WriteLine("WR3="+WireRot[8].ToString()+" "+
                                 WireRot[9].ToString()+" "+
                                 WireRot[10].ToString());
      SW.WriteLine("CR1="+CarcassRot[0].ToString()+" "+
                                 CarcassRot[1].ToString()+" "+
                                 CarcassRot[2].ToString());
      SW.WriteLine("CR2="+CarcassRot[4].ToString()+" "+
                                 CarcassRot[5].ToString()+" "+
                                 CarcassRot[6].ToString());
      SW.WriteLine("CR3="+CarcassRot[8].ToString()+" "+
                                 CarcassRot[9].ToString()+" "+
                                 CarcassRot[10].ToString());
      // Writes nine slots, so StoredCamPos, StoredCamRot and StoredCamFOV need at least nine
      // entries. Each line holds 13 space-separated values: three for position, the 3x3 rotation
      // and the FOV.
      for(int i=0;i<9;i++)
      { SW.WriteLine("CamStored"+i.ToString()+"="+
        StoredCamPos[i].X.ToString()+" "+
        StoredCamPos[i].Y.ToString()+" "+
        StoredCamPos[i].Z.ToString()+" "+
        StoredCamRot[i][0].ToString()+" "+
        StoredCamRot[i][1].ToString()+" "+
        StoredCamRot[i][2].ToString()+" "+
        StoredCamRot[i][4].ToString()+" "+
        StoredCamRot[i][5].ToString()+" "+
        StoredCamRot[i][6].ToString()+" "+
        StoredCamRot[i][8].ToString()+" "+
        StoredCamRot[i][9].ToString()+" "+
        StoredCamRot[i][10].ToString()+" "+
        StoredCamFOV[i].ToString()
        );
      }
      if(F2!=null) SW.WriteLine("o_radius="+F2.o_radius.Text);
      if(CommonPts.CPts!=null) CommonPts.CPts.Save_points(SW);
      // Sky lines are copied verbatim and closed by a marker line, as is the block that LHD writes
      // into the stream.
      if(SkyLines.Sky_Lines_Form!=null
         && SkyLines.Loaded_state!=null && SkyLines.Loaded_state.Count()>0)
      { for(int j=0;j<SkyLines.Loaded_state.Count();j++) SW.WriteLine(SkyLines.Loaded_state[j]);
        SW.WriteLine("* end of sky");
      }
      
      if(F1.LHD!=null) { F1.LHD.Save_to_stream(SW); SW.WriteLine("* end of lola dialog settings"); }
            
      if(CMForm!=null) 
      { string[] scales=CMForm.cb_Scale.Text.Split(':');
        // The last three values are joined without separators: a ticked box, sync index 2 and
        // split_mode 0 give "120".
        SW.WriteLine("Camera moved="+CMForm.text_X.Text+";"+CMForm.text_Y.Text+";"+CMForm.text_Z.Text+";"+
                                   CMForm.textBox_DistCenterMoon.Text+";"+scales[1]
                                   +";"+(CMForm.move_Cam_with_ViewPt.Checked ? "1":"0")
                                   +CMForm.c_Sync.SelectedIndex.ToString()
                                   +split_mode.ToString());
      }
      // One line per camera: index, FOV, position, then all 16 rotation values, each preceded by
      // ';'.
      for(int k=0;k<Cam.Length;k++)
      { string S="";
        for(int j=0;j<16;j++) S=S+";"+Cam[k].Rot[j].ToString();
        SW.WriteLine("Cam="+k+";"+Cam[k].FOV+";"+Cam[k].Pos.X.ToString()
              +";"+Cam[k].Pos.Y.ToString()
              +";"+Cam[k].Pos.Z.ToString()+S);
      }
      SW.WriteLine("Wire="+(ShowWire? "1":"0")+";"+(ShowWire_d ? "1":"0"));
      if(RayTrace.RayTrace_Form!=null)
      { for(int i=0;i<RayTrace.RayTrace_Form.c_Ray_name.Items.Count;i++)
        { SW.WriteLine("RayPoint="+i+";"+RayTrace.RayTrace_Form.c_Ray_name.Items[i]);
        }
      }
      // Written only when at least one of the four ortho flags is set, as four digits.
      if(orthoCams[0] || orthoCams[1] || orthoCams[2] || orthoCams[3])
        SW.WriteLine("Ortho="+(orthoCams[0] ? "1":"0")+(orthoCams[1] ? "1":"0")+(orthoCams[2] ? "1":"0")+(orthoCams[3] ? "1":"0"));
     
      if(z3D_editor.z3D!=null) z3D_editor.z3D.SaveState(SW);
      
      
      if(ArrowsCfg.ArrCfg!=null)
      { ArrowsCfg A=ArrowsCfg.ArrCfg;
        // Fields are the arrow length, seven packed flag digits (ortho-only, four sectors, show
        // hidden, pmArrows), and then three colours encoded by colorAsStr.
        SW.WriteLine("Arrows="+
                       ConvertToDouble(A.t_Arrow_len.Text).ToString()           // длина стрелки в пикселях
                       +";"+(A.c_Ortho_only.Checked ? "1":"0")   // рисовать только на ортогональных съемках
                       +(A.c_sec_1.Checked ? "1":"0")            // 4 сектора в которых рисовать
                       +(A.c_sec_2.Checked ? "1":"0")            // стрелки
                       +(A.c_sec_3.Checked ? "1":"0")   
                       +(A.c_sec_4.Checked ? "1":"0")
                       +(A.c_Show_hidden.Checked ? "1":"0")       // Рисовать стрелки на невидимых точках рельефа 
                       +(z3D_editor.z3D!=null && z3D_editor.z3D.pmArrows.Checked ? "1":"0")
                       +";"+colorAsStr(A.p_Vis.BackColor)
                       +";"+colorAsStr(A.p_Hid.BackColor)
                       +";"+colorAsStr(A.p_Cur.BackColor)
                        );
        
      }
      
      } finally { SW.Close(); }
    }

    /// <summary>
    /// Packs the colour as ((A*256+B)*256+G)*256+R in a double, whose range holds values above the
    /// int limit when A≥128. Example: opaque red (A=255, R=255) gives 4278190335.
    /// </summary>
    private static string colorAsStr(Color c)
    { double d=((c.A*256.0+c.B)*256+c.G)*256+c.R;
      return d.ToString();
    }
    /// <summary>
    /// Reverses colorAsStr by peeling bytes from the low end in the order R, G, B, A; long holds
    /// values up to about 4.29e9. Example: 4278190335 gives R=255, G=0, B=0, A=255.
    /// </summary>
    private static Color colorFromStr(string s)
    { double dd=ConvertToDouble(s);
      long l=(long)dd;
      byte R=(byte)(l%256); l=l/256;
      byte G=(byte)(l%256); l=l/256;
      byte B=(byte)(l%256); l=l/256;
      byte A=(byte)l;
      return Color.FromArgb(A,R,G,B);
    }
  }
}
