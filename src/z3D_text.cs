/*
 * Draws strings as textured quads in the current OpenGL modelview space, using a 16x16 glyph atlas
 * rendered from Courier New. TextOut encodes the text as Windows-1251 bytes and calls
 * provide_font, which builds the atlas once and then binds it and enables texturing. It then emits
 * one quad per byte and afterwards disables blending and texturing and unbinds the texture. The
 * atlas Bitmap and its GL texture name are static and shared. The first call creates the texture,
 * so it needs a current GL context.
 */
namespace PanoPhoto {
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Text;
    using Tao.OpenGl;

    public static class z3D_text {
        /// <summary>
        /// A null value means the atlas has not been built yet. Font_texture is the GL texture
        /// name, and 0 means none.
        /// </summary>
        private static Bitmap Bmp_font = null;
        private static int Font_texture = 0;

        /// <summary>
        /// вывод текста на экран в трёхмерном пространстве
        /// текст выводится в направлении от текущей камеры
        /// </summary>
        public static void TextOut( string Text ) {
            // A single-byte code page gives each character exactly one byte, and so exactly one
            // atlas cell.
            Encoding Coder = Encoding.GetEncoding( 1251 );
            byte[] Bytes = Coder.GetBytes( Text );

            // The push and pop bracket the drawing so that the caller's matrix stack is left as it
            // was.
            Gl.glPushMatrix();
            provide_font();

            Gl.glEnable( Gl.GL_BLEND );
            // Standard alpha blending lets the transparent atlas background show the scene behind
            // each glyph.
            Gl.glBlendFunc( Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA );
            Gl.glTexEnvf( Gl.GL_TEXTURE_ENV, Gl.GL_TEXTURE_ENV_MODE, Gl.GL_MODULATE );
            Gl.glPolygonMode( Gl.GL_FRONT_AND_BACK, Gl.GL_FILL );
            Gl.glBegin( Gl.GL_QUADS );
            float x = 0f;
            // Each quad is 1x1 unit, but the origin advances by only 0.65, so neighbouring glyph
            // quads overlap horizontally.
            for ( int i = 0 ; i < Bytes.Length ; i++, x += 0.65f ) {
                int ix = Bytes[i];
                // Byte 200 maps to column 200%16 = 8 and row 200/16 = 12, which gives x1 = 256 and
                // y1 = 384. Dividing by 512 turns these into texture coordinates.
                int x1 = (ix % 16) * 32;
                int y1 = (ix / 16) * 32;

                Gl.glTexCoord2f( x1 / 512f, y1 / 512f ); Gl.glVertex3f( x, 0f, 0f );
                Gl.glTexCoord2f( (x1 + 32) / 512f, y1 / 512f ); Gl.glVertex3f( x + 1f, 0f, 0f );
                Gl.glTexCoord2f( (x1 + 32) / 512f, (y1 + 32) / 512f ); Gl.glVertex3f( x + 1f, 1f, 0f );
                Gl.glTexCoord2f( x1 / 512f, (y1 + 32) / 512f ); Gl.glVertex3f( x, 1f, 0f );
            }
            Gl.glEnd();
            Gl.glDisable( Gl.GL_ALPHA_TEST );
            Gl.glDisable( Gl.GL_BLEND ); //временно выключим альфа-канал для восстановления цвета графики
            Gl.glTexEnvf( Gl.GL_TEXTURE_ENV, Gl.GL_TEXTURE_ENV_MODE, Gl.GL_MODULATE );
            Gl.glBindTexture( Gl.GL_TEXTURE_2D, 0 );
            Gl.glDisable( Gl.GL_TEXTURE_2D ); //временно выключим текстуру для восстановления цвета графики
            Gl.glPopMatrix();
        }

        /// <summary>
        /// формирует текстуру шрифта до последующего её использования
        /// текстура - массив букв
        /// </summary>
        static void provide_font() {
            // The atlas is built once. The delete step runs only if a texture name exists while
            // the bitmap is null.
            if ( Bmp_font == null ) {
                //создадим текстуру графического текста
                //удалим старый рисунок шрифта
                if ( Font_texture != 0 ) {
                    Gl.glDeleteTextures( 1, ref Font_texture );
                    Font_texture = 0;
                }

                // 512 pixels = 16 cells × 32 pixels, a power-of-two size as the comments below
                // require.
                Bmp_font = new Bitmap( 512, 512, PixelFormat.Format32bppArgb );
                Graphics g = Graphics.FromImage( Bmp_font );

                //Текстуры делают размерами 128, 256, 512, 1024...
                //размер одной буквы=(512/16)x(512/16)
                using ( SolidBrush Br = new SolidBrush( Color.FromArgb( 0, Color.White ) ) )
                    g.FillRectangle( Br, new Rectangle( 0, 0, 512, 512 ) );
                //особенность OpenGL - целые размеры текстур по размерам кратны степеням 2
                int x = 0;
                int y = 0;
                //формируем текстуру текста
                Font fnt = new Font( "Courier New", 27, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel );
                Encoding Coder = Encoding.GetEncoding( 1251 );
                // Byte i is drawn into cell (i%16, i/16), the same mapping TextOut uses. Bytes
                // that decode to no character leave their cell transparent.
                for ( int i = 0 ; i < 256 ; i++ ) {
                    char[] ch = Coder.GetChars( new byte[] { (byte)i }, 0, 1 );
                    if ( ch.Length > 0 ) {
                        // Two black copies at offsets (0,0) and (2,2), with a white copy at (1,1)
                        // drawn over them, give white glyphs with a dark edge that stays readable
                        // on any background.
                        g.DrawString( "" + ch[0], fnt, Brushes.Black, new PointF( x, y ) ); //нарисуем символ
                        g.DrawString( "" + ch[0], fnt, Brushes.Black, new PointF( x + 2, y + 2 ) ); //нарисуем символ
                        g.DrawString( "" + ch[0], fnt, Brushes.White, new PointF( x + 1, y + 1 ) ); //нарисуем подложку
                    }
                    x += 32;
                    if ( x >= 512 ) {
                        x = 0;
                        y += 32;
                    }
                }
                fnt.Dispose();
                g.Dispose();

                Gl.glGenTextures( 1, out Font_texture );
                Gl.glBindTexture( Gl.GL_TEXTURE_2D, Font_texture );
                // Clamping stops linear filtering at the atlas edges from sampling the opposite
                // side.
                Gl.glTexParameteri( Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_WRAP_S, Gl.GL_CLAMP );
                Gl.glTexParameteri( Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_WRAP_T, Gl.GL_CLAMP );
                Gl.glTexParameteri( Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MIN_FILTER, Gl.GL_LINEAR );
                Gl.glTexParameteri( Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MAG_FILTER, Gl.GL_LINEAR );
                // A 32bppArgb bitmap is stored in memory as B, G, R, A bytes, which is why the
                // upload uses GL_BGRA_EXT.
                BitmapData BmpData = Bmp_font.LockBits( new Rectangle( 0, 0, 512, 512 ), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb );
                Gl.glTexImage2D( Gl.GL_TEXTURE_2D, 0, Gl.GL_RGBA, 512, 512, 0, Gl.GL_BGRA_EXT, Gl.GL_UNSIGNED_BYTE, BmpData.Scan0 );
                Bmp_font.UnlockBits( BmpData );
            }

            // The texture is bound on every call because TextOut unbinds it after drawing.
            Gl.glBindTexture( Gl.GL_TEXTURE_2D, Font_texture );
            Gl.glEnable( Gl.GL_TEXTURE_2D ); //временно включим текстуру для вывода
        }
    }
}
