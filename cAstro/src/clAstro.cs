/*
 * Exposes astronomical calculations from the native ephemeris library swedll32.dll as a
 * COM-visible class: planet longitude, declination and speed, ascendant, descendant and midheaven,
 * and rise or set times. Each public method turns a calendar date and hour into a Julian day with
 * swe_julday, calls one library routine with flag bits built from the private constants, and
 * returns one element of the array that routine fills. Some calls change global state inside the
 * library (ephemeris path, sidereal mode, observer location), and that state stays in effect for
 * later calls into the same loaded library. The ast and Helio methods close the library after each
 * call, so they set the ephemeris path again on every call.
 */
using System;
using System.Runtime.InteropServices;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace cAstro
{
    /// <summary>
    /// COM clients create the class under this ProgId through the public parameterless constructor
    /// further down.
    /// </summary>
    [ProgId("clAstro_NET.clAstro")]
    public class clAstro
    {
        /// <summary>
        /// Each import binds a decorated stdcall entry name: an underscore, the function name, then
        /// @ and the number of argument bytes. ExactSpelling is on so the marshaller uses those
        /// names exactly. This decorated form is the 32-bit one, so the host process must run as
        /// 32-bit to load the DLL. A ref double that stands for an array is passed as its first
        /// element, and the native code writes the following doubles into the caller's array.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_azalt@40", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_azalt(double tjd_ut, int calc_flag, ref double geopos, double atpress, double attemp, ref double xin, ref double xaz);
        /// <summary>
        /// The azalt pair converts between ecliptic or equatorial coordinates and horizon
        /// coordinates. calc_flag takes the SE_ECL2HOR/SE_EQU2HOR or SE_HOR2ECL/SE_HOR2EQU codes
        /// defined below, and geopos holds the observer's longitude, latitude and altitude.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_azalt_rev@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_azalt_rev(double tjd_ut, int calc_flag, ref double geopos, ref double xin, ref double xout);
        /// <summary>
        /// swe_calc expects a Julian day in ephemeris time, while swe_calc_ut expects Universal
        /// Time. Both fill X with six doubles: longitude, latitude, distance and their daily
        /// speeds, or the equatorial or Cartesian equivalents if iflag asks for them. serr is
        /// marshalled as VBByRefStr, so it is copied in and back out and must already hold enough
        /// characters for an error message.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_calc@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_calc(double tjd, int ipl, int iflag, ref double X, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        /// <summary>
        /// The _d forms take their doubles by reference and return an int status. The methods of
        /// this class call only the plain forms.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_calc_d@20", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_calc_d(ref double tjd, int ipl, int iflag, ref double X, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_calc_ut@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_calc_ut(double tjd_ut, int ipl, int iflag, ref double X, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_calc_ut_d@20", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_calc_ut_d(ref double tjd_ut, int ipl, int iflag, ref double X, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        /// <summary>
        /// swe_close releases the files and memory the library opened. ast and Helio call it after
        /// each computation.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_close@0", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_close();
        [DllImport("swedll32.dll", EntryPoint = "_swe_close_d@4", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_close_d(int ivoid);
        /// <summary>
        /// swe_cotrans rotates a coordinate triple xpo into xpn by the angle eps. The _sp form also
        /// carries the three speed values that follow the triple.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_cotrans@16", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void swe_cotrans(ref double xpo, ref double xpn, double eps);
        [DllImport("swedll32.dll", EntryPoint = "_swe_cotrans_d@12", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_cotrans_d(ref double xpo, ref double xpn, ref double eps);
        [DllImport("swedll32.dll", EntryPoint = "_swe_cotrans_sp@16", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void swe_cotrans_sp(ref double xpo, ref double xpn, double eps);
        [DllImport("swedll32.dll", EntryPoint = "_swe_cotrans_sp_d@12", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_cotrans_sp_d(ref double xpo, ref double xpn, ref double eps);
        /// <summary>
        /// The cs functions work on angles held as integer centiseconds of arc (1 degree = 360000).
        /// cs2degstr, cs2lonlatstr and cs2timestr write their text into S, which must be
        /// preallocated.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_cs2degstr@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void swe_cs2degstr(int T, [MarshalAs(UnmanagedType.VBByRefStr)] ref string S);
        [DllImport("swedll32.dll", EntryPoint = "_swe_cs2degstr_d@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_cs2degstr_d(int T, [MarshalAs(UnmanagedType.VBByRefStr)] ref string S);
        [DllImport("swedll32.dll", EntryPoint = "_swe_cs2lonlatstr@16", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void swe_cs2lonlatstr(int T, byte pchar, byte mchar, [MarshalAs(UnmanagedType.VBByRefStr)] ref string S);
        [DllImport("swedll32.dll", EntryPoint = "_swe_cs2lonlatstr_d@16", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_cs2lonlatstr_d(int T, ref byte pchar, ref byte mchar, [MarshalAs(UnmanagedType.VBByRefStr)] ref string S);
        [DllImport("swedll32.dll", EntryPoint = "_swe_cs2timestr@16", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void swe_cs2timestr(int T, int sep, int supzero, [MarshalAs(UnmanagedType.VBByRefStr)] ref string S);
        [DllImport("swedll32.dll", EntryPoint = "_swe_cs2timestr_d@16", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_cs2timestr_d(int T, int sep, int supzero, [MarshalAs(UnmanagedType.VBByRefStr)] ref string S);
        /// <summary>
        /// csnorm brings a centisecond angle into one full circle, and csroundsec rounds it to
        /// whole arc seconds.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_csnorm@4", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_csnorm(int P);
        [DllImport("swedll32.dll", EntryPoint = "_swe_csnorm_d@4", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_csnorm_d(int P);
        [DllImport("swedll32.dll", EntryPoint = "_swe_csroundsec@4", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_csroundsec(int P);
        [DllImport("swedll32.dll", EntryPoint = "_swe_csroundsec_d@4", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_csroundsec_d(int P);
        [DllImport("swedll32.dll", EntryPoint = "_swe_d2l@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_d2l();
        [DllImport("swedll32.dll", EntryPoint = "_swe_d2l_d@4", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_d2l_d();
        /// <summary>
        /// swe_date_conversion checks a calendar date and returns its Julian day through tjd. cal
        /// selects the calendar as a single byte.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_date_conversion@28", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_date_conversion(int Year_Renamed, int Month_Renamed, int Day_Renamed, double utime, byte cal, ref double tjd);
        [DllImport("swedll32.dll", EntryPoint = "_swe_date_conversion_d@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_date_conversion_d(int Year_Renamed, int Month_Renamed, int Day_Renamed, ref double utime, ref byte cal, ref double tjd);
        /// <summary>
        /// Returns the weekday number for a Julian day.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_day_of_week@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_day_of_week(double jd);
        [DllImport("swedll32.dll", EntryPoint = "_swe_day_of_week_d@4", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_day_of_week_d(ref double jd);
        /// <summary>
        /// Reduces the angle passed in to the range 0 up to 360 degrees.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_degnorm@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern double swe_degnorm(double jd);
        [DllImport("swedll32.dll", EntryPoint = "_swe_degnorm_d@4", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_degnorm_d(ref double jd);
        /// <summary>
        /// Returns Delta T, in days, for a Universal Time Julian day. Planet_Location,
        /// Planet_Declination and Planet_Speed add it to move from UT to the ephemeris time that
        /// swe_calc expects.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_deltat@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern double swe_deltat(double jd);
        [DllImport("swedll32.dll", EntryPoint = "_swe_deltat_d@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_deltat_d(ref double jd, ref double deltat);
        /// <summary>
        /// The difcs and difdeg functions return the difference between two angles, normalised
        /// either to one full circle or to plus or minus half a circle (the 2n forms).
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_difcs2n@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_difcs2n(int P1, int P2);
        [DllImport("swedll32.dll", EntryPoint = "_swe_difcs2n_d@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_difcs2n_d(int P1, int P2);
        [DllImport("swedll32.dll", EntryPoint = "_swe_difcsn@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_difcsn(int P1, int P2);
        [DllImport("swedll32.dll", EntryPoint = "_swe_difcsn_d@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_difcsn_d(int P1, int P2);
        [DllImport("swedll32.dll", EntryPoint = "_swe_difdeg2n@16", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern double swe_difdeg2n(double P1, double P2);
        [DllImport("swedll32.dll", EntryPoint = "_swe_difdeg2n_d@12", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_difdeg2n_d(ref double P1, ref double P2, ref double diff);
        [DllImport("swedll32.dll", EntryPoint = "_swe_difdegn@16", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_difdegn(double P1, double P2);
        [DllImport("swedll32.dll", EntryPoint = "_swe_difdegn_d@12", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_difdegn_d(ref double P1, ref double P2, ref double diff);
        /// <summary>
        /// The fixstar calls take the star name as a VBByRefStr buffer, because the library can
        /// write the star's full name back into it.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_fixstar@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_fixstar([MarshalAs(UnmanagedType.VBByRefStr)] ref string star, double tjd, int iflag, ref double X, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_fixstar_d@20", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_fixstar_d([MarshalAs(UnmanagedType.VBByRefStr)] ref string star, ref double tjd, int iflag, ref double X, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_fixstar_ut@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_fixstar_ut([MarshalAs(UnmanagedType.VBByRefStr)] ref string star, double tjd_ut, int iflag, ref double X, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_fixstar_ut_d@20", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_fixstar_ut_d([MarshalAs(UnmanagedType.VBByRefStr)] ref string star, ref double tjd_ut, int iflag, ref double X, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        /// <summary>
        /// Returns the ayanamsa, the sidereal offset, for whichever mode swe_set_sid_mode last
        /// selected.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_get_ayanamsa@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern double swe_get_ayanamsa(double tjd_et);
        [DllImport("swedll32.dll", EntryPoint = "_swe_get_ayanamsa_d@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_get_ayanamsa_d(ref double tjd_et, ref double ayan);
        [DllImport("swedll32.dll", EntryPoint = "_swe_get_ayanamsa_ut@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern double swe_get_ayanamsa_ut(double tjd_ut);
        [DllImport("swedll32.dll", EntryPoint = "_swe_get_ayanamsa_ut_d@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_get_ayanamsa_ut_d(ref double tjd_ut, ref double ayan);
        /// <summary>
        /// Writes the name of body ipl into pname, which must be preallocated.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_get_planet_name@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void swe_get_planet_name(int ipl, [MarshalAs(UnmanagedType.VBByRefStr)] ref string pname);
        [DllImport("swedll32.dll", EntryPoint = "_swe_get_planet_name_d@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_get_planet_name_d(int ipl, [MarshalAs(UnmanagedType.VBByRefStr)] ref string pname);
        /// <summary>
        /// Reads or sets the lunar tidal acceleration that the library uses in its Delta T model.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_get_tid_acc@0", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern double swe_get_tid_acc();
        [DllImport("swedll32.dll", EntryPoint = "_swe_get_tid_acc_d@4", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_get_tid_acc_d(ref double X);
        /// <summary>
        /// The houses calls fill hcusps with the house cusps, read from index 1 onward, and ascmc
        /// with the angles. The ascmc indices are the SE_ASC to SE_NASCMC constants below. ihsy is
        /// a house-system letter passed as an int.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_houses@36", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_houses(double tjd_ut, double geolat, double geolon, int ihsy, ref double hcusps, ref double ascmc);
        [DllImport("swedll32.dll", EntryPoint = "_swe_houses_d@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_houses_d(ref double tjd_ut, ref double geolat, ref double geolon, int ihsy, ref double hcusps, ref double ascmc);
        /// <summary>
        /// swe_houses_ex adds iflag, so SEFLG_SIDEREAL can be applied. Ascendant_Location,
        /// Descendent_Location and MidHeaven_Location call it with that flag.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_houses_ex@40", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_houses_ex(double tjd_ut, int iflag, double geolat, double geolon, int ihsy, ref double hcusps, ref double ascmc);
        [DllImport("swedll32.dll", EntryPoint = "_swe_houses_ex_d@28", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_houses_ex_d(ref double tjd_ut, int iflag, ref double geolat, ref double geolon, int ihsy, ref double hcusps, ref double ascmc);
        /// <summary>
        /// swe_houses_armc takes sidereal time (armc) and obliquity (eps) in place of a date.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_houses_armc@36", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_houses_armc(double armc, double geolat, double eps, int ihsy, ref double hcusps, ref double ascmc);
        [DllImport("swedll32.dll", EntryPoint = "_swe_houses_armc_d@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_houses_armc_d(ref double armc, ref double geolat, ref double eps, int ihsy, ref double hcusps, ref double ascmc);
        /// <summary>
        /// swe_house_pos returns, as a double, the house position of the point whose longitude and
        /// latitude are in xpin.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_house_pos@36", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern double swe_house_pos(double armc, double geolat, double eps, int ihsy, ref double xpin, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_house_pos_d@28", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_house_pos_d(ref double armc, ref double geolat, ref double eps, int ihsy, ref double xpin, ref double hpos, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        /// <summary>
        /// The last argument selects the calendar. The callers here pass SE_GREG_CAL to get the
        /// Gregorian calendar.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_julday@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern double swe_julday(int Year_Renamed, int Month_Renamed, int Day_Renamed, double Hour_Renamed, int gregflg);
        [DllImport("swedll32.dll", EntryPoint = "_swe_julday_d@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_julday_d(int Year_Renamed, int Month_Renamed, int Day_Renamed, ref double Hour_Renamed, int gregflg, ref double tjd);
        /// <summary>
        /// The lunar eclipse calls describe an eclipse at a given time (how) or search for the next
        /// one from tjd_start (when). A non-zero backward searches toward earlier dates, and tret
        /// receives the contact times.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_lun_eclipse_how@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_lun_eclipse_how(double tjd_ut, int ifl, ref double geopos, ref double Attr, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_lun_eclipse_how_d@20", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_lun_eclipse_how_d(ref double tjd_ut, int ifl, ref double geopos, ref double Attr, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_lun_eclipse_when@28", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_lun_eclipse_when(double tjd_start, int ifl, int ifltype, ref double tret, int backward, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_lun_eclipse_when_d@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_lun_eclipse_when_d(ref double tjd_start, int ifl, int ifltype, ref double tret, int backward, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        /// <summary>
        /// The node and apsides calls write the ascending and descending nodes, perihelion and
        /// aphelion into four arrays. method takes the SE_NODBIT values below.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_nod_aps@40", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_nod_aps(double tjd_et, int ipl, int iflag, int method, ref double xnasc, ref double xndsc, ref double xperi, ref double xaphe, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_nod_aps_ut@40", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_nod_aps_ut(double tjd_ut, int ipl, int iflag, int method, ref double xnasc, ref double xndsc, ref double xperi, ref double xaphe, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        /// <summary>
        /// The pheno calls fill Attr with phenomena of body ipl, such as phase angle, elongation
        /// and magnitude.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_pheno@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_pheno(double tjd, int ipl, int iflag, ref double Attr, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_pheno_ut@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_pheno_ut(double tjd, int ipl, int iflag, ref double Attr, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_pheno_d@20", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_pheno_d(ref double tjd, int ipl, int iflag, ref double Attr, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_pheno_ut_d@20", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_pheno_ut_d(ref double tjd, int ipl, int iflag, ref double Attr, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        /// <summary>
        /// Converts between true and apparent altitude. calc_flag takes SE_TRUE_TO_APP or
        /// SE_APP_TO_TRUE.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_refrac@28", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern double swe_refrac(double inalt, double atpress, double attemp, int calc_flag);
        /// <summary>
        /// The inverse of swe_julday: writes the calendar date and decimal hour of tjd into the
        /// four ref arguments.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_revjul@28", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void swe_revjul(double tjd, int gregflg, ref int Year_Renamed, ref int Month_Renamed, ref int Day_Renamed, ref double Hour_Renamed);
        [DllImport("swedll32.dll", EntryPoint = "_swe_revjul_d@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_revjul_d(ref double tjd, int gregflg, ref int Year_Renamed, ref int Month_Renamed, ref int Day_Renamed, ref double Hour_Renamed);
        /// <summary>
        /// rsmi takes an SE_CALC_* event bit, optionally with SE_BIT_* bits added. An empty
        /// starname makes the library use ipl. The event time is written to tret as a UT Julian
        /// day.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_rise_trans@52", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_rise_trans(double tjd_ut, int ipl, [MarshalAs(UnmanagedType.VBByRefStr)] ref string starname, int epheflag, int rsmi, ref double geopos, double atpress, double attemp, ref double tret, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        /// <summary>
        /// Sets the directory where the library looks for ephemeris data files.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_set_ephe_path@4", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void swe_set_ephe_path([MarshalAs(UnmanagedType.VBByRefStr)] ref string Path);
        [DllImport("swedll32.dll", EntryPoint = "_swe_set_ephe_path_d@4", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_set_ephe_path_d([MarshalAs(UnmanagedType.VBByRefStr)] ref string Path);
        /// <summary>
        /// Sets the name of the JPL ephemeris file, used with SEFLG_JPLEPH.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_set_jpl_file@4", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void swe_set_jpl_file([MarshalAs(UnmanagedType.VBByRefStr)] ref string file);
        [DllImport("swedll32.dll", EntryPoint = "_swe_set_jpl_file_d@4", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_set_jpl_file_d([MarshalAs(UnmanagedType.VBByRefStr)] ref string file);
        /// <summary>
        /// sid_mode picks one of the SE_SIDM_* ayanamsas. t0 and ayan_t0 matter only for
        /// SE_SIDM_USER, which is why the callers below pass zeros.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_set_sid_mode@20", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_set_sid_mode(int sid_mode, double t0, double ayan_t0);
        [DllImport("swedll32.dll", EntryPoint = "_swe_sid_mode_d@12", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_set_sid_mode_d(int sid_mode, ref double t0, ref double ayan_t0);
        /// <summary>
        /// Stores the observer location used by SEFLG_TOPOCTR calculations. Longitude comes before
        /// latitude.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_set_topo@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void swe_set_topo(double geolon, double geolat, double altitude);
        [DllImport("swedll32.dll", EntryPoint = "_swe_set_topo_d@12", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_set_topo_d(ref double geolon, ref double geolat, ref double altitude);
        [DllImport("swedll32.dll", EntryPoint = "_swe_set_tid_acc@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void swe_set_tid_acc(double X);
        [DllImport("swedll32.dll", EntryPoint = "_swe_set_tid_acc_d@4", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_set_tid_acc_d(ref double X);
        /// <summary>
        /// The sidtime calls return sidereal time in hours for a UT Julian day. sidtime0 takes
        /// obliquity and nutation explicitly.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_sidtime0@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern double swe_sidtime0(double tjd_ut, double ecl, double nut);
        [DllImport("swedll32.dll", EntryPoint = "_swe_sidtime0_d@16", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_sidtime0_d(ref double tjd_ut, ref double ecl, ref double nut, ref double sidt);
        [DllImport("swedll32.dll", EntryPoint = "_swe_sidtime@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern double swe_sidtime(double tjd_ut);
        [DllImport("swedll32.dll", EntryPoint = "_swe_sidtime_d@8", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_sidtime_d(ref double tjd_ut, ref double sidt);
        /// <summary>
        /// The solar eclipse calls describe an eclipse at a place (how), search globally
        /// (when_glob) or for one location (when_loc), or find where the central line lies at a
        /// time (where).
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_sol_eclipse_how@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_sol_eclipse_how(double tjd_ut, int ifl, ref double geopos, ref double Attr, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_sol_eclipse_how_d@20", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_sol_eclipse_how_d(ref double tjd_ut, int ifl, ref double geopos, ref double Attr, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_sol_eclipse_when_glob@28", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_sol_eclipse_when_glob(double tjd_start, int ifl, int ifltype, ref double tret, int backward, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_sol_eclipse_when_glob_d@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_sol_eclipse_when_glob_d(ref double tjd_start, int ifl, int ifltype, ref double tret, int backward, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_sol_eclipse_when_loc@32", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_sol_eclipse_when_loc(double tjd_start, int ifl, ref double tret, ref double Attr, int backward, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_sol_eclipse_when_loc_d@28", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_sol_eclipse_when_loc_d(ref double tjd_start, int ifl, ref double tret, ref double Attr, int backward, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_sol_eclipse_where@24", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_sol_eclipse_where(double tjd_ut, int ifl, ref double geopos, ref double Attr, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        [DllImport("swedll32.dll", EntryPoint = "_swe_sol_eclipse_where_d@20", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_sol_eclipse_where_d(ref double tjd_ut, int ifl, ref double geopos, ref double Attr, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);
        /// <summary>
        /// Writes the equation of time, in days, for a UT Julian day into e.
        /// </summary>
        [DllImport("swedll32.dll", EntryPoint = "_swe_time_equ@16", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int swe_time_equ(double tjd_ut, ref double e, [MarshalAs(UnmanagedType.VBByRefStr)] ref string serr);

        /// <summary>
        /// COM activation needs this public parameterless constructor. It holds no state, because
        /// all state lives in the native library.
        /// </summary>
        public clAstro()
            : base()
        {
        }

        /// <summary>
        /// Calendar selector passed as gregflg. Every swe_julday call in this class passes
        /// SE_GREG_CAL.
        /// </summary>
        private const short SE_JUL_CAL = 0;
        private const short SE_GREG_CAL = 1;

        /// <summary>
        /// Body numbers passed as ipl. iplanet maps names to the ones from SE_SUN to SE_VESTA, and
        /// NEPTUNE and PLUTO expose two of them.
        /// </summary>
        private const short SE_SUN = 0;
        private const short SE_MOON = 1;
        private const short SE_MERCURY = 2;
        private const short SE_VENUS = 3;
        private const short SE_MARS = 4;
        private const short SE_JUPITER = 5;
        private const short SE_SATURN = 6;
        private const short SE_URANUS = 7;
        private const short SE_NEPTUNE = 8;
        private const short SE_PLUTO = 9;
        private const short SE_MEAN_NODE = 10;
        private const short SE_TRUE_NODE = 11;
        private const short SE_MEAN_APOG = 12;
        private const short SE_OSCU_APOG = 13;
        private const short SE_EARTH = 14;
        private const short SE_CHIRON = 15;
        private const short SE_PHOLUS = 16;
        private const short SE_CERES = 17;
        private const short SE_PALLAS = 18;
        private const short SE_JUNO = 19;
        private const short SE_VESTA = 20;
        private const short SE_NPLANETS = 21;

        /// <summary>
        /// Numbered minor planets use SE_AST_OFFSET plus their catalogue number. The fictitious
        /// bodies start at SE_FICT_OFFSET, which is why SE_CUPIDO equals 40.
        /// </summary>
        private const short SE_AST_OFFSET = 10000;
        private const short SE_FICT_OFFSET = 40;
        private const short SE_FICT_MAX = 999;
        private const short SE_NFICT_ELEM = 15;
        private const short SE_CUPIDO = 40;
        private const short SE_HADES = 41;
        private const short SE_ZEUS = 42;
        private const short SE_KRONOS = 43;
        private const short SE_APOLLON = 44;
        private const short SE_ADMETOS = 45;
        private const short SE_VULKANUS = 46;
        private const short SE_POSEIDON = 47;
        private const short SE_ISIS = 48;
        private const short SE_NIBIRU = 49;
        private const short SE_HARRINGTON = 50;
        private const short SE_NEPTUNE_LEVERRIER = 51;
        private const short SE_NEPTUNE_ADAMS = 52;
        private const short SE_PLUTO_LOWELL = 53;
        private const short SE_PLUTO_PICKERING = 54;
        /// <summary>
        /// Indices into the ascmc array filled by the houses calls. Ascendant_Location reads index
        /// 0 and MidHeaven_Location reads index 1.
        /// </summary>
        private const short SE_ASC = 0;
        private const short SE_MC = 1;
        private const short SE_ARMC = 2;
        private const short SE_VERTEX = 3;
        private const short SE_EQUASC = 4;
        private const short SE_NASCMC = 5;
        /// <summary>
        /// Calculation flag bits, combined with | into iflag. Bits 1, 2 and 4 choose the ephemeris
        /// source. Without SEFLG_SPEED, the speed entries of the result are not computed.
        /// </summary>
        private const int SEFLG_JPLEPH = 1;
        private const int SEFLG_SWIEPH = 2;
        private const int SEFLG_MOSEPH = 4;
        private const int SEFLG_SPEED = 256;
        private const int SEFLG_HELCTR = 8;
        private const int SEFLG_TRUEPOS = 16;
        private const int SEFLG_J2000 = 32;
        private const int SEFLG_NONUT = 64;
        private const int SEFLG_NOGDEFL = 512;
        private const int SEFLG_NOABERR = 1024;
        private const int SEFLG_EQUATORIAL = 2048;
        private const int SEFLG_XYZ = 4096;
        private const int SEFLG_RADIANS = 8192;
        private const int SEFLG_BARYCTR = 16384;
        private const int SEFLG_TOPOCTR = 32768;
        private const int SEFLG_SIDEREAL = 65536;
        /// <summary>
        /// Eclipse type and visibility bits, used in ifltype and in the eclipse functions' return
        /// values.
        /// </summary>
        private const int SE_ECL_CENTRAL = 1;
        private const int SE_ECL_NONCENTRAL = 2;
        private const int SE_ECL_TOTAL = 4;
        private const int SE_ECL_ANNULAR = 8;
        private const int SE_ECL_PARTIAL = 16;
        private const int SE_ECL_ANNULAR_TOTAL = 32;
        private const int SE_ECL_PENUMBRAL = 64;
        private const int SE_ECL_VISIBLE = 128;
        private const int SE_ECL_MAX_VISIBLE = 256;
        private const int SE_ECL_1ST_VISIBLE = 512;
        private const int SE_ECL_2ND_VISIBLE = 1024;
        private const int SE_ECL_3RD_VISIBLE = 2048;
        private const int SE_ECL_4TH_VISIBLE = 4096;
        /// <summary>
        /// Predefined sidereal modes for swe_set_sid_mode. Planet_Location and Planet_Speed select
        /// SE_SIDM_LAHIRI.
        /// </summary>
        private const int SE_SIDM_FAGAN_BRADLEY = 0;
        private const int SE_SIDM_LAHIRI = 1;
        private const int SE_SIDM_DELUCE = 2;
        private const int SE_SIDM_RAMAN = 3;
        private const int SE_SIDM_USHASHASHI = 4;
        private const int SE_SIDM_KRISHNAMURTI = 5;
        private const int SE_SIDM_DJWHAL_KHUL = 6;
        private const int SE_SIDM_YUKTESHWAR = 7;
        private const int SE_SIDM_JN_BHASIN = 8;
        private const int SE_SIDM_BABYL_KUGLER1 = 9;
        private const int SE_SIDM_BABYL_KUGLER2 = 10;
        private const int SE_SIDM_BABYL_KUGLER3 = 11;
        private const int SE_SIDM_BABYL_HUBER = 12;
        private const int SE_SIDM_BABYL_ETPSC = 13;
        private const int SE_SIDM_ALDEBARAN_15TAU = 14;
        private const int SE_SIDM_HIPPARCHOS = 15;
        private const int SE_SIDM_SASSANIAN = 16;
        private const int SE_SIDM_GALCENT_0SAG = 17;
        private const int SE_SIDM_J2000 = 18;
        private const int SE_SIDM_J1900 = 19;
        private const int SE_SIDM_B1950 = 20;
        private const int SE_SIDM_USER = 255;
        private const int SE_NSIDM_PREDEF = 21;
        /// <summary>
        /// Option bits that can be ORed into sid_mode on top of a mode number.
        /// </summary>
        private const int SE_SIDBITS = 256;
        private const int SE_SIDBIT_ECL_T0 = 256;
        private const int SE_SIDBIT_SSY_PLANE = 512;
        /// <summary>
        /// Values for the method argument of the node and apsides calls.
        /// </summary>
        private const int SE_NODBIT_MEAN = 1;
        private const int SE_NODBIT_OSCU = 2;
        private const int SE_NODBIT_OSCU_BAR = 3;
        private const int SE_NODBIT_FOPOINT = 256;
        /// <summary>
        /// Event bits for swe_rise_trans. PlanetRise adds SE_BIT_DISC_CENTER and
        /// SE_BIT_NO_REFRACTION to the caller's event code.
        /// </summary>
        private const int SE_CALC_RISE = 1;
        private const int SE_CALC_SET = 2;
        private const int SE_CALC_MTRANSIT = 4;
        private const int SE_CALC_ITRANSIT = 8;
        private const int SE_BIT_DISC_CENTER = 256;
        private const int SE_BIT_NO_REFRACTION = 512;
        /// <summary>
        /// Direction codes: the first two pairs are for the azalt conversions, the last pair for
        /// swe_refrac.
        /// </summary>
        private const int SE_ECL2HOR = 0;
        private const int SE_EQU2HOR = 1;
        private const int SE_HOR2ECL = 0;
        private const int SE_HOR2EQU = 1;
        private const int SE_TRUE_TO_APP = 0;
        private const int SE_APP_TO_TRUE = 1;

        /// <summary>
        /// Returns the body number 8 so COM callers, which cannot see the private constants, can
        /// pass it back as a planet argument.
        /// </summary>
        public short NEPTUNE
        {
            get
            {
                return SE_NEPTUNE;
            }
        }

        public short PLUTO
        {
            get
            {
                return SE_PLUTO;
            }
        }

        /// <summary>
        /// Computes a body's position for a Gregorian date and time (hour and minute, no seconds)
        /// with swe_calc_ut, and writes the result into pldata. pldata needs room for the six
        /// values the library writes. Returns the library's status code.
        /// </summary>
        public int ast(short iday, short imonth, short iyear, short ihour, short imin, int iplanet, int iflag, ref double[] pldata)
        {
            int ast = default;
            double jd = default;
            double hour = default;
            // Builds a decimal hour, for example 14 h 45 min gives 14 + 45/60 = 14.75. The 60.0d
            // literal keeps the division in floating point.
            hour = ihour + imin / 60.0d;
            // Points the library at the application's own directory for its data files. This must
            // happen before the computation, because the swe_close at the end discards the
            // setting.
            var epath = AppDomain.CurrentDomain.BaseDirectory;
            swe_set_ephe_path(ref epath);
            // The hour goes in as given, so the caller must supply Universal Time.
            jd = swe_julday(iyear, imonth, iday, hour, SE_GREG_CAL);
            // The error buffer must already hold 256 characters, because VBByRefStr copies the
            // string in and the native code writes into that space.
            var withBlock = new System.Text.StringBuilder(new string(' ', 256));
            var argserr = withBlock.ToString();
            try
            {
                // Passing the first element by ref hands the native code the start of the array,
                // so it fills pldata from that element onward.
                ast = swe_calc_ut(jd, iplanet, iflag, ref pldata[Information.LBound(pldata, 1)], ref argserr);
            }
            finally
            {
                withBlock.Clear().Append(argserr);
            }
            // Closes the library after every call, so each call pays the cost of opening it again.
            swe_close();

            return ast;
        }
        /// <summary>
        /// Computes a heliocentric position for the date and time in jd, forcing the heliocentric,
        /// speed and SEFLG_MOSEPH bits on top of the caller's flags. The result lands in pldata, as
        /// in ast.
        /// </summary>
        public short Helio(DateTime jd, int iplanet, int iflag, ref double[] pldata)
        {
            short Helio = default;
            double tjd = default;
            double hour = default;
            object minute = default;
            short hyear, hmonth, hday, hhour;
            // Only year, month, day, hour and minute are used. Seconds are dropped, so 10:45:59
            // becomes hour 10.75.
            hyear = (short)(DateAndTime.Year(jd));
            hmonth = (short)(DateAndTime.Month(jd));
            hday = (short)(DateAndTime.Day(jd));
            minute = DateAndTime.DatePart(DateInterval.Minute, jd);
            hhour = (short)(DateAndTime.DatePart(DateInterval.Hour, jd));
            // minute is held as an object, so the addition and division go through the late-bound
            // VisualBasic operators before being converted back to double.
            hour = Conversions.ToDouble((Operators.AddObject(hhour, Operators.DivideObject(minute, 60.0d))));
            var epath = AppDomain.CurrentDomain.BaseDirectory;
            swe_set_ephe_path(ref epath);
            tjd = swe_julday(hyear, hmonth, hday, hour, SE_GREG_CAL);
            // The forced bits are ORed with the caller's iflag, so the caller can add bits but
            // cannot remove these three.
            iflag = SEFLG_HELCTR | SEFLG_SPEED | SEFLG_MOSEPH | iflag;
            var withBlock = new System.Text.StringBuilder(new string(' ', 256));
            var argserr = withBlock.ToString();
            try
            {
                // The cast keeps only the low 16 bits of the library's int result.
                Helio = (short)(swe_calc_ut(tjd, iplanet, iflag, ref pldata[Information.LBound(pldata, 1)], ref argserr));
            }
            finally
            {
                withBlock.Clear().Append(argserr);
            }
            swe_close();

            return Helio;
        }
        /// <summary>
        /// Maps a body name to its ipl number. The input is lower-cased first, then compared
        /// exactly against three-letter planet abbreviations and full names for the nodes, apogees
        /// and four asteroids. Any other text falls through to SE_MARS.
        /// </summary>
        public int iplanet(string PlanetName)
        {
            string pn;

            // Lower-casing makes the match case-insensitive: "SUN" and "Sun" both return SE_SUN.
            pn = Strings.LCase(PlanetName);

            // CompareString with false is a binary comparison of the whole string, so "jupiter"
            // does not match "jup" and ends in the final else.
            if (Operators.CompareString(pn, "sun", false) == 0)
            {
                return SE_SUN;
            }
            else if (Operators.CompareString(pn, "moon", false) == 0)
            {
                return SE_MOON;
            }
            else if (Operators.CompareString(pn, "mer", false) == 0)
            {
                return SE_MERCURY;
            }
            else if (Operators.CompareString(pn, "ven", false) == 0)
            {
                return SE_VENUS;
            }
            else if (Operators.CompareString(pn, "ear", false) == 0)
            {
                return SE_EARTH;
            }
            else if (Operators.CompareString(pn, "mar", false) == 0)
            {
                return SE_MARS;
            }
            else if (Operators.CompareString(pn, "jup", false) == 0)
            {
                return SE_JUPITER;
            }
            else if (Operators.CompareString(pn, "sat", false) == 0)
            {
                return SE_SATURN;
            }
            else if (Operators.CompareString(pn, "ura", false) == 0)
            {
                return SE_URANUS;
            }
            else if (Operators.CompareString(pn, "nep", false) == 0)
            {
                return SE_NEPTUNE;
            }
            else if (Operators.CompareString(pn, "plu", false) == 0)
            {
                return SE_PLUTO;
            }
            else if (Operators.CompareString(pn, "mean_node", false) == 0)
            {
                return SE_MEAN_NODE;
            }
            else if (Operators.CompareString(pn, "true_node", false) == 0)
            {
                return SE_TRUE_NODE;
            }
            else if (Operators.CompareString(pn, "mean_apog", false) == 0)
            {
                return SE_MEAN_APOG;
            }
            else if (Operators.CompareString(pn, "oscu_apog", false) == 0)
            {
                return SE_OSCU_APOG;
            }
            else if (Operators.CompareString(pn, "chiron", false) == 0)
            {
                return SE_CHIRON;
            }
            else if (Operators.CompareString(pn, "pallas", false) == 0)
            {
                return SE_PALLAS;
            }
            else if (Operators.CompareString(pn, "juno", false) == 0)
            {
                return SE_JUNO;
            }
            else if (Operators.CompareString(pn, "vesta", false) == 0)
            {
                return SE_VESTA;
            }
            else
            {
                // Every unmatched name, for example "mercury" or "ceres", returns 4 (SE_MARS)
                // rather than an error value.
                return SE_MARS;
            }
        }
        /// <summary>
        /// Formats an angle as degrees, minutes and decimal seconds. Example: 12.5125 gives
        /// fraction 0.5125, minutes Int(30.75) = 30 and seconds 1845 − 1800 = 45, printed as
        /// 12°30'45.0000.
        /// </summary>
        private string outdeg(ref double x)
        {
            string outdeg = default;
            double temp, secs;
            int yy;
            // Works on the absolute value, so minutes and seconds are always non-negative, and the
            // sign is applied to the degree part only.
            temp = Math.Abs(x) - Conversion.Int(Math.Abs(x));
            yy = (int)(Math.Round(Conversion.Int(temp * 60.0d)));
            secs = temp * 3600d - yy * 60.0d;
            // Math.Sign times the whole degrees restores the sign, so −12.5125 prints as
            // −12°30'45.0000. A value between −1 and 0 has whole degrees 0, so its minus sign does
            // not appear.
            outdeg = Strings.Format((Math.Sign(x) * Conversion.Int(Math.Abs(x))), "###0") + "°" + Strings.Format(yy, "00") + "'" + Strings.Format(secs, "00.0000");
            return outdeg;
        }
        /// <summary>
        /// Formats a longitude as a position inside a 30-degree zodiac sign, with a three-letter
        /// sign code. Example: 75.5 gives HH = 75, sign GEM, 75 − 60 = 15, minutes 30 and seconds
        /// 0, printed as 15°GEM 30' 00''.
        /// </summary>
        private string outZdeg(ref double x)
        {
            string outZdeg = "";
            double temp, secs;
            int signe = default;
            int yy, HH;
            string ssgn = "";
            temp = Math.Abs(x) - Conversion.Int(Math.Abs(x));
            // HH comes from the absolute value, so a negative input is treated as its positive
            // counterpart.
            HH = (int)(Math.Round(Conversion.Int(Math.Abs(x))));
            yy = (int)(Math.Round(Conversion.Int(temp * 60.0d)));
            secs = temp * 3600d - yy * 60.0d;
            // Twelve independent range tests, each 30 degrees wide. If HH is 360 or more, none
            // matches, so ssgn stays empty and signe stays 0.
            if (HH >= 0 & HH < 30)
            {
                ssgn = "ARI";
                signe = (short)(HH - 0);
            }

            if (HH >= 30 & HH < 60)
            {
                ssgn = "TAU";
                signe = (short)(HH - 30);
            }

            if (HH >= 60 & HH < 90)
            {
                ssgn = "GEM";
                signe = (short)(HH - 60);
            }

            if (HH >= 90 & HH < 120)
            {
                ssgn = "CNC";
                signe = (short)(HH - 90);
            }

            if (HH >= 120 & HH < 150)
            {
                ssgn = "LEO";
                signe = (short)(HH - 120);
            }

            if (HH >= 150 & HH < 180)
            {
                ssgn = "VIR";
                signe = (short)(HH - 150);
            }

            if (HH >= 180 & HH < 210)
            {
                ssgn = "LIB";
                signe = (short)(HH - 180);
            }

            if (HH >= 210 & HH < 240)
            {
                ssgn = "SCO";
                signe = (short)(HH - 210);
            }

            if (HH >= 240 & HH < 270)
            {
                ssgn = "SGR";
                signe = (short)(HH - 240);
            }

            if (HH >= 270 & HH < 300)
            {
                ssgn = "CAP";
                signe = (short)(HH - 270);
            }

            if (HH >= 300 & HH < 330)
            {
                ssgn = "AQU";
                signe = (short)(HH - 300);
            }

            if (HH >= 330 & HH < 360)
            {
                ssgn = "PSC";
                signe = (short)(HH - 330);
            }

            // The "00" format rounds the seconds to whole numbers, unlike outdeg, which keeps four
            // decimals.
            outZdeg = Strings.Format(signe, "00") + "°" + ssgn + " " + Strings.Format(yy, "00") + "' " + Strings.Format(secs, "00") + "''";
            return outZdeg;
        }
        /// <summary>
        /// Returns a body's longitude, geopos[0], for a local date and time. coord selects sidereal
        /// (0), heliocentric (1) or topocentric (2) output; any other value leaves flgs at 0,
        /// giving default geocentric output without speeds. The observer arguments matter only when
        /// coord is 2.
        /// </summary>
        public double Planet_Location(ref int y, ref int m, ref int d, ref double h, ref double latitude, ref double longitude, ref double altitude, ref double tz, ref int planet, ref short coord)
        {
            int flgs = default, ret;
            double[] geopos = new double[7];
            double val;
            double jd;
            string serr;

            serr = "";
            switch (coord)
            {
                // Sets the library's sidereal mode to Lahiri. That setting stays in the library
                // after this call returns.
                case 0:
                    {
                        //Sidereal
                        flgs = (SEFLG_SIDEREAL | SEFLG_SPEED);  //Sidereal
                        ret = swe_set_sid_mode(SE_SIDM_LAHIRI, 0.0d, 0.0d);

                        break;
                    }

                case 1:
                    {
                        //Heliocentric
                        flgs = (SEFLG_HELCTR | SEFLG_SPEED);

                        break;
                    }

                case 2:
                    {
                        //Observer
                        flgs = (SEFLG_TOPOCTR | SEFLG_SPEED);
                        // Stores the observer location globally in the library, so later
                        // topocentric calls use it until it is changed.
                        swe_set_topo(longitude, latitude, altitude);
                        break;
                    }
            }

            // Converts the date to a Julian day and adds tz/24 days, for example tz = 2 adds about
            // 0.0833.
            jd = swe_julday(y, m, d, h, SE_GREG_CAL) + tz / 24d;
            // Adding Delta T turns the UT Julian day into the ephemeris-time value that swe_calc
            // expects.
            val = jd + swe_deltat(jd);
            // Bodies numbered above SE_EARTH (Chiron, the asteroids and higher) are read from a
            // fixed directory path set here. Lower body numbers use whatever path the library
            // already has.
            if (planet > SE_EARTH)
            {
                var epath = "C:\\ Program Files\\ Microsoft Office\\ Office";
                swe_set_ephe_path(ref epath);
            }

            // The error buffer is refilled with 256 spaces to give the native code room to write.
            serr = new string(' ', 256);
            // The status in ret is not checked. On failure, the zero-initialised geopos is what is
            // returned.
            ret = swe_calc(val, planet, flgs, ref geopos[0], ref serr);

            return geopos[0];
        }
        /// <summary>
        /// Returns a body's declination. SEFLG_EQUATORIAL makes the second result entry, geopos[1],
        /// declination instead of ecliptic latitude. The time conversion matches Planet_Location.
        /// </summary>
        public double Planet_Declination(ref int y, ref int m, ref int d, ref double h, ref double latitude, ref double longitude, ref double altitude, ref double tz, ref int planet, ref short coord)
        {
            int flgs, ret;
            double[] geopos = new double[7];
            double val;
            double jd;
            string serr;

            serr = "";
            jd = swe_julday(y, m, d, h, SE_GREG_CAL) + tz / 24d;
            val = jd + swe_deltat(jd);
            flgs = (SEFLG_EQUATORIAL | SEFLG_SPEED);
            serr = new string(' ', 256);
            ret = swe_calc(val, planet, flgs, ref geopos[0], ref serr);

            return geopos[1];
        }
        /// <summary>
        /// Returns the daily speed in longitude, geopos[3]. The coord cases match Planet_Location,
        /// including the sidereal mode and observer location they leave set in the library.
        /// </summary>
        public double Planet_Speed(ref int y, ref int m, ref int d, ref double h, ref double latitude, ref double longitude, ref double altitude, ref double tz, ref int planet, ref short coord)
        {
            int flgs = default, ret;
            double[] geopos = new double[7];
            double val;
            double jd;
            string serr;

            serr = "";
            switch (coord)
            {
                case 0:
                    {
                        //Sidereal
                        flgs = (SEFLG_SIDEREAL | SEFLG_SPEED);  //Sidereal
                        ret = swe_set_sid_mode(SE_SIDM_LAHIRI, 0.0d, 0.0d);

                        break;
                    }

                case 1:
                    {
                        //Heliocentric
                        flgs = (SEFLG_HELCTR | SEFLG_SPEED);

                        break;
                    }

                case 2:
                    {
                        //Observer
                        flgs = (SEFLG_TOPOCTR | SEFLG_SPEED);
                        swe_set_topo(longitude, latitude, altitude);
                        break;
                    }
            }

            // A coord outside 0 to 2 leaves flgs at 0, so SEFLG_SPEED is not set for this call.
            jd = swe_julday(y, m, d, h, SE_GREG_CAL) + tz / 24d;
            val = jd + swe_deltat(jd);
            serr = new string(' ', 256);
            ret = swe_calc(val, planet, flgs, ref geopos[0], ref serr);
            return geopos[3];
        }
        /// <summary>
        /// Returns the sidereal ascendant, ascmc[0], for a date, local time offset and place. hsys
        /// is sized for the cusp array and armc for the ascmc array that swe_houses_ex fills.
        /// </summary>
        public double Ascendant_Location(ref int y, ref int m, ref int d, ref double h, ref double latitude, ref double longitude, ref double tz)
        {
            double[] armc;
            int ret;
            double val;
            double[] hsys = new double[14];
            armc = new double[11];
            // No Delta T is added here, because swe_houses_ex takes a UT Julian day.
            val = swe_julday(y, m, d, h, SE_GREG_CAL) + tz / 24d;
            // SEFLG_SIDEREAL makes the angles depend on the sidereal mode last set in the library,
            // for example by Planet_Location with coord 0. The house-system letter 'A' is passed
            // as its character code.
            ret = swe_houses_ex(val, SEFLG_SIDEREAL, latitude, longitude, (short)(Strings.Asc('A')), ref hsys[0], ref armc[0]);
            return armc[0];
        }
        /// <summary>
        /// Returns the point opposite the sidereal ascendant, computed as in Ascendant_Location.
        /// </summary>
        public double Descendent_Location(ref int y, ref int m, ref int d, ref double h, ref double latitude, ref double longitude, ref double tz)
        {
            double[] armc;
            double loc;
            int ret;
            double val;
            double[] hsys = new double[14];
            armc = new double[11];
            val = swe_julday(y, m, d, h, SE_GREG_CAL) + tz / 24d;

            ret = swe_houses_ex(val, SEFLG_SIDEREAL, latitude, longitude, (short)(Strings.Asc('A')), ref hsys[0], ref armc[0]);
            // Adds half a circle and wraps once. For example, an ascendant of 250 gives 430, which
            // becomes 70. One subtraction is enough because the ascendant lies in 0 up to 360.
            loc = armc[0] + 180.0d;
            if (loc >= 360.0d)
                loc = loc - 360.0d;
            return loc;
        }
        /// <summary>
        /// Returns the sidereal midheaven, ascmc[1], with the same inputs and setup as
        /// Ascendant_Location.
        /// </summary>
        public double MidHeaven_Location(ref int y, ref int m, ref int d, ref double h, ref double latitude, ref double longitude, ref double tz)
        {
            double[] armc;
            int ret;
            double val;
            double[] hsys = new double[14];
            armc = new double[11];
            val = swe_julday(y, m, d, h, SE_GREG_CAL) + tz / 24d;
            ret = swe_houses_ex(val, SEFLG_SIDEREAL, latitude, longitude, (short)(Strings.Asc('A')), ref hsys[0], ref armc[0]);
            return armc[1];
        }
        /// <summary>
        /// Finds the first event of the chosen kind for a body after 0 h UT on curDate, and returns
        /// its time as a local fraction of a day. SetRise carries the SE_CALC_* event bit, for
        /// example 1 for rise or 2 for set.
        /// </summary>
        public double PlanetRise(ref DateTime curDate, ref double tz, ref double longitude, ref double latitude, ref double altitude, ref int planet, ref short SetRise)
        {
            double rseDate;
            double atpress, attemp;
            double[] geopos = new double[4];
            string serr;
            string starname;
            int ser;
            double jd2;
            int iflag;
            double tret = 0.0d;
            int lowhigh;
            // geopos is ordered longitude, latitude, altitude, as swe_rise_trans expects.
            geopos[0] = longitude;
            geopos[1] = latitude;
            geopos[2] = altitude;
            // Pressure 0 and temperature 15 are passed even though the no-refraction bit added
            // below turns refraction off for this search.
            atpress = 0;
            attemp = 15;
            iflag = SEFLG_SPEED | SEFLG_SWIEPH;
            serr = new string(' ', 256);
            starname = "";
            // Adding instead of ORing works because 256 and 512 are separate bits, as long as
            // SetRise holds only the low event bits.
            lowhigh = SetRise + SE_BIT_DISC_CENTER + SE_BIT_NO_REFRACTION;
            // The search starts at 0 h UT of the given date. The time part of curDate is ignored.
            jd2 = swe_julday(curDate.Year, curDate.Month, curDate.Day, 0, SE_GREG_CAL);
            ser = swe_rise_trans(jd2, planet, ref starname, iflag, lowhigh, ref geopos[0], atpress, attemp, ref tret, ref serr);
            // Converts the event time to a local day fraction. Example: tret − jd2 = 0.25 (06:00
            // UT) with tz = 5.5 gives 0.25 + 0.229 = 0.479, about 11:30.
            rseDate = (tret - jd2) + tz / 24;
            // A negative result wraps forward one day. For example, 0.1 − 5/24 = −0.108 becomes
            // 0.892. Results of 1 or more are returned as they are.
            if (rseDate < 0)
                rseDate = rseDate + 1.0d;
            return rseDate;
        }
    }
}
