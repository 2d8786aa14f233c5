/*
 * Holds the main form's shared state and its mouse, button and keyboard plumbing. Photography
 * stores one photo's image, texture tiles, rotation matrices and overlay flags, and Camera stores
 * a view rotation and position. TestMessageFilter forwards key presses from other non-modal forms
 * to Form1_KeyDown and records held keys in keyTable. AnT_MouseMove turns a drag into a new
 * RotMatrix for the current photo, for a group of photos, or for CarcassRot. It always starts from
 * the matrix stored at press time plus the offset from MouseDn, uses the OpenGL modelview stack as
 * a matrix calculator and sets AnT_Invalid to ask for a redraw. On-screen buttons pass synthesized
 * KeyEventArgs to Form1_KeyDown or set Pressed_* flags for timer1_Tick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tao.OpenGl;
using Tao.DevIl;
using Tao.FreeGlut;

namespace PanoPhoto
    {
     public partial class Form1 : Form
	    {
		 //==========================================================================
         //                 Общие переменные в программе
         //==========================================================================
         public static bool Application_ending = false; // Заканчивается приложение			 
	     /// <summary>
	     /// timer2_Tick clears this when the message timer fires.
	     /// </summary>
	     public static string Last_message_text="";  // Последнее сообщение от Programm.Error_write	
         
		 private static int blackTexture=0; // Идентификатор для перекрытия звезд
		 //==========================================================================
                    static PhotoList F2=null; // Дополнительная форма
                    /// <summary>
                    /// Структура 3-мерной точки
                    /// </summary>
                    public struct Point3D
                     {
                   public double X,Y,Z;
                   public Point3D(double x,double y,double z)
                    { X=x;Y=y;Z=z;}
                   /// <summary>
                   /// Exact comparison of all three coordinates, with no tolerance.
                   /// </summary>
                   public bool EQ(Point3D P)
                    { return X==P.X && Y==P.Y && Z==P.Z; }
                     };
                    /// <summary>
                    /// Структура параметров одной текстуры
                    /// </summary>
                    public class Photography
                     {
                   public CachedBitmap bmp=null; // Указатель на исходную картинку. Для доступа к каждой точке
                   public CachedBitmap thumb; // Уменьшенная копия картинки
                   public int bmp_Width,bmp_Height; // Размер картинки
                   public double fov; // Угол зрения, под которым панорама видится целиком
                   /// <summary>
                   /// Free_mem walks this as rows × cols × 4, so its first two dimensions must
                   /// match rows and cols.
                   /// </summary>
                   public DynamicTexture[ , ,] tex=null; // Указатель на текстуру, используемую для рисования данного фото
                   public int rows,cols; // Количество рядов, частей на которое панорама разбита
                   public string FileName; // Имя файла
                   public bool Hidden;  // Фото не показывается
                   public bool R,G,B; // Вкл/выкл цвета в faces[ ]
                   public bool VLine; // Вертикальная красная линия
                   public bool HLine; // Горизонтальная синяя линия
                   public bool Circle; // Малый жёлтый круг
                   public bool DCross;// Двойной красный крест
                   public bool SunLines; // Лучи к солнцу
                   public double brightness; // Яркость при отрисовке
                   /// <summary>
                   /// Group drags in AnT_MouseMove set this to true; single-photo drags only
                   /// rewrite RotMatrix.
                   /// </summary>
                   public bool UseRotMatrix=false; // Использовать матрицу вращения
                   /// <summary>
                   /// Filled from GL_MODELVIEW_MATRIX, so it holds 16 values in OpenGL column-major
                   /// order.
                   /// </summary>
                   public double[] RotMatrix=new double[16]; // Для точного соответствия накладки фотографии
                   /// <summary>
                   /// Each mouse move rebuilds RotMatrix from this base plus the whole drag offset,
                   /// so rotations are measured from the press position and do not add up event by
                   /// event.
                   /// </summary>
                   public double[] RotMatrix0=new double[16]; // Точное положение картинки до применения коррекции (для редактирования)
                   public double CenterX,CenterY; // Центр - точка прицеливания
                   public double RatioV; // Вертикальный изгиб панорамы (если 1.0 - прямоугольная)
                   public string Comment; // Комментарий
                   public bool Load_HighContrast; // Выравнивать контраст при загрузке картинки
                   public int[] SidesCutted=new int[4]; // Сколько нарезков отрезано с каждой стороны
                   public bool Locked_moves; // Перемещения этой фотографии заблокированы
                   public Point3D photoPos0=new Point3D(0,0,0); // Координаты позиции фотографии перед коррекцией
                   public byte[,] mapGray; // Яркость картинки для поиска звёзд
                   /// <summary>
                   /// Group moves compare this for equality, or only by parity when
                   /// comboBox_moveGrp index 2 is chosen.
                   /// </summary>
                   public int Group; // Группа для перемещения
		           public byte [][,] mapBlack=new byte [9][,];
                   public string ArrowText; // Текст для стрелки при перемещении
			       
                   public Point3D Stored_cam_pos=new Point3D(0,0,0); // Сохранённая камера
                   public double[] Stored_cam_rot=null; // Для использования при рисовании лучей
                   public List <Point3D> Rays=new List<Point3D>(); // Лучи на фотографии
                   public List <Color> RayColors=new List<Color>(); // Цвета для этих лучей
                   /// <summary>
                   /// All colour channels start enabled, brightness starts at 0.25 and RatioV at 1,
                   /// which gives a rectangular panorama.
                   /// </summary>
                   public Photography()
                    {
                        R = true;
                        G = true;
                        B = true;
                        brightness=0.25;
                        RatioV = 1;
                    }
                   ~Photography()
                    { Free_mem(); }
                   /// <summary>
                   /// Releases each texture tile, the thumbnail and the source bitmap, then nulls
                   /// them and the maps. A second call finds everything null and does no more, but
                   /// SidesCutted is null afterwards, so code that reads it must run first.
                   /// </summary>
                   public void Free_mem()
                    {
                        if (tex != null)
                            for (int r = 0; r < rows; r++)
                                for (int c = 0; c < cols; c++)
                                    for (int i = 0; i < 4; i++)
                                    { tex[r, c, i].ReleaseAll(true); tex[r, c, i] = null; }
                        tex = null;
                        if (thumb != null) thumb.Release();
                        thumb = null;
                        if (bmp != null) bmp.Release();
                        bmp = null;
                        mapBlack = null;
                        mapGray = null;
                        SidesCutted = null;
                    }

                     };
           //------------------------------------------------------
           public class Camera
                    {
                  public double [] Rot;
                  public Point3D Pos;
                  public double FOV=46;
                  public Camera()
                      {
                    // Identity matrix, so a new camera looks down the default OpenGL axes.
                    Rot = new double[]{1,0,0,0,                                   0,1,0,0,                                      0,0,1,0,                        0,0,0,1};
                    Pos = new Point3D(0, 0, 0);
                      }
                    };
          public class TestMessageFilter : IMessageFilter
            {
                /// <summary>
                /// Returns false on every path, so each message still reaches its own target. When
                /// the active form is another non-modal form, the key is also forwarded to the main
                /// form.
                /// </summary>
                public bool PreFilterMessage(ref Message msg)
                {
                    Form af = Form.ActiveForm;
                    // Forwarding applies only when the active form is not Form1, is not modal, and
                    // is neither the Converter form nor the 3D editor.
                    if (af != null && af != Form1.F1 &&
                        !af.Modal && af != Converter.Converter_form && af != z3D_editor.z3D)
                     {
                         // With no F2 forwarding is on; otherwise F2.checkBox_keys2F1 decides.
                         bool bl = F2 == null || ((F2 != null) && F2.checkBox_keys2F1.Checked);
                         if (bl)
                             if ((msg.Msg == 256 || msg.Msg == 260) && (int)msg.WParam > 0 && (int)msg.WParam < 255)
                             {
                                 // Digits, separators, Backspace and Delete are left to an enabled
                                 // TextBox or ComboBox, so typing numbers in another form is not
                                 // hijacked.
                                 if (((int)msg.WParam >= (int)Keys.D0 && (int)msg.WParam <= (int)Keys.D9) ||
                                     msg.WParam == new IntPtr((int)Keys.Separator) || (int)msg.WParam == (int)Keys.OemPeriod ||
                                     (int)msg.WParam == (int)Keys.Oemcomma || (int)msg.WParam == (int)Keys.Back || (int)msg.WParam == (int)Keys.Delete)
                                 {
                                    if ((af.ActiveControl is TextBox && af.ActiveControl.Enabled) ||
                                        (af.ActiveControl is ComboBox && af.ActiveControl.Enabled)) bl = false;
                                 }
                             }
                             else bl = false;
                         if (!bl) return false;
                         
                         // The main form is activated before its KeyDown handler is called
                         // directly with the same key code.
                         Form1.F1.Activate();
                         KeyEventArgs e = new KeyEventArgs((Keys)(int)msg.WParam);
                         Form1.F1.Form1_KeyDown(Form1.F1, e);
                     }



                    // Key tracking runs for every message, forwarded or not: 256 or 260 marks the
                    // WParam key true, and 257 or 261 marks it false.
                    if (msg.Msg == 256 || msg.Msg == 260)
                    {
                        keyTable[(Keys)(int)msg.WParam] = true;
                    }
                    else
                    if (msg.Msg == 257 || msg.Msg == 261)
                        keyTable[(Keys)(int)msg.WParam] = false;

                    return false;
                }
            } //public class TestMessageFilter : IMessageFilter
          /// <summary>
          /// Static map from key to held state, filled by TestMessageFilter.
          /// </summary>
          public static Dictionary<Keys,bool> keyTable=new Dictionary<Keys,bool>();
           //------------------------------------------------------
          private class UndoInfo
            {
                public Photography photo;
                public double fov;
                public double[] Rot=new double[16];
                public List<UndoInfo> Sub=null;
            } //private class UndoInfo
           //------------------------------------------------
           public static Form1 F1=null; // Моя форма для вызова класса Form1 из внешней
           /// <summary>
           /// The Ctrl-drag paths compose their rotation onto this and write the result into
           /// CarcassRot.
           /// </summary>
           double[] CarcassRot0=new double[16]; // Положение каркаса при нажатии мыши (поворот считается от него, как у фото от RotMatrix0)
		
		void AnT_MouseMove(object sender, MouseEventArgs e)
		    {
             // Drag sensitivity in degrees per pixel; with Precision 1 a 50-pixel drag turns 5
             // degrees, or 0.5 degrees with Shift.
             double prec=Precision*0.1;
             if(Is_SHIFT()) prec*=0.1;
             
             if(LeftDown)
             {
              // A locked photo only shows a message; AnT_Invalid is not set and nothing moves.
              if (curPhoto >= 0 && curPhoto < photo.Count && photo[curPhoto].Locked_moves)
                  DoComment(Translator.go("Перемещение заблокировано!"), true);
              else
              {
             if(curPhoto>=0 && curPhoto<photo.Count)
              if(Is_ALT()  || F2==null ||  F2.comboBox_moveGrp.SelectedIndex==0)
             {
                Photography p=photo[curPhoto];
                 // Alt shifts the aim point from its press-time value; with prec 0.1, a 20-pixel
                 // drag to the right lowers CenterX by 2.
                 if(Is_ALT())
                    { p.CenterX=was_CenterX-(e.X-MouseDn.X)*prec;
                      p.CenterY=was_CenterY-(e.Y-MouseDn.Y)*prec;
                     }else{ Gl.glPushMatrix();  
                            Gl.glLoadIdentity();
                            Gl.glMultMatrixd(p.RotMatrix0);
                            Gl.glRotated(-(e.X-MouseDn.X)*prec, 0,1,0);
                            Gl.glRotated(-(e.Y-MouseDn.Y)*prec, 1,0,0);
                            Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, p.RotMatrix); 
                            Gl.glPopMatrix();
                           }
                  photo[curPhoto]=p;
               } else if(curPhoto>=0 && curPhoto<photo.Count && F2!=null &&  F2.comboBox_moveGrp.SelectedIndex>0 && !Is_ALT() )
                   {
                       Photography p=photo[curPhoto];
                      
                       Gl.glPushMatrix();    int s;
                       // The camera rotation is loaded so that unprojection gives directions in
                       // world space.
                       Gl.glLoadMatrixd(Cam[cur_cam].Rot);
                       double[ ] mModelView=new double[16]; Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, mModelView);
                       double[ ] mProjection=new double[16];Gl.glGetDoublev(Gl.GL_PROJECTION_MATRIX, mProjection);
                       int [] Viewport=new int[4]; Gl.glGetIntegerv( Gl.GL_VIEWPORT, Viewport);
                       Point3D P1=new Point3D(),P2=new Point3D(),P3=new Point3D();
                       
                       // Both the press point and the current point are taken relative to the
                       // control centre with Y flipped, then unprojected at depth 1 into 3D
                       // directions.
                       Glu.gluUnProject(MouseDn.X-AnT.Width/2.0,-MouseDn.Y+AnT.Height/2.0,1,mModelView,mProjection,Viewport, out P1.X,out P1.Y,out P1.Z);
                       Glu.gluUnProject(e.X-AnT.Width/2.0,-e.Y+AnT.Height/2.0,1,mModelView,mProjection,Viewport, out P2.X,out P2.Y,out P2.Z);

                       
                       Gl.glPopMatrix();


                       double length1,length2;

                       length1 = Math.Sqrt(Sqr(P1.X)+ Sqr(P1.Y)+ Sqr(P1.Z));
                       length2 = Math.Sqrt(Sqr(P2.X)+ Sqr(P2.Y)+ Sqr(P2.Z));

                       // Normalised so that their dot product is the cosine of the angle between
                       // them.
                       P1 = new Point3D(P1.X / length1, P1.Y / length1, P1.Z / length1);
                       P2 = new Point3D(P2.X / length2, P2.Y / length2, P2.Z / length2);

                       // Cross product: the axis perpendicular to both directions, around which
                       // one turns into the other.
                       P3 = new Point3D(P1.Y * P2.Z - P1.Z * P2.Y, P1.Z * P2.X - P1.X * P2.Z, P1.X * P2.Y - P1.Y * P2.X);

                       // The dot product is clamped at 1 because rounding can push it just above
                       // 1, where Acos gives NaN. Scaling by prec*10 is Precision, or a tenth of
                       // it with Shift, so with Precision 1 directions 3 degrees apart rotate 3
                       // degrees.
                       double angleDegrees = Math.Acos(Math.Min(1, P1.X * P2.X + P1.Y * P2.Y + P1.Z * P2.Z)) * 180/Math.PI*prec*10;

                        // Identical directions give a zero angle and a zero axis, so nothing is
                        // rotated.
                        if(angleDegrees!=0) 
                            if( Is_CONTROL()) // Вращать всех
                            {  Gl.glLoadIdentity();
		                       Gl.glRotated(angleDegrees, P3.X, P3.Y, P3.Z);
		                       Gl.glMultMatrixd(CarcassRot0); 
		                       Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, CarcassRot);
                            }
                            else
                            for(s=0;s<photo.Count;s++)
                             { Photography p1=photo[s];
                               // Index 1 keeps the same group, 2 keeps the same group parity
                               // (groups 3 and 5 match), 3 keeps the same group from curPhoto
                               // onward, and 4 keeps the same group up to curPhoto.
                               if(F2!=null)
                                   if( (F2.comboBox_moveGrp.SelectedIndex==1 && p1.Group!=p.Group) ||
                                       (F2.comboBox_moveGrp.SelectedIndex==2 && p1.Group%2!=p.Group%2) || 
                                       (F2.comboBox_moveGrp.SelectedIndex==3 && (p1.Group!=p.Group || s<curPhoto)) ||
                                       (F2.comboBox_moveGrp.SelectedIndex==4 && (p1.Group!=p.Group || s>curPhoto)) 
                                   ) continue;
                               Gl.glPushMatrix();  
                               Gl.glLoadIdentity();
                               // The rotation is applied before RotMatrix0, so the axis is in
                               // world space and not in the photo's own frame.
                               Gl.glRotated(angleDegrees, P3.X, P3.Y, P3.Z);
                               Gl.glMultMatrixd(p1.RotMatrix0); 
                               Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, p1.RotMatrix); 
                               p1.UseRotMatrix=true; 
                               Gl.glPopMatrix();
                               photo[s]=p1;
                             }
                      }
              // Asks for a redraw of AnT.
              AnT_Invalid = true;
              } // else
             } // if(LeftDown)
             else if(RightDown)
             {
              // Right drag in single mode rolls the photo about its Z axis by the vertical offset.
              if(curPhoto>=0 && curPhoto<photo.Count && !Is_ALT() && (F2==null || F2.comboBox_moveGrp.SelectedIndex==0))
               {
                Photography p=photo[curPhoto];
                Gl.glPushMatrix();  
                Gl.glLoadIdentity();
                Gl.glMultMatrixd(p.RotMatrix0);
                Gl.glRotated(-(e.Y-MouseDn.Y)*prec, 0,0,1);
                Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, p.RotMatrix); 
                Gl.glPopMatrix();
                photo[curPhoto]=p;
               } else if(curPhoto>=0 && curPhoto<photo.Count && !Is_ALT() && F2!=null && F2.comboBox_moveGrp.SelectedIndex>0)
                   {
                       Photography p=photo[curPhoto];
                      
                       Gl.glPushMatrix();    int s;
                       Gl.glLoadMatrixd(Cam[cur_cam].Rot);
                       double[ ] mModelView=new double[16]; Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, mModelView);
                       double[ ] mProjection=new double[16];Gl.glGetDoublev(Gl.GL_PROJECTION_MATRIX, mProjection);
                       int [] Viewport=new int[4]; Gl.glGetIntegerv( Gl.GL_VIEWPORT, Viewport);
                       Point3D P1=new Point3D(),P2=new Point3D(),P3=new Point3D();
                       
                       // This path unprojects without flipping Y, and P3 is the screen centre,
                       // which gives the viewing direction.
                       Glu.gluUnProject(MouseDn.X-AnT.Width/2.0,MouseDn.Y-AnT.Height/2.0,1,mModelView,mProjection,Viewport, out P1.X,out P1.Y,out P1.Z);
                       Glu.gluUnProject(e.X-AnT.Width/2.0,e.Y-AnT.Height/2.0,1,mModelView,mProjection,Viewport, out P2.X,out P2.Y,out P2.Z);
                       Glu.gluUnProject(AnT.Width/2.0,AnT.Height/2.0,1,mModelView,mProjection,Viewport, out P3.X,out P3.Y,out P3.Z);

                       Gl.glPopMatrix();

                       double length1,length2,length3;

                       length1 = Math.Sqrt(Sqr(P1.X)+ Sqr(P1.Y)+ Sqr(P1.Z));
                       length2 = Math.Sqrt(Sqr(P2.X)+ Sqr(P2.Y)+ Sqr(P2.Z));
                       length3 = Math.Sqrt(Sqr(P3.X)+ Sqr(P3.Y)+ Sqr(P3.Z));

                       P1 = new Point3D(P1.X / length1, P1.Y / length1, P1.Z / length1);
                       P2 = new Point3D(P2.X / length2, P2.Y / length2, P2.Z / length2);
                       P3 = new Point3D(P3.X / length3, P3.Y / length3, P3.Z / length3); // Ось вращения - направление взгляда

                       // Here the angle only decides whether to rotate. The rotation itself uses
                       // the vertical offset times prec around the view axis P3.
                       double angleDegrees = Math.Acos(P1.X * P2.X + P1.Y * P2.Y + P1.Z * P2.Z) * 180/Math.PI*prec;

                        if(angleDegrees!=0) 
                            if( Is_CONTROL()) // Вращать всех
                            {  Gl.glLoadIdentity();
		                       Gl.glRotated((e.Y-MouseDn.Y)*prec, P3.X, P3.Y, P3.Z);
		                       Gl.glMultMatrixd(CarcassRot0); 
		                       Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, CarcassRot);
                            }
                            else
                            for(s=0;s<photo.Count;s++)
                             { Photography p1=photo[s];
                               // F2 is not checked again here because this branch runs only when
                               // F2 is not null.
                               if( (F2.comboBox_moveGrp.SelectedIndex==1 && p1.Group!=p.Group) ||
                                   (F2.comboBox_moveGrp.SelectedIndex==2 && p1.Group%2!=p.Group%2) || 
                                   (F2.comboBox_moveGrp.SelectedIndex==3 && (p1.Group!=p.Group || s<curPhoto)) ||
                                   (F2.comboBox_moveGrp.SelectedIndex==4 && (p1.Group!=p.Group || s>curPhoto)) 
                               ) continue;
                               Gl.glPushMatrix();  
                               Gl.glLoadIdentity();
                               Gl.glRotated((e.Y-MouseDn.Y)*prec, P3.X, P3.Y, P3.Z);
                               Gl.glMultMatrixd(p1.RotMatrix0); 
                               Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, p1.RotMatrix); 
                               p1.UseRotMatrix=true; 
                               Gl.glPopMatrix();
                               photo[s]=p1;
                             }
                      }
              AnT_Invalid = true;
             } // else if(RightDown)
		     } //void AnT_MouseMove(object sender, MouseEventArgs e)
		     
       /// <summary>
       /// Swaps rows and columns of a 4×4 matrix, for example to convert between row-major and
       /// OpenGL column-major order: M[1] moves to index 4. Any length other than 16 gives an empty
       /// array.
       /// </summary>
       public double [ ] Transpose(double [ ] M)
        { if(M.Length!=16) return new double [ ] {};
          return new double [ ] { M[0], M[4], M[8], M[12], M[1], M[5], M[9], M[13],  M[2], M[6], M[10], M[14],  M[3], M[7], M[11], M[15]};
        }
       /// <summary>
       /// Converts azimuth A in the XY plane and elevation B, both in degrees, to a unit vector;
       /// A=90 and B=0 give (0,1,0).
       /// </summary>
       public Point3D AlphaBetha2Axis(double A,double B)
        {
         return new Point3D(Math.Cos(A * Math.PI / 180) * Math.Cos(B * Math.PI / 180), 
                            Math.Sin(A * Math.PI / 180) * Math.Cos(B * Math.PI / 180), 
                            Math.Sin(B * Math.PI / 180));
        }
       /// <summary>
       /// Inverse of AlphaBetha2Axis for a unit vector. Alpha is in (-180,180], and a Z outside
       /// [-1,1] makes Betha NaN.
       /// </summary>
       public void Axis2AlphaBetha(Point3D Axis,out double  Alpha,out double  Betha)
        {
         Betha = Math.Asin(Axis.Z) * 180 / Math.PI;
         Alpha = Math.Atan2(Axis.Y, Axis.X) * 180 / Math.PI;
        }
       /// <summary>
       /// Turns P by angle degrees around the unit vector Vector. It rotates Vector onto the X axis
       /// (by -b about Z, then -a about Y), rotates about X, then undoes both steps. For example
       /// P=(0,1,0), Vector=(1,0,0) and angle 90 give (0,0,1).
       /// </summary>
       public Point3D RotateAroundVector(Point3D P, Point3D Vector,double angle)
        {
        double b, a;
        Point3D v;

        a=Math.Asin(Vector.Z);
        b=Math.Atan2(Vector.Y, Vector.X);

        v = new Point3D(P.X * Math.Cos(-b) - P.Y * Math.Sin(-b), P.X * Math.Sin(-b) + P.Y * Math.Cos(-b), P.Z);
        v = new Point3D(v.X * Math.Cos(-a) - v.Z * Math.Sin(-a), v.Y, v.X * Math.Sin(-a) + v.Z * Math.Cos(-a));

        angle = angle * Math.PI / 180;
        v = new Point3D(v.X, v.Y * Math.Cos(angle) - v.Z * Math.Sin(angle), v.Y * Math.Sin(angle) + v.Z * Math.Cos(angle));

        v = new Point3D(v.X * Math.Cos(a) - v.Z * Math.Sin(a), v.Y, v.X * Math.Sin(a) + v.Z * Math.Cos(a));
        
        v = new Point3D(v.X * Math.Cos(b) - v.Y * Math.Sin(b), v.X * Math.Sin(b) + v.Y * Math.Cos(b), v.Z);

        return v;
        }
       /// <summary>
       /// Accepts both '.' and ',' by replacing each with the current culture's decimal separator,
       /// so "1.5" and "1,5" both parse. Blank or null input, and text such as "1,234.5" that ends
       /// up with two separators, give 0.
       /// </summary>
       public static double ConvertToDouble(string s)
       {
           try
           {
               char mss = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
               if (s.Trim() == "") return 0;
               return Convert.ToDouble(s.Replace('.', mss).Replace(',', mss));
           }
           catch
           {
               return 0;
           }

       }
		 /// <summary>
		 /// Single-shot: it disables itself, clears the last message, reapplies the ShowComment
		 /// setting, requests a redraw and resets Accum_valid to -1.
		 /// </summary>
		 void timer2_Tick(object sender, EventArgs e)
		  {
            timer2.Enabled=false; Last_message_text="";
            SetShowComment(ShowComment);
            AnT_Invalid=true;Accum_valid=-1;
		  }
       /// <summary>
       /// Application_ending is public static, so it can be read outside this form.
       /// </summary>
       void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {    
          IsClosed=true;
          Application_ending=true;
        }
       void openFileDialog2_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

       /// <summary>
       /// Counts activations since the last deactivation; Form1_Deactivate resets it to 0.
       /// </summary>
       void Form1_Activated(object sender, EventArgs e)
        {
            AlreadyActive++;
        }

       void Form1_Deactivate(object sender, EventArgs e)
        {
         AlreadyActive=0;
        }
       /// <summary>
       /// Cycles Camera → Photo → Other → Camera; any other current panel goes to Camera. It then
       /// hides all three panels and shows the chosen one at x=266, in the gap between b_X's right
       /// edge and b_SET less 8 pixels, with p_Other's height.
       /// </summary>
       void b_SET_Click(object sender, EventArgs e)
        {
            if(Cur_panel==p_Camera)
            { Cur_panel=p_Photo; b_SET.Text = Translator.go("Фото"); }
            else
            if (Cur_panel == p_Photo)
            {
                Cur_panel = p_Other; 
                b_SET.Text = Translator.go("Прочее"); }
            else
            { Cur_panel = p_Camera; b_SET.Text = Translator.go("Камера"); }

            p_Camera.Visible=false;p_Photo.Visible=false;p_Other.Visible = false;
            Cur_panel.Visible=true;
            Cur_panel.Location = new Point(266, 0);
            Cur_panel.Size=new System.Drawing.Size(b_SET.Location.X-b_X.Location.X - b_X.Size.Width-8,p_Other.Height);
        }
       /// <summary>
       /// Toggles the control panel. AnT fills the client area plus 2 pixels, less the panel's
       /// height while the panel is shown.
       /// </summary>
       void AnT_MouseDoubleClick(object sender, MouseEventArgs e)
        {
         if(p_Controls.Visible) 
             { p_Controls.Visible=false; AnT.Size=new System.Drawing.Size(ClientRectangle.Width + 2, ClientRectangle.Height + 2);}
         else{ AnT.Size = new System.Drawing.Size(ClientRectangle.Width + 2, ClientRectangle.Height + 2-p_Controls.Height); 
               p_Controls.Visible = true;  }
        }
       /// <summary>
       /// Blinking runs while any on-screen modifier is checked; the direct tick call updates the
       /// labels at once.
       /// </summary>
       void c_SHIFT_CheckStateChanged(object sender, EventArgs e)
        {
            timer_Blink.Enabled = c_SHIFT.Checked || c_CONTROL.Checked || c_ALT.Checked;
            timer_Blink_Tick(null, null);
        }
       /// <summary>
       /// True for the real Shift key, or for the on-screen checkbox while the control panel is
       /// visible; &amp;&amp; binds before ||.
       /// </summary>
       public bool Is_SHIFT()
        { return (Control.ModifierKeys & Keys.Shift) == Keys.Shift  || p_Controls.Visible && c_SHIFT.Checked; }
       public bool Is_CONTROL()
        { return (Control.ModifierKeys & Keys.Control) == Keys.Control  || p_Controls.Visible && c_CONTROL.Checked; }
       public bool Is_ALT()
        { return (Control.ModifierKeys & Keys.Alt) == Keys.Alt  || p_Controls.Visible && c_ALT.Checked; }
  // События кнопок
       void b_Z_Click(object sender, EventArgs e)
        {
            // The hover handlers read this to suppress help for 2 seconds after a button click.
            LastTime_key_click = DateTime.Now;
            string key = ((Button)sender).Text;
            if (key.Length > 0)
            {
                // The first character of the button text becomes the key code; "Z" gives Keys.Z
                // because letter and digit key codes equal their uppercase character codes.
                Form1_KeyDown(null, new KeyEventArgs((Keys)key[0]));
            }

        }
       void b_SPACE_Click(object sender, EventArgs e)
        {
            LastTime_key_click = DateTime.Now;

            Form1_KeyDown(null, new KeyEventArgs(Keys.Space));

        }
       void b_PLUS_Click(object sender, EventArgs e)
        {
            LastTime_key_click = DateTime.Now;

            // The button's Tag holds the numeric key code.
            Form1_KeyDown(null, new KeyEventArgs((Keys)Convert.ToInt32(((Button)sender).Tag)));

        }
       void b_PgUp_Click(object sender, EventArgs e)
        {
            LastTime_key_click = DateTime.Now;

            Form1_KeyDown(null, new KeyEventArgs(Keys.PageUp));

        }
       void b_PgDn_Click(object sender, EventArgs e)
        {
            LastTime_key_click = DateTime.Now;

            Form1_KeyDown(null, new KeyEventArgs(Keys.PageDown));

        }
       void b_F1_Click(object sender, EventArgs e)
        {
            LastTime_key_click = DateTime.Now;

            Form1_KeyDown(null, new KeyEventArgs(Keys.F1));

        }
       /// <summary>
       /// The arrow clicks only record the time; movement comes from the MouseDown and MouseUp
       /// flags and timer1_Tick.
       /// </summary>
       void b_LEFT_Click(object sender, EventArgs e)
        {
            LastTime_key_click = DateTime.Now;
        }
       void b_UP_Click(object sender, EventArgs e)
        {
            LastTime_key_click = DateTime.Now;
        }
       void b_DN_Click(object sender, EventArgs e)
        {
            LastTime_key_click = DateTime.Now;
        }
       void b_RIGHT_Click(object sender, EventArgs e)
        {
            LastTime_key_click = DateTime.Now;
        }
       void b_LEFT_MouseDown(object sender, MouseEventArgs e)
        {
           // Left button only: it sets the flag and runs timer1_Tick at once for the first step.
           // MouseUp clears the flag for any button.
           if(e.Button==MouseButtons.Left)
            { Pressed_LEFT=true; timer1_Tick(null,null);}
        }
       void b_LEFT_MouseUp(object sender, MouseEventArgs e)
        {Pressed_LEFT=false;}
       void b_UP_MouseDown(object sender, MouseEventArgs e)
        {
           if(e.Button==MouseButtons.Left)
            { Pressed_UP=true; timer1_Tick(null,null);}
        }
       void b_UP_MouseUp(object sender, MouseEventArgs e)
        {Pressed_UP=false;}
       void b_DN_MouseDown(object sender, MouseEventArgs e)
        {
           if(e.Button==MouseButtons.Left)
            { Pressed_DOWN=true; timer1_Tick(null,null);}
        }
       void b_DN_MouseUp(object sender, MouseEventArgs e)
        {Pressed_DOWN=false;}
       void b_RIGHT_MouseDown(object sender, MouseEventArgs e)
        {
           if(e.Button==MouseButtons.Left)
            { Pressed_RIGHT=true; timer1_Tick(null,null);}
        }
       void b_RIGHT_MouseUp(object sender, MouseEventArgs e)
        {Pressed_RIGHT=false;}
       void b_A_MouseDown(object sender, MouseEventArgs e)
        {
           if(e.Button==MouseButtons.Left)
            { Pressed_A=true; timer1_Tick(null,null);}
        }
       void b_A_MouseUp(object sender, MouseEventArgs e)
        {Pressed_A=false;}
       void b_Q_MouseDown(object sender, MouseEventArgs e)
        {
           if(e.Button==MouseButtons.Left)
            { Pressed_Q=true; timer1_Tick(null,null);}
        }
       void b_Q_MouseUp(object sender, MouseEventArgs e)
        {Pressed_Q=false;}
       void b_Delete_Click(object sender, EventArgs e)
        {
        }

       void c_Delete_Click(object sender, EventArgs e)
        {
           LastTime_key_click = DateTime.Now;

            // Delete fires only when this click comes within 400 ms of the previous one; clicks at
            // 0 and 300 ms delete, while clicks at 0 and 500 ms show the hint twice. The first
            // click ever always shows the hint.
            if(DateTime.Now.Subtract(dt_c_Del_click_last).TotalMilliseconds>400 || dt_c_Del_click_last==DateTime.MinValue)
            DoComment(Translator.go("Используйте двойной клик по кнопке для удаления!"),true);
            else
            {
            Form1_KeyDown(null, new KeyEventArgs(Keys.Delete));

            }
            // The time is updated after a delete too, so a third quick click deletes again.
            dt_c_Del_click_last=DateTime.Now;
        }
          
       //------------------------------------------------------
            void b_Z_MouseHover(object sender, EventArgs e)
            {
                // Help is suppressed for 2 seconds after a button click, and also when F2 exists
                // with help display off. Help is looked up by the control's text, and empty help
                // shows nothing.
                if (DateTime.Now.Subtract(LastTime_key_click).TotalMilliseconds < 2000) return;
                if(F2!=null && !F2.pm_Show_help.Checked) return;
                string comm=HelpDialog.Get_help_on_key(((Control)sender).Text).Trim();
                if(comm!="")
                   DoComment(comm,true);
            }

            void b_LEFT_MouseHover(object sender, EventArgs e)
            {
                if (DateTime.Now.Subtract(LastTime_key_click).TotalMilliseconds < 2000) return;
                  if(F2!=null && !F2.pm_Show_help.Checked) return;
                // All arrow buttons share one help entry.
                string comm=HelpDialog.Get_help_on_key("стрелки");
                if(comm!="")
                   DoComment(comm,true);
            }
            void b_ESC_MouseHover(object sender, EventArgs e)
            {
                if (DateTime.Now.Subtract(LastTime_key_click).TotalMilliseconds < 2000) return;
                  if(F2!=null && !F2.pm_Show_help.Checked) return;
               string comm=HelpDialog.Get_help_on_key("ESCAPE");
                if(comm!="")
                   DoComment(comm,true);
            }

            /// <summary>
            /// Each checked box alternates between its label and an empty text on every tick; when
            /// unchecked, or when the timer is off, the label is restored.
            /// </summary>
            void timer_Blink_Tick(object sender, EventArgs e)
            {
                if (c_SHIFT.Checked && timer_Blink.Enabled) { if (c_SHIFT.Text == "") c_SHIFT.Text = "SHIFT"; else c_SHIFT.Text = ""; } else c_SHIFT.Text = "SHIFT";
                if (c_CONTROL.Checked && timer_Blink.Enabled) { if (c_CONTROL.Text == "") c_CONTROL.Text = "CONTROL"; else c_CONTROL.Text = ""; } else c_CONTROL.Text = "CONTROL";
                if (c_ALT.Checked && timer_Blink.Enabled) { if (c_ALT.Text == "") c_ALT.Text = "ALT"; else c_ALT.Text = ""; } else c_ALT.Text = "ALT";
            } //void timer_Blink_Tick(object sender, EventArgs e)
        }  // public partial class Form1 : Form
} // namespace PanoPhoto
