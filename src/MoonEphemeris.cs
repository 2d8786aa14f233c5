using System;
using System.Windows.Forms;

namespace PanoPhoto
{
    /// <summary>
    /// Класс MoonEphemeris, транслирован с VBA функций модуля basMoonEphemeris_1_0.bas:
    /// расчёт эфемерид Луны (либрации, расстояния, подсолнечная точка)
    /// </summary>
    public static class MoonEphemeris
    {
        /// <summary>
        /// These five fields hold the inputs of the latest Ephemeris_on_UTC call, and every B/C
        /// helper reads them. The helpers recompute their whole chain on each call, so the fields
        /// must not change while one call is running.
        /// </summary>
        private static int YEA;
        private static int MON;
        private static int DA;

        private static int HOU;
        private static int MI;

        /// <summary>
        /// Рассчет эфемерид Луны
        /// </summary>
        /// <param name="Year">Год</param>
        /// <param name="Month">Месяц</param>
        /// <param name="Day">День</param>
        /// <param name="Hour">Час</param>
        /// <param name="Minute">Минута</param>
        /// <param name="Libration_in_lat">Либрация по широте</param>
        /// <param name="Libration_in_lon">Либрация по долготе</param>
        /// <param name="Earth_Moon_dist">Расстояние от Земли до Луны</param>
        /// <param name="Sub_solar_pt_lon">Подсолнечная точка долгота</param>
        /// <param name="Sub_solar_pt_lat">Подсолнечная точка широта</param>
        /// <param name="Sun_dist_km">Расстояние до Солнца</param>
        public static void Ephemeris_on_UTC(int Year, int Month, int Day, int Hour, int Minute
            , out double Libration_in_lat, out double Libration_in_lon
            , out double Earth_Moon_dist, out double Sub_solar_pt_lon, out double Sub_solar_pt_lat
            , out double Sun_dist_km)
        {

            // 180121: ИЗ VBA -> В VB2013 функция Ephemeris_on_UTC
            YEA = Year; MON = Month; DA = Day; HOU = Hour; MI = Minute;
            // Every output is zeroed before the try block, so each out parameter is assigned even
            // when an exception stops the calculation part-way.
            Libration_in_lat = 0;
            Libration_in_lon = 0;
            Sub_solar_pt_lat = 0;
            Sub_solar_pt_lon = 0;
            Earth_Moon_dist = 0;
            Sun_dist_km = 0;
            try
            {
                {
                    // Each output is computed in this order. If a step throws, the outputs set
                    // before it keep their values and the later ones stay 0.
                    Libration_in_lat = B97();
                    Libration_in_lon = B95();
                    Sub_solar_pt_lon = B105();
                    Sub_solar_pt_lat = B107();
                    // B78 is in units of 385000 km, so if its cosine terms summed to zero it would
                    // be 1, giving 385000 km.
                    Earth_Moon_dist = B78() * 385000; // 385 000 км это переход из относительных единиц в километры
                    // B63 is in the same 385000 km units as B78, so this multiplication gives
                    // kilometres.
                    Sun_dist_km = B63() * 385000;// 190121 Из отн единиц в км
                }
            }
            catch (Exception ex)
            {
                // On failure the user sees a modal message box and the method then returns
                // normally. The range adjustments below still run on whatever values were set.
                MessageBox.Show("Исключение при расчёте эфемерид Луны: " + ex.Message);
            }

            // Brings the longitude libration into the -180..180 range, matching the folding done
            // in B95.
            if (Libration_in_lon > 180.0)
                Libration_in_lon = Libration_in_lon - 360;

            // B105 can return a negative value because ОСТАТ keeps the sign. Adding 360 leaves
            // Sub_solar_pt_lon in [0, 360).
            if (Sub_solar_pt_lon < 0.0)
                Sub_solar_pt_lon = Sub_solar_pt_lon + 360;
        }

