/*
 * Translates WinForms texts from a Language.txt file beside the executable. The file's raw lines
 * are cached in Dictionary and reloaded when the file's write time changes. Lines are grouped into
 * sections headed "[name]" and hold "source=translation" pairs; lines starting with '#' and blank
 * lines are skipped. Translate_form, Translate_menu and Translate_file_dialog look up the section
 * named by the caller and replace matching texts, while go translates a single string using only
 * the lines that come before the first section header. Every entry point changes nothing when the
 * file is missing or empty.
 */
namespace PanoPhoto {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    public static class Translator {
        /// <summary>
        /// Holds the raw file lines, including headers and comments, and is shared by every lookup.
        /// </summary>
        public static List<string> Dictionary = new List<string>();
        /// <summary>
        /// Dic_checked records that a load was attempted. Dic_time is the write time of the loaded
        /// copy and is compared on each call to detect edits.
        /// </summary>
        static bool Dic_checked = false;
        static DateTime Dic_time = DateTime.MinValue;

        /// <summary>
        /// если есть файл с текстом словарика, то прочитаем его
        /// </summary>
        /// <returns>true - если есть словарное соответствие, нет - нету</returns>
        static bool Dic_present() {
            string Fname = Path.GetDirectoryName( Application.ExecutablePath ) + Path.DirectorySeparatorChar + "Language.txt";
            // The file is reloaded only while it still exists and has a new timestamp. If the file
            // is deleted after loading, the old lines stay in use.
            if ( Dic_checked && File.Exists( Fname ) && File.GetLastWriteTime( Fname ) != Dic_time )
                Dic_checked = false;

            if ( !Dic_checked ) {
                Dic_checked = true;
                if ( File.Exists( Fname ) ) {
                    Dic_time = File.GetLastWriteTime( Fname );
                    // Clearing first makes a reload replace the old lines instead of appending to
                    // them.
                    Dictionary.Clear();
                    StreamReader SR = new StreamReader( Fname );
                    while ( !SR.EndOfStream ) {
                        Dictionary.Add( SR.ReadLine() );
                    }
                    SR.Close();
                }
            }
            // Any loaded line counts, even a file that holds only headers or comments.
            return Dictionary.Count > 0;
        }

        /// <summary>
        /// перевод формы на другой язык
        /// </summary>
        public static void Translate_form( Form F, string name ) {
            if ( !Dic_present() ) return;

            List<Control> Clist = new List<Control>();
            // Builds a flat list that includes the form itself, so the form's caption can be
            // translated too.
            Collect_all_form_controls( F, Clist );

            //найдём начало ветви текстов для данной формы
            for ( int i = 0 ; i < Dictionary.Count ; i++ )
                if ( Dictionary[i] == "[" + name + "]" ) {
                    //начнём просмотр ветви со следующей строки
                    for ( int j = i + 1 ; j < Dictionary.Count ; j++ ) {
                        // Appending " " makes index 0 valid for empty lines. The next '[' line
                        // ends the section.
                        if ( ((Dictionary[j] + " ")[0]) == '[' )
                            break;
                        if ( ((Dictionary[j] + " ")[0]) == '#' || Dictionary[j].Trim() == "" )
                            continue;
                        string line = Dictionary[j];
                        // A limit of 2 keeps further '=' signs in the translation, so "A=B=C"
                        // gives "A" and "B=C".
                        string[] Words = line.Split( new char[] { '=' }, 2 ); //вдруг текст перевода содержит знак равенства
                        // Each pair is applied to all controls in file order. A later line whose
                        // key equals an earlier translation will therefore translate that text
                        // again.
                        if ( Words.Length == 2 )
                            foreach ( Control CT in Clist ) {
                                //поищем многострочный вариант
                                if ( CT.Text.IndexOf( '\n' ) >= 0 ) {
                                    // Each piece split on '\n' is trimmed, which also drops the
                                    // '\r'. The first piece equal to the key is replaced and the
                                    // text is rejoined with "\r\n", so "Load\r\nfile" with
                                    // "file=X" becomes "Load\r\nX". Text is rewritten only when a
                                    // piece matches.
                                    string Txt = CT.Text;
                                    string[] PP = Txt.Split( new char[] { '\n' } );
                                    for ( int k = 0 ; k < PP.Length ; k++ ) {
                                        PP[k] = PP[k].Trim();
                                        if ( PP[k] == Words[0] ) {
                                            PP[k] = Words[1];
                                            Txt = PP[0];
                                            for ( int ii = 1 ; ii < PP.Length ; ii++ )
                                                Txt += "\r\n" + PP[ii];
                                            CT.Text = Txt;
                                            break;
                                        }
                                    }
                                }

                                // Items are compared through ToString and replaced with plain
                                // strings.
                                if ( CT is ComboBox ) { //переведём элементы ComboBox
                                    for ( int k = 0 ; k < ((ComboBox)CT).Items.Count ; k++ ) {
                                        string It = ((ComboBox)CT).Items[k].ToString();
                                        if ( It == Words[0] )
                                            ((ComboBox)CT).Items[k] = Words[1];
                                    }
                                }

                                if ( CT is ListView )//переведём заголовки ListView
                                    for ( int k = 0 ; k < ((ListView)CT).Columns.Count ; k++ ) {
                                        string It = ((ListView)CT).Columns[k].Text;
                                        if ( It == Words[0] )
                                            ((ListView)CT).Columns[k].Text = Words[1];
                                    }

                                // An exact match on the whole text applies to every control type,
                                // ComboBox and ListView included.
                                if ( CT.Text == Words[0] )
                                    CT.Text = Words[1];
                            }
                    }
                    // Only the first section with this name is searched.
                    break;
                }
        }

