/*
 * Shows a dialog of keyboard help grouped by category. Picking a category in the combo box builds
 * the memo text by joining single lines taken from the per-key help that Get_help_on_key returns.
 * Get_help_on_key maps a key name to Russian help lines passed through Translator.go, or sends
 * modifier-prefixed names back through a helper. Get_help_no_modifiers and
 * Get_help_on_key_with_modifer each pick one line from that text: the first line with no modifier,
 * or the first line starting with a given modifier. When the user closes the dialog it is hidden,
 * not disposed, so the same instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PanoPhoto {
  public class HelpDialog : Form {
    public HelpDialog() {
      InitializeComponent();
    }

    /// <summary>
    /// Setting the index fires SelectedIndexChanged, which fills the memo the first time the dialog
    /// appears.
    /// </summary>
    private void HelpDialog_Shown(object sender, EventArgs e) {
      if (comboBox1.SelectedIndex < 0) comboBox1.SelectedIndex = 0;
    }

    /// <summary>
    /// Does nothing at the first category, so going back stops there instead of wrapping.
    /// </summary>
    private void button1_Click(object sender, EventArgs e) {
      if (comboBox1.SelectedIndex > 0)
        comboBox1.SelectedIndex = (comboBox1.SelectedIndex - 1) % comboBox1.Items.Count;
    }

    /// <summary>
    /// Wraps around: with seven categories, index 6 goes to 0.
    /// </summary>
    private void button2_Click(object sender, EventArgs e) {
      comboBox1.SelectedIndex = (comboBox1.SelectedIndex + 1) % comboBox1.Items.Count;
    }

    /// <summary>
    /// Case numbers follow the order of the combo items added in InitializeComponent. An index with
    /// no matching case leaves the memo unchanged. A key that has no matching line adds an empty
    /// string, so it is silently skipped.
    /// </summary>
    private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {
      switch (comboBox1.SelectedIndex) {
        case 0:
          // For "S", the first helper returns the "S - сохранение панорамы" line and the second
          // returns the "CTRL+S" line from the same text.
          memo.Text =
            Get_help_no_modifiers("L") +
            Get_help_no_modifiers("S") +
            Get_help_on_key_with_modifer("CTRL+", "S");
          break;
        case 1:
          memo.Text =
            Get_help_no_modifiers("стрелки") +
            Get_help_on_key_with_modifer("SHIFT+", "стрелки") +
            Get_help_no_modifiers("]") +
            Get_help_on_key_with_modifer("SHIFT+", "стрелки") +
            Get_help_no_modifiers("Z") +
            Get_help_no_modifiers("X") +
            Get_help_no_modifiers("Q") +
            Get_help_no_modifiers("A") +
            Get_help_on_key_with_modifer("SHIFT+", "Q") +
            Get_help_on_key_with_modifer("ALT+", "стрелки") +
            Get_help_no_modifiers("0") +
            Get_help_on_key_with_modifer("SHIFT+", "0") +
            Get_help_on_key_with_modifer("SHIFT+", "1") +
            Get_help_no_modifiers("1");
          break;
        case 2:
          memo.Text =
            Get_help_no_modifiers("F") +
            Get_help_no_modifiers("G") +
            Get_help_no_modifiers("D") +
            Get_help_no_modifiers("U") +
            Get_help_no_modifiers("W") +
            Get_help_on_key_with_modifer("SHIFT+", "W") +
            Get_help_no_modifiers("B") +
            Get_help_on_key_with_modifer("SHIFT+", "B") +
            Get_help_no_modifiers("N") +
            Get_help_no_modifiers("M") +
            Get_help_no_modifiers("I") +
            Get_help_no_modifiers("H") +
            Get_help_no_modifiers("V") +
            Get_help_on_key_with_modifer("ALT+", "O") +
            Get_help_no_modifiers("O") +
            Get_help_on_key_with_modifer("SHIFT+", "O") +
            Get_help_on_key_with_modifer("CTRL+", "O") +
            Get_help_no_modifiers("K") +
            Get_help_on_key_with_modifer("SHIFT+", "K") +
            Get_help_no_modifiers("Y") +
            Get_help_on_key_with_modifer("SHIFT+", "Y") +
            Get_help_no_modifiers("T") +
            Get_help_on_key_with_modifer("CTRL+", "ENTER") +
            Get_help_no_modifiers("ENTER") +
            Get_help_no_modifiers("C") +
            Get_help_on_key_with_modifer("SHIFT+", "C") +
            Get_help_on_key_with_modifer("CTRL+", "стрелки") +
            Get_help_on_key_with_modifer("SHIFT+CTRL+", "стрелки") +
            Get_help_on_key_with_modifer("CTRL+ALT+", "0") +
            Get_help_on_key_with_modifer("CTRL+", "D")
            ;
          break;
        case 3:
          memo.Text =
            Get_help_no_modifiers("J") +
            Get_help_on_key_with_modifer("SHIFT+", "J") +
            Get_help_no_modifiers("<") +
            Get_help_no_modifiers(">") +
            Get_help_no_modifiers("PgDn") +
            Get_help_no_modifiers("PgUp") +
            Get_help_on_key_with_modifer("SHIFT+", "HOME") +
            Get_help_on_key_with_modifer("SHIFT+", "END") +
            Get_help_no_modifiers("ПРОБЕЛ") +
            Get_help_on_key_with_modifer("SHIFT+", "<") +
            Get_help_no_modifiers("/") +
            Get_help_no_modifiers("\\") +
            Get_help_no_modifiers("-") +
            Get_help_no_modifiers("+") +
            Get_help_on_key_with_modifer("CTRL+", "B") +
            Get_help_no_modifiers("перетаскивание") +
            Get_help_on_key_with_modifer("SHIFT+", "перетаскивание") +
            Get_help_on_key_with_modifer("ALT+", "перетаскивание") +
            Get_help_no_modifiers("E") +
            Get_help_no_modifiers("R") +
            Get_help_no_modifiers("P") +
            Get_help_on_key_with_modifer("CTRL+", "G") +
            Get_help_no_modifiers("ESCAPE") +
            Get_help_on_key_with_modifer("SHIFT+", "ESCAPE")
            ;
          break;
        case 4:
          memo.Text =
            Get_help_no_modifiers("K") +
            Get_help_on_key_with_modifer("CTRL+стрелки - ", "стрелки") +
            Get_help_on_key_with_modifer("CTRL+", "]") +
            Get_help_on_key_with_modifer("SHIFT+CTRL+", "стрелки") +
            Get_help_on_key_with_modifer("CTRL+ALT+", "0");
          break;
        case 5:
          memo.Text =
            Get_help_no_modifiers("O") +
            Get_help_on_key_with_modifer("CTRL+", "O") +
            Get_help_on_key_with_modifer("CTRL+", "K") +
            Get_help_on_key_with_modifer("SHIFT+", "H") +
            Get_help_on_key_with_modifer("CTRL+", "H");
          break;
        case 6:
          memo.Text =
            Get_help_on_key_with_modifer("CTRL+", "T");
          break;
      }
    }

    /// <summary>
    /// Only a user close is cancelled and turned into Hide; closes for any other reason go ahead
    /// normally.
    /// </summary>
    private void HelpDialog_FormClosing(object sender, FormClosingEventArgs e) {
      if (e.CloseReason != CloseReason.UserClosing) return;
      e.Cancel = true;
      this.Hide();
    }

    /// <summary>
    /// Translates the form's controls once, when the form first loads, under the key "Help dialog".
    /// </summary>
    private void HelpDialog_Load(object sender, EventArgs e) {
      Translator.Translate_form(this, "Help dialog");
    }

    /// <summary>
    /// Single-character keys go through the switch, and digits 1 to 9 share one text. Longer names
    /// are matched by case-insensitive prefix in a fixed order: SHIFT+CTRL+ is tested before
    /// SHIFT+, and CTRL+ALT+ before CTRL+, because the shorter prefix would also match. A modifier
    /// case strips the prefix and asks Get_help_on_key_with_modifer for that modifier's line in the
    /// bare key's text, so "SHIFT+W" returns the "SHIFT+W - сетка 1 градус" line.
    /// </summary>
    static public string Get_help_on_key(string k) {
      if (k.Length == 1) {
        string help = "";
        switch (k[0]) {
          case 'L':
            help = "L - загрузка фотографии или панорамы"
              ; break;
          case 'S':
            help = "S - сохранение панорамы\r\n"
              + "CTRL+S - сохранение позиции и состояния окна (в реестр, для восстановляения при запуске программы)\r\n"
              ; break;
          case '[':
          case ']':
            help = "] и [ - повороты камеры вокруг оси Z (оси Z камеры или камеры в слоте 1 - зависит от опции в диалоге 'P')\r\n"
              + "SHIFT+стрелки, SHIFT+[, SHIFT+] - аккуратные повороты камеры (шаг меньше в 10 раз)\r\n"
              + "CTRL+стрелки, CTRL+[, CTRL+] - движение и вращение градусной сетки\r\n"
              + "SHIFT+CTRL+стрелки, SHIFT+CTRL+[, SHIFT+CTRL+] - аккуратное вращение сетки\r\n"
              ; break;
          case 'Z':
            help = "Z - увеличить вдвое шаг перемещений (и снизить точность перемещений)\r\n"
              ; break;
          case 'X':
            help = "X - уменьшить вдвое шаг поворотов (и повысить точность перемещений)\r\n"
              ; break;
          case 'A':
          case 'Q':
            help = "Q/A - полет камеры вперед/назад (с выходом из точки наблюдения)\r\n"
              + "SHIFT+Q - полет камеры вверх, SHIFT+A - полет камеры вниз\r\n"
              ; break;
          case '0':
            help = "0 - ориентировать камеру строго на север\r\nSHIFT+0 - возврат камеры в исходную позицию\r\nCTRL+ALT+0 - отмена всех вращений каркасной сетки и градусной сетки\r\n"
              ; break;
          case '1':
          case '2':
          case '3':
          case '4':
          case '5':
          case '6':
          case '7':
          case '8':
          case '9':
            help = "SHIFT+1...SHIFT+9 - запомнить положение камеры в слоте от 1 до 9\r\n"
              + "1...9 - восстановить положение камеры из слота от 1 до 9\r\n"
              ; break;
          case 'F':
            help = "F - уменьшить FOV камеры (изображение увеличивается)\r\n"
              ; break;
          case 'G':
            help = "G - увеличить FOV камеры\r\n"
              + "CTRL+G - переключение между перемещением одной фотографии и всей группы\r\n"
              ; break;
          case 'D':
            help = "D - FOV камеры последовательно 40, 60, 20\r\n"
              + "CTRL+D - 3D-редактор\r\n"
              ; break;
          case 'U':
            help = "U - включить / выключить сплющивание квадарта в прямоугольник окна\r\n"
              ; break;
          case 'W':
            help = "W - отобразить/скрыть градусную сетку\r\n"
              + "SHIFT+W - сетка 1 градус вкл./выкл.\r\n"
              ; break;
          case 'B':
            help = "B - отобразить/скрыть границы фотографий\r\n"
              + "SHIFT+B - включить / выключить полупрозрачность фотографий\r\n"
              + "CTRL+B/~ - изменить сторону, по которой идёт обрезка\r\n"
              ; break;
          case '~':
            help = "CTRL+B/~ - изменить сторону, по которой идёт обрезка\r\n"
              ; break;
          case 'N':
            help = "N - уменьшить mip (mip 0 соответствует максимально точному отображению фотографий без уменьшения)\r\n"
              ; break;
          case 'M':
            help = "M - увеличить mip (ухудшить качество изображения)\r\n"
              ; break;
          case 'I':
            help = "I - включить/выключить инверсию текущей фотографии\r\n"
              ; break;
          case 'H':
            help = "H - скрыть/показать текущую фотографию\r\n"
              + "SHIFT+H - смена вида отображения точек LOLA\r\n"
              + "CTRL+H - вкл/выкл раскраски точек LOLA (цвет карты, высота)";
              ; break;
          case 'V':
            help = "V - скрыть все фотографии текущей группы, кроме текущей, первой и последней\r\n"
              ; break;
          case 'K':
            help = "K - скрыть/показать каркасную 3D-модель, построенную по карте высот (при первом обращении открывается диалог выбора карты)\r\n"
              + "SHIFT+K - обновить каркасную модель\r\n"
              + "CTRL+K - вызов конвертера градусов в доли градуса и обратно\r\n"
              ; break;
          case 'O':
            help = "O (буква O) - show/hide LOLA points\r\n"
              + "SHIFT+O - обновить карту LOLA\r\n"
              + "CTRL+O - включить фильтр выделения измерений\r\n"
              + "ALT+O - вкл/выкл ортогональную проекцию (сверху) для секции\r\n"
              ; break;
          case 'Y':
            help = "Y - выключить/включить обрезку фотографий снизу\r\n"
              + "SHIFT+Y - включить / выключить отображение градусной сетки планеты\r\n"
              ; break;
          case 'T':
            help = "T - включить карту перемещений\r\n"
              + "CTRL+T - загрузка и отображение траекторий Солнца и Земли на небосводе Луны "
              ; break;
          case 'C':
            help = "C - снимок экрана без заголовка\r\n"
              + "SHIFT+C - снимок экрана с заголовком и обязательным выбором пути сохранения\r\n"
              ; break;
          case 'J':
            help = "J - поворот камеры в направлении на центр текущей фотографии\r\n"
              + "SHIFT+J - поворот камеры в направлении на центр текущей фотографии + 90 градусов\r\n"
              ; break;
          case '<':
            help = "< - переход к предыдущей фотографии\r\n"
              + "SHIFT+<, SHIFT+> - изменение порядка текущей фотографии\r\n"
              ; break;
          case '>':
            help = "> - переход к следующей фотографии\r\n"
              + "SHIFT+<, SHIFT+> - изменение порядка текущей фотографии\r\n"
              ; break;
          case '/':
            help = "/ - вкл/выключить вертикальную линию в текущей фотографии\r\n"
              ; break;
          case '\\':
            help = "\\ - вкл/выключить линии/окружности в текущей фотографии\r\n"
              ; break;
          case '-':
            help = "- - увеличить обрезку границы для текущей фотографии\r\n"
              ; break;
          case '+':
            help = "+ - уменьшить обрезку границы\r\n"
              ; break;
          case 'E':
            help = "E - увеличение FOV фотографии (шаг регулируется Z/X)\r\nSHIFT+E, SHIFT+R - аккуратное изменение FOV фотографии\r\n"
              ; break;
          case 'R':
            help = "R - уменьшение FOV фотографии\r\nSHIFT+E, SHIFT+R - аккуратное изменение FOV фотографии\r\n"
              ; break;
          case 'P':
            help = "P - открытие списка фотографий с дополнительными опциями\r\n"
              ; break;
        }
        // Each line is trimmed of its trailing CR and translated on its own, so Translator
        // receives whole single help lines. The final Trim removes the blank piece left after the
        // last newline, and exactly one CRLF is then added.
        string[] s = help.Split('\n');
        help = "";
        for (int i = 0; i < s.Length; i++) {
          help += Translator.go(s[i].TrimEnd()) + "\r\n";
        }
        return help.Trim() + "\r\n";
      } else if (starting(k, "SHIFT+CTRL+")) {
        return Get_help_on_key_with_modifer("SHIFT+CTRL+", remove_starting(k, "SHIFT+CTRL+"));
      } else if (starting(k, "SHIFT+")) {
        return Get_help_on_key_with_modifer("SHIFT+", remove_starting(k, "SHIFT+"));
      } else if (starting(k, "CTRL+ALT+")) {
        return Get_help_on_key_with_modifer("CTRL+ALT+", remove_starting(k, "CTRL+ALT+"));
      } else if (starting(k, "CTRL+")) {
        return Get_help_on_key_with_modifer("CTRL+", remove_starting(k, "CTRL+"));
      } else if (starting(k, "ALT+")) {
        return Get_help_on_key_with_modifer("ALT+", remove_starting(k, "ALT+"));
      } else if (starting(k, "стрелки")) {
        // Arrow keys have no single character, so their full multi-line text is assembled here,
        // one translated line at a time.
        string help =
          Translator.go("стрелки влево/право/вверх/вниз - повороты камеры вокруг осей Y и X\r\n")
          + Translator.go("SHIFT+стрелки, SHIFT+[, SHIFT+] - аккуратные повороты камеры (шаг меньше в 10 раз)\r\n")
          + Translator.go("CTRL+стрелки, CTRL+[, CTRL+] - движение и вращение градусной сетки\r\n")
          + Translator.go("SHIFT+CTRL+стрелки, SHIFT+CTRL+[, SHIFT+CTRL+] - аккуратное вращение сетки\r\n")
          + Translator.go("ALT+стрелки - полет камеры по сторонам света (вверх - на север, вправо - на восток, вниз - на юг, влево - на запад)\r\n")
          + Translator.go("CTRL+стрелки - перемещение каркасной 3D-модели относительно градусной сетки\r\n")
          + Translator.go("CTRL+SHIFT+стрелки, CTRL+SHIFT+[, CTRL+SHIFT+] - аккуратное перемещение и вращение сетки\r\n")
          ;
        return help;
      } else if (starting(k, "ENTER")) {
        return Translator.go("CTRL+ENTER - изменить разбиение экрана\r\n")
          + Translator.go("ENTER - переход в следующую секцию экрана\r\n");
      } else if (starting(k, "PgDn")) {
        return Translator.go("PgDn - скрыть все, кроме текущей, её показать, и перейти к следующей (оставляя скрытой)\r\n");
      } else if (starting(k, "PgUp")) {
        return Translator.go("PgUp - скрыть все, кроме текущей, её показать, и перейти к предыдущей (скрытой)\r\n");
      } else if (starting(k, "HOME")) {
        return Translator.go("SHIFT+HOME - переход к первой фотографии в группе\r\n");
      } else if (starting(k, "END")) {
        return Translator.go("SHIFT+END - переход к последней фотографии в группе\r\n");
      } else if (starting(k, "ПРОБЕЛ") || starting(k, "SPACE")) {
        return Translator.go("ПРОБЕЛ - вкл/выкл пропуск невидимых фотографий\r\n");
      } else if (starting(k, "перетаскивание")) {
        string help =
          Translator.go("перетаскивание Левой Клавишей Мыши (ЛКМ) - перемещение фотографии (скорость регулируется Z/X)\r\n")
          + Translator.go("SHIFT+перетаскивание ЛКМ - более аккуратное перемещение\r\n")
          + Translator.go("ALT+ЛКМ - центровка фотографии (перетаскивать до совмещения оптической оси с направлением курсора)\r\n")
          + Translator.go("перетаскивание Правой Клавишей Мыши (ПКМ) вверх/вниз - повороты фотографии\r\n")
          + Translator.go("SHIFT+перетаскивание с ПКМ - аккуратный поворот фотографии\r\n")
          ;
        return help;
      } else if (starting(k, "ESCAPE")) {
        return Translator.go("ESCAPE - откат одного перемещения\r\n") + Translator.go("SHIFT+ESCAPE - отмена одного отката\r\n");
      } else if (starting(k, "F1")) {
        return Translator.go("F1 - справка по клавишам\r\n");
      } else if (starting(k, "Delete")) {
        return Translator.go("Delete - удаление одной фотографии\r\n");
      } else
      return k + " -- " + Translator.go("нет справки по этим клавишам :(((");
    }

    /// <summary>
    /// Returns the first line that does not start with ALT+, CTRL+ or SHIFT+ (in any letter case),
    /// trimmed and ending in CRLF. For "0" it returns the "0 - ориентировать камеру" line. If every
    /// line starts with a modifier, as in the "~" text, it returns "".
    /// </summary>
    static private string Get_help_no_modifiers(string k) {
      string[] s = Get_help_on_key(k).Split('\n');
      for (int i = 0; i < s.Length; i++) {
        if (starting(s[i], "ALT+") || starting(s[i], "CTRL+") || starting(s[i], "SHIFT+")) {
        } else
          return s[i].Trim() + "\r\n";
      }
      return "";
    }

    /// <summary>
    /// Returns the first line that starts with the modifier, or "" if none does. A shorter modifier
    /// also prefixes longer ones, so line order decides which line wins. For ("SHIFT+", "стрелки"),
    /// the "SHIFT+стрелки" line comes before the "SHIFT+CTRL+стрелки" line and is the one returned.
    /// For ("CTRL+", "стрелки"), only the first of the two CTRL+ lines is ever returned.
    /// </summary>
    static private string Get_help_on_key_with_modifer(string modifier, string k) {
      string[] s = Get_help_on_key(k).Split('\n');
      for (int i = 0; i < s.Length; i++) {
        if (starting(s[i], modifier))
          return s[i].Trim() + "\r\n";
      }
      return "";
    }

    /// <summary>
    /// Case-insensitive prefix test; the length check returns false for short strings before
    /// Substring could throw.
    /// </summary>
    static private bool starting(string s, string start_from) {
      return s.Length >= start_from.Length && s.Substring(0, start_from.Length).ToLower() == start_from.ToLower();
    }
    /// <summary>
    /// Strips the prefix only when it is present, in any letter case; otherwise returns s
    /// unchanged.
    /// </summary>
    static private string remove_starting(string s, string starting_prefix) {
      if (starting(s, starting_prefix)) s = s.Substring(starting_prefix.Length);
      return s;
    }

    /// <summary>
    /// Designer container, disposed together with the form in Dispose when it is set.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls and wires the Shown, Load, FormClosing, click and selection events used
    /// above. The memo is read-only, multiline and anchored to all four edges, so it grows with the
    /// window.
    /// </summary>
    private void InitializeComponent() {
      this.label1 = new System.Windows.Forms.Label();
      this.comboBox1 = new System.Windows.Forms.ComboBox();
      this.memo = new System.Windows.Forms.TextBox();
      this.button1 = new System.Windows.Forms.Button();
      this.button2 = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(22, 15);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(81, 17);
      this.label1.TabIndex = 0;
      this.label1.Text = "Категория:";
      // 
      // comboBox1
      // 
      this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox1.FormattingEnabled = true;
      this.comboBox1.Items.AddRange(new object[] {
            "Сохранение/Загрузка",
            "Движение камеры",
            "Отображение",
            "Работа с фотографиями",
            "Работа с картой высот",
            "Работа с данными LOLA LRO",
            "Работа с траекториями небесных тел"});
      this.comboBox1.Location = new System.Drawing.Point(126, 11);
      this.comboBox1.Name = "comboBox1";
      this.comboBox1.Size = new System.Drawing.Size(523, 24);
      this.comboBox1.TabIndex = 1;
      this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
      // 
      // memo
      // 
      this.memo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.memo.BackColor = System.Drawing.SystemColors.Info;
      this.memo.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
      this.memo.Location = new System.Drawing.Point(22, 45);
      this.memo.Multiline = true;
      this.memo.Name = "memo";
      this.memo.ReadOnly = true;
      this.memo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.memo.Size = new System.Drawing.Size(970, 557);
      this.memo.TabIndex = 2;
      // 
      // button1
      // 
      this.button1.Location = new System.Drawing.Point(659, 9);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(162, 27);
      this.button1.TabIndex = 3;
      this.button1.Text = "Назад";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // button2
      // 
      this.button2.Location = new System.Drawing.Point(831, 9);
      this.button2.Name = "button2";
      this.button2.Size = new System.Drawing.Size(162, 27);
      this.button2.TabIndex = 3;
      this.button2.Text = "Вперед";
      this.button2.UseVisualStyleBackColor = true;
      this.button2.Click += new System.EventHandler(this.button2_Click);
      // 
      // HelpDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1006, 617);
      this.Controls.Add(this.button2);
      this.Controls.Add(this.button1);
      this.Controls.Add(this.memo);
      this.Controls.Add(this.comboBox1);
      this.Controls.Add(this.label1);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
      this.Name = "HelpDialog";
      this.Text = "Справка по PanoPhoto";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HelpDialog_FormClosing);
      this.Load += new System.EventHandler(this.HelpDialog_Load);
      this.Shown += new System.EventHandler(this.HelpDialog_Shown);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Label label1;
    /// <summary>
    /// Its selected index picks the help category that SelectedIndexChanged renders.
    /// </summary>
    private System.Windows.Forms.ComboBox comboBox1;
    /// <summary>
    /// Holds the help text joined together for the current category.
    /// </summary>
    private System.Windows.Forms.TextBox memo;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Button button2;

  }
}