        /// <summary>
        /// Радианы в градусы
        /// </summary>
        /// <param name="r">Радианы</param>
        /// <returns></returns>
        private static double ГРАДУСЫ(double r)
        {
            // 180121: ИЗ VBA -> В VB2013 Function ГРАДУСЫ
            double функцияVBAret = r * 180 / Math.PI;
            return функцияVBAret;
        }
        /// <summary>
        /// Градусы в радианы
        /// </summary>
        /// <param name="g">Градусы</param>
        /// <returns></returns>
        private static double РАДИАНЫ(double g)
        {
            double функцияVBAret = g * Math.PI / 180; // Функция для перевода градуса в радиан
            return функцияVBAret;
        }
        /// <summary>
        /// Остаток от деления целой части с сохранением дробной части и знака
        /// </summary>
        /// <param name="Number">Число</param>
        /// <param name="Divider">Делитель</param>
        /// <returns></returns>
        private static double ОСТАТ(double Number, int Divider)
        {
            // The remainder is taken on the absolute value and the sign is restored afterwards, so
            // the result always has the sign of Number and lies strictly between -Divider and
            // Divider. For example, ОСТАТ(-370.5, 360) = -10.5 and ОСТАТ(725.25, 360) = 5.25.
            bool Negative = Number < 0;

            if (Negative)
                Number = -Number;
            // The magnitude of Number must fit in an int, because the integer part is taken
            // through an int cast.
            int IntegerPart = (int)Math.Truncate(Number);
            double DecimalPart = Number - IntegerPart;

            Number = (double)(IntegerPart % Divider) + DecimalPart;
            if (Negative)
                Number = -Number;
            return Number;
        }

        /// <summary>
        /// Округление вниз до целого
        /// </summary>
        /// <param name="X">X</param>
        /// <returns></returns>
        private static double ЦЕЛОЕ(double X)
        {
            double функцияVBAret = 0;

            // Casting to int rounds toward zero, so negative non-integers are one too high and get
            // decremented here. For example, -2.5 casts to -2, and the correction gives -3. The
            // value 2.5 gives 2 unchanged.
            int cast = (int)X;
            if (cast > X)
                cast -= 1;
            функцияVBAret = cast;
            return функцияVBAret;
        }
        /// <summary>
        /// Синус
        /// </summary>
        /// <param name="X">Угол в радианах</param>
        /// <returns></returns>
        private static double SIN(double X)
        {

            double функцияVBAret = Math.Sin(X);
            return функцияVBAret;
        }

        /// <summary>
        /// Косинус
        /// </summary>
        /// <param name="X">Угол в радианах</param>
        /// <returns></returns>
        private static double COS(double X)
        {
            double функцияVBAret = Math.Cos(X);
            return функцияVBAret;
        }


        private static double B97()
        {

            // 180121: ИЗ VBA -> В VB2013 Function B97
            double функцияVBAret = ГРАДУСЫ(C97());
            return функцияVBAret;
        }
        /// <summary>
        /// Арксинус
        /// </summary>
        /// <returns></returns>
        private static double C97()
        {

            // 180121: ИЗ VBA -> В VB2013 Function C97
            double функцияVBAret = Math.Asin(B96());
            return функцияVBAret;
        }