        /// <summary>
        /// перевод ContextMenuStrip-меню
        /// </summary>
        public static void Translate_menu( ContextMenuStrip Menu, string name ) {
            if ( !Dic_present() ) return;

            // Only the top-level Items collection is visited. The dictionary is rescanned for each
            // item, and DONE stops the scan at that item's first match. If no match is found,
            // later sections with the same name are also searched.
            for ( int i = 0 ; i < Menu.Items.Count ; i++ ) {
                bool DONE = false;
                //найдём начало ветви текстов для данного меню
                for ( int j = 0 ; j < Dictionary.Count && !DONE ; j++ )
                    if ( Dictionary[j] == "[" + name + "]" ) {
                        //начнём просмотр ветви со следующей строки
                        for ( int k = j + 1 ; k < Dictionary.Count && !DONE ; k++ ) {
                            if ( ((Dictionary[k] + " ")[0]) == '[' )
                                break;
                            if ( ((Dictionary[k] + " ")[0]) == '#' || Dictionary[k].Trim() == "" )
                                continue;
                            string[] Words = Dictionary[k].Split( new char[] { '=' }, 2 ); //вдруг текст перевода содержит знак равенства
                            if ( Words.Length == 2 )
                                if ( Words[0] == Menu.Items[i].Text ) {
                                    Menu.Items[i].Text = Words[1];
                                    DONE = true;
                                    break;
                                }
                        }
                    }
            }
        }

        /// <summary>
        /// перевод файловых диалогов
        /// </summary>
        public static void Translate_file_dialog( FileDialog fd, string name ) {
            // The key is compared with the entire Filter string, for example "Images|*.jpg", not
            // with its parts.
            if ( !Dic_present() ) return;

            for ( int i = 0 ; i < Dictionary.Count ; i++ )
                if ( Dictionary[i] == "[" + name + "]" ) {
                    for ( int j = i + 1 ; j < Dictionary.Count ; j++ ) {
                        if ( ((Dictionary[j] + " ")[0]) == '[' )
                            break;
                        if ( ((Dictionary[j] + " ")[0]) == '#' || Dictionary[j].Trim() == "" )
                            continue;
                        string[] Words = Dictionary[j].Split( new char[] { '=' }, 2 ); //вдруг текст перевода содержит знак равенства
                        if ( Words.Length == 2 )
                            if ( Words[0] == fd.Filter ) {
                                fd.Filter = Words[1];
                                break;
                            }
                    }
                    // Only the first section with this name is searched.
                    break;
                }
        }

        /// <summary>
        /// второй вариант подстановки перевода (чтобы обрабатывать возврат каретки в конце текста и пробелы в конце текста)
        /// </summary>
        static string go2( string from ) {
            // The scan starts at the top of the file and stops at the first '[' line, so only
            // lines above every section header act as global strings.
            if ( !Dic_present() ) return from;

            for ( int i = 0 ; i < Dictionary.Count ; i++ ) {
                if ( ((Dictionary[i] + " ")[0]) == '[' )
                    break;
                if ( ((Dictionary[i] + " ")[0]) == '#' || Dictionary[i].Trim() == "" )
                    continue;
                string[] p = Dictionary[i].Split( new char[] { '=' }, 2 );
                if ( p.Length == 2 )
                    if ( p[0] == from )
                        return p[1];
            }

            return from; //перевод не найден - возвращает исходный текст
        }

        /// <summary>
        /// Trailing spaces and a trailing "\r\n" are peeled off one at a time through recursion and
        /// then put back. For example, "Save:  " becomes go("Save: ") + " ", then go2("Save:") + "
        /// ".
        /// </summary>
        public static string go( string from ) {
            if ( from.Length > 0 && from[from.Length - 1] == ' ' )
                return go( from.Substring( 0, from.Length - 1 ) ) + " ";
            else if ( from.Length > 1 && from.Substring( from.Length - 2, 2 ) == "\r\n" )
                return go( from.Substring( 0, from.Length - 2 ) ) + "\r\n";
            else
                return go2( from );
        }

        /// <summary>
        /// Walks the control tree depth-first, appending each control to the shared list.
        /// </summary>
        static void Collect_all_form_controls( Control C, List<Control> Clist ) {
            Clist.Add( C );
            foreach ( Control CT in C.Controls ) {
                Clist.Add( CT );
                if ( CT.Controls.Count > 0 )
                    Collect_all_form_controls( CT, Clist );
            }
        }
    }
}