        private static double B96()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B96
            double функцияVBAret = -SIN(C91()) * COS(C80()) * SIN(C90()) - SIN(C80()) * COS(C90());
            return функцияVBAret;
        }
        private static double C91()
        {

            // 180121: ИЗ VBA -> В VB2013 Function C91
            double функцияVBAret = РАДИАНЫ(B91());
            return функцияVBAret;
        }
        private static double B91()
        {

            // 180121: ИЗ VBA -> В VB2013 Function B91
            double функцияVBAret = ОСТАТ(B82() - B74(), 360);
            return функцияVBAret;
        }
        private static double B73()
        {

            // 180121: ИЗ VBA -> В VB2013 Function B73
            double функцияVBAret = ОСТАТ(218.316 + 481268 * B55(), 360);
            // ОСТАТ keeps a negative sign for dates before the epoch, and this moves the result
            // into [0, 360).
            if (функцияVBAret < 0)
                функцияVBAret += 360;

            return функцияVBAret;
        }
        private static double B55()
        {

            // 180121: ИЗ VBA -> В VB2013 Function B55
            double функцияVBAret = B53() / 36525;
            return функцияVBAret;
        }
        private static double C55()
        {
            // 180121: ИЗ VBA -> В VB2013 Function C55
            double функцияVBAret = B55() * B55();
            return функцияVBAret;
        }
        private static double D55()
        {
            // 180121: ИЗ VBA -> В VB2013 Function D55
            double функцияVBAret = B55() * C55();
            return функцияVBAret;
        }
        private static double B53()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B53
            double функцияVBAret = 367 * YEA - ЦЕЛОЕ(7 * (YEA + ЦЕЛОЕ(((double)MON + 9) / 12)) / 4)
                + ЦЕЛОЕ(275 * MON / (double)9) + DA + ((HOU) + (double)MI / 60) / 24 - 730531.5;
            return функцияVBAret;
        }
        private static double B81()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B81
            double функцияVBAret = 6.289 * SIN(C75()) + 1.274 * SIN(C77() - C75()) + 0.6583 * SIN(C77())
                       + 0.2136 * SIN(2 * C75()) - 0.1851 * SIN(C59()) - 0.1143 * SIN(2 * C72())
                       + 0.0588 * SIN(C77() - 2 * C75()) + 0.0572 * SIN(C77() - C59() - C75()) + 0.0533 * SIN(C77() + C75());
            return функцияVBAret;
        }
        private static double C75()
        {
            // 180121: ИЗ VBA -> В VB2013 Function C75
            double функцияVBAret = РАДИАНЫ(B75());
            return функцияVBAret;
        }
        private static double B75()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B75
            double функцияVBAret = ОСТАТ(134.963 + 477199 * B55() + 0.008997 * C55() + D55() / 69700, 360);
            return функцияVBAret;
        }
        private static double C77()
        {
            // 180121: ИЗ VBA -> В VB2013 Function C77
            double функцияVBAret = РАДИАНЫ(B77());
            return функцияVBAret;
        }
        private static double B77()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B77
            double функцияVBAret = 2 * B76();
            return функцияVBAret;
        }
        private static double B76()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B76
            double функцияVBAret = ОСТАТ(297.85 + 445267 * B55() - 0.00163 * C55() + D55() / 545900, 360);
            return функцияVBAret;
        }
        private static double C59()
        {
            // 180121: ИЗ VBA -> В VB2013 Function C59
            double функцияVBAret = РАДИАНЫ(B59());
            return функцияVBAret;
        }
        private static double B59()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B59
            double функцияVBAret = ОСТАТ(357.529 + 35999 * B55() - 0.0001536 * C55() + D55() / 24490000.0, 360);
            return функцияVBAret;
        }
        private static double C72()
        {
            // 180121: ИЗ VBA -> В VB2013 Function C72
            double функцияVBAret = РАДИАНЫ(B72());
            return функцияVBAret;
        }
        private static double B72()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B72
            double функцияVBAret = ОСТАТ(93.2721 + 483202 * B55() - 0.003403 * C55() - D55() / 3526000, 360);
            // The fold to [0, 360) matters because B95 and B105 subtract this value and rely on
            // its range.
            if (функцияVBAret < 0)
                функцияVBAret += 360;


            return функцияVBAret;
        }

        private static double B74()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B74
            double функцияVBAret = ОСТАТ(125.045 - 1934.14 * B55() + 0.002071 * C55() + D55() / 450000, 360);
            return функцияVBAret;
        }
        private static double C80()
        {
            // 180121: ИЗ VBA -> В VB2013 Function C80
            double функцияVBAret = РАДИАНЫ(B80());
            return функцияVBAret;
        }
        private static double B80()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B80 
            double функцияVBAret = 5.128 * SIN(C72()) + 0.2806 * SIN(C75() + C72())
                       + 0.2777 * SIN(C75() - C72()) + 0.1732 * SIN(C77() - C72());
            return функцияVBAret;
        }
        private static double C90()
        {
            // 180121: ИЗ VBA -> В VB2013 Function C90
            double функцияVBAret = РАДИАНЫ(B90());
            return функцияVBAret;
        }

        private static double B90()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B90 
            double функцияVBAret = 1.54242;

            return функцияVBAret;
        }

        private static double B95()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B95
            double функцияVBAret = B94() - B72();
            if (функцияVBAret < -180)
                функцияVBAret += 360;

            return функцияVBAret;

        }


        private static double B94()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B94
            double функцияVBAret = ОСТАТ(ГРАДУСЫ(C94()), 360);
            return функцияVBAret;
        }
        private static double C94()
        {
            // 180121: ИЗ VBA -> В VB2013 Function C94
            double функцияVBAret = Math.Atan2(B92(), B93());
            return функцияVBAret;
        }
        private static double B93()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B93
            double функцияVBAret = COS(C91()) * COS(C80());
            return функцияVBAret;
        }
        private static double B92()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B92
            double функцияVBAret = SIN(C91()) * COS(C80()) * COS(C90()) - SIN(C80()) * SIN(C90());
            return функцияVBAret;
        }
        private static double B105()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B105
            double s = B104();
            double m = B72();
            double d = s - m;
            // s lies in (-180, 180] and m in [0, 360), so d lies in (-360, 180] after this.
            // Ephemeris_on_UTC adds 360 to the negative values.
            d = ОСТАТ(d, 360);

            return d;

        }
        private static double B104()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B104
            double функцияVBAret = ОСТАТ(ГРАДУСЫ(C104()), 360);
            return функцияVBAret;
        }
        private static double C104()
        {
            // 180121: ИЗ VBA -> В VB2013 Function C104
            double функцияVBAret = Math.Atan2(B102(), B103());
            return функцияVBAret;

        }
        private static double B107()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B107
            double функцияVBAret = ГРАДУСЫ(C107());
            return функцияVBAret;

        }
        private static double C107()
        {
            // 180121: ИЗ VBA -> В VB2013 Function C107
            double функцияVBAret = Math.Asin(B106());
            return функцияVBAret;

        }
        private static double B106()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B106
            double функцияVBAret = -SIN(C101()) * COS(C84()) * SIN(C90()) - SIN(C84()) * COS(C90());
            return функцияVBAret;
        }
        private static double C101()
        {
            // 180121: ИЗ VBA -> В VB2013 Function C101
            double функцияVBAret = РАДИАНЫ(B101());
            return функцияVBAret;
        }
        private static double B101()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B101
            double функцияVBAret = ОСТАТ(B83() - B74(), 360);
            return функцияVBAret;
        }
        private static double B83()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B83
            double функцияVBAret = ОСТАТ(B66() + 180 + ГРАДУСЫ(B79() * COS(C80()) * SIN(C66() - C82())), 360);
            return функцияVBAret;
        }
        private static double B66()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B66
            double функцияVBAret = B64() - 0.00569 - 0.00478 * SIN(C65());
            return функцияVBAret;
        }
        private static double C66()
        {
            // 180121: ИЗ VBA -> В VB2013 Function C66
            double функцияVBAret = РАДИАНЫ(B66());
            return функцияVBAret;
        }
        private static double B64()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B64
            double функцияVBAret = B58() + B60();
            return функцияVBAret;
        }
        private static double B58()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B58
            double функцияVBAret = ОСТАТ(280.466 + 36000.8 * B55(), 360);

            return функцияVBAret;
        }
        private static double B60()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B60
            double функцияVBAret = (1.915 - 0.004817 * B55() - 0.000014 * C55()) * SIN(C59()) +
                       (0.0199900 - 0.000101 * B55()) * SIN(2 * C59()) + 0.000290 * SIN(3 * C59());
            return функцияVBAret;
        }
        private static double C65()
        {
            // 180121: ИЗ VBA -> В VB2013 Function C65
            double функцияVBAret = РАДИАНЫ(B65());
            return функцияVBAret;
        }
        private static double B65()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B65
            double функцияVBAret = ОСТАТ(125.04 - 1934.1 * B55(), 360);
            return функцияVBAret;
        }
        private static double B79()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B79
            double функцияVBAret = B78() / B63();
            return функцияVBAret;
        }
        private static double B78()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B78
            double функцияVBAret = 1 + (-20954 * COS(C75()) - 3699 * COS(C77() - C75())
                       - 2956 * COS(C77())) / 385000;
            return функцияVBAret;
        }
        private static double B63()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B63
            double функцияVBAret = 0.99972 / (1 + B62() * COS(C61())) * 149598000 / 385000;
            return функцияVBAret;
        }
        private static double B62()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B62
            double функцияVBAret = 0.016710 - 0.000042040 * B55() - 0.00000012360 * C55();
            return функцияVBAret;
        }

        private static double C61()
        {
            // 180121: ИЗ VBA -> В VB2013 Function C61
            double функцияVBAret = РАДИАНЫ(B61());
            return функцияVBAret;
        }
        private static double B61()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B61
            double функцияVBAret = B59() + B60(); // 190121: ИСТОЧНИК уравнения времени -> истинная аномалия T + C

            return функцияVBAret;
        }
        private static double C82()
        {
            // 180121: ИЗ VBA -> В VB2013 Function C82
            double функцияVBAret = РАДИАНЫ(B82());
            return функцияVBAret;
        }
        private static double B82()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B82
            double функцияVBAret = B73() + B81();
            return функцияVBAret;
        }
        private static double C84()
        {
            // 180121: ИЗ VBA -> В VB2013 Function C84
            double функцияVBAret = РАДИАНЫ(B84());
            return функцияVBAret;
        }
        private static double B84()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B84
            double функцияVBAret = B79() * B80();
            return функцияVBAret;
        }
        private static double B103()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B103
            double функцияVBAret = COS(C101()) * COS(C84());
            return функцияVBAret;
        }
        private static double B102()
        {
            // 180121: ИЗ VBA -> В VB2013 Function B102
            double функцияVBAret = SIN(C101()) * COS(C84()) * COS(C90()) - SIN(C84()) * SIN(C90());
            return функцияVBAret;
        }
    }
}
