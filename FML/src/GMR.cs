/*
 * Computes a fixed set of price levels spaced on a square-root scale around a base price Z, and
 * returns them with Z itself as one package of series. Run reads no bar data. It takes the square
 * root of Z and turns the degree step D into an increment on that root. It then steps the root
 * down (X = 1) or up (X = 0) by whole multiples of the increment and squares each result back into
 * a price. Lines numbered above N collapse onto Z, so the package always holds 51 series whatever
 * N is.
 */
using System;
using Melsator.Finance;

using Melsator.Finance.DataProvider; 
	//IDataProvider사용을 위해, download/readme.htm 참조

namespace FML
{
	public class GMR :  Melsator.Finance.FormulaBase
    {
		#region 공식설명

		public override string LongName 
		{
			get { return "Gann Road Map"; }
		}
		public override string Description 
		{
			get { return ""; }
		}

		#endregion

		#region 매개변수
		/// <summary>
		/// X sets the direction of the steps, D the step in degrees, N how many R lines are real
		/// levels, and Z the base price. The constructor registers their defaults and ranges.
		/// </summary>
		public double X;
		public double D;
		public double N;
		public double Z;
		#endregion

		#region 생성자
		public GMR()
		{
			base.AddParam("X", "1", "0", "1", "Peak(1) or Trough(0)", Melsator.Finance.FormulaParamType.Double);
			base.AddParam("D", "22.5", "2.125", "1080", "Degrees/Increment", Melsator.Finance.FormulaParamType.Double);
			base.AddParam("N", "12", "1", "50", "Number of Lines", Melsator.Finance.FormulaParamType.Double);
			base.AddParam("z", "50", "0.1", "50000", "", Melsator.Finance.FormulaParamType.Double);
		}
		#endregion

		#region 공식 실행
		/// <summary>
		/// DP is stored in DataProvider, but no series from it is read, so every output is a
		/// constant that depends only on X, D, N and Z.
		/// </summary>
		public override Melsator.Finance.FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Equal steps in A give widening price gaps as A grows, because each level is squared
			// back from A.
			FormulaData A = SQRT(this.Z);
			A.Name = "A";

			// One unit on the root scale per 180 degrees. With the default D = 22.5, B = 0.25;
			// with Z = 50, A ≈ 7.0711.
			FormulaData B = 2 * D / 360;
			B.Name = "B";

			FormulaData C = this.Z;
			
			// R01 has no N test, unlike the later lines. Expanded, (A - B)^2 = Z - 2AB + B^2, so
			// with Z = 50 and D = 22.5 it is 50 - 3.5355 + 0.0625 ≈ 46.53 for X = 1, and ≈ 53.60
			// for X = 0.
			FormulaData R01 = IF(this.X, POWER(A - B, 2), POWER(A + B, 2));
			R01.SetAttrs("),SameColor");

			// From R02 on, line k uses k*B, with the sign set by X: -1 for a peak, 1 for a trough.
			// It is a real level only when N > k - 1, otherwise it equals Z. Example, Z = 50, D =
			// 22.5, X = 1: (7.0711 - 0.5)^2 ≈ 43.18.
			FormulaData R02 = IF(this.N > 1, POWER(A + 2 * B * IF(this.X, -1, 1), 2), this.Z);	
			R02.SetAttrs("SameColor");

			FormulaData R03 = IF(this.N > 2, POWER(A + 3 * B * IF(this.X, -1, 1), 2), this.Z);	
			R03.SetAttrs("SameColor");

			FormulaData R04 = IF(this.N > 3, POWER(A + 4 * B * IF(this.X, -1, 1), 2), this.Z);
			R04.SetAttrs("SameColor");

			FormulaData R05 = IF(this.N > 4, POWER(A + 5 * B * IF(this.X, -1, 1), 2), this.Z);
			R05.SetAttrs("SameColor");

			FormulaData R06 = IF(this.N > 5, POWER(A + 6 * B * IF(this.X, -1, 1), 2), this.Z);
			R06.SetAttrs("SameColor");

			FormulaData R07 = IF(this.N > 6, POWER(A + 7 * B * IF(this.X, -1, 1), 2), this.Z);
			R07.SetAttrs("SameColor");

			FormulaData R08 = IF(this.N > 7, POWER(A + 8 * B * IF(this.X, -1, 1), 2), this.Z);
			R08.SetAttrs("SameColor");

			FormulaData R09 = IF(this.N > 8, POWER(A + 9 * B * IF(this.X, -1, 1), 2), this.Z);
			R09.SetAttrs("SameColor");

			FormulaData R10 = IF(this.N > 9, POWER(A + 10 * B * IF(this.X, -1, 1), 2), this.Z);
			R10.SetAttrs("SameColor");

			FormulaData R11 = IF(this.N > 10, POWER(A + 11 * B * IF(this.X, -1, 1), 2), this.Z);
			R11.SetAttrs("SameColor");

			// With the default N = 12 this is the last real level; R13 through R50 all equal Z.
			FormulaData R12 = IF(this.N > 11, POWER(A + 12 * B * IF(this.X, -1, 1), 2), this.Z);
			R12.SetAttrs("SameColor");

			FormulaData R13 = IF(this.N > 12, POWER(A + 13 * B * IF(this.X, -1, 1), 2), this.Z);
			R13.SetAttrs("SameColor");

			FormulaData R14 = IF(this.N > 13, POWER(A + 14 * B * IF(this.X, -1, 1), 2), this.Z);
			R14.SetAttrs("SameColor");

			FormulaData R15 = IF(this.N > 14, POWER(A + 15 * B * IF(this.X, -1, 1), 2), this.Z);
			R15.SetAttrs("SameColor");

			FormulaData R16 = IF(this.N > 15, POWER(A + 16 * B * IF(this.X, -1, 1), 2), this.Z);
			R16.SetAttrs("SameColor");

			FormulaData R17 = IF(this.N > 16, POWER(A + 17 * B * IF(this.X, -1, 1), 2), this.Z);
			R17.SetAttrs("SameColor");

			FormulaData R18 = IF(this.N > 17, POWER(A + 18 * B * IF(this.X, -1, 1), 2), this.Z);
			R18.SetAttrs("SameColor");

			FormulaData R19 = IF(this.N > 18, POWER(A + 19 * B * IF(this.X, -1, 1), 2), this.Z);
			R19.SetAttrs("SameColor");

			FormulaData R20 = IF(this.N > 19, POWER(A + 20 * B * IF(this.X, -1, 1), 2), this.Z);
			R20.SetAttrs("SameColor");

			FormulaData R21 = IF(this.N > 20, POWER(A + 21 * B * IF(this.X, -1, 1), 2), this.Z);
			R21.SetAttrs("SameColor");

			FormulaData R22 = IF(this.N > 21, POWER(A + 22 * B * IF(this.X, -1, 1), 2), this.Z);
			R22.SetAttrs("SameColor");

			FormulaData R23 = IF(this.N > 22, POWER(A + 23 * B * IF(this.X, -1, 1), 2), this.Z);
			R23.SetAttrs("SameColor");

			FormulaData R24 = IF(this.N > 23, POWER(A + 24 * B * IF(this.X, -1, 1), 2), this.Z);
			R24.SetAttrs("SameColor");

			FormulaData R25 = IF(this.N > 24, POWER(A + 25 * B * IF(this.X, -1, 1), 2), this.Z);
			R25.SetAttrs("SameColor");

			FormulaData R26 = IF(this.N > 25, POWER(A + 26 * B * IF(this.X, -1, 1), 2), this.Z);
			R26.SetAttrs("SameColor");

			FormulaData R27 = IF(this.N > 26, POWER(A + 27 * B * IF(this.X, -1, 1), 2), this.Z);
			R27.SetAttrs("SameColor");

			FormulaData R28 = IF(this.N > 27, POWER(A + 28 * B * IF(this.X, -1, 1), 2), this.Z);
			R28.SetAttrs("SameColor");

			// For X = 1, once k*B exceeds A the inner value turns negative and squaring makes the
			// levels rise again. With A ≈ 7.0711 and B = 0.25, k = 28 gives ≈ 0.005, k = 29 gives
			// ≈ 0.032 and k = 30 gives ≈ 0.184.
			FormulaData R29 = IF(this.N > 28, POWER(A + 29 * B * IF(this.X, -1, 1), 2), this.Z);
			R29.SetAttrs("SameColor");

			FormulaData R30 = IF(this.N > 29, POWER(A + 30 * B * IF(this.X, -1, 1), 2), this.Z);
			R30.SetAttrs("SameColor");

			FormulaData R31 = IF(this.N > 30, POWER(A + 31 * B * IF(this.X, -1, 1), 2), this.Z);
			R31.SetAttrs("SameColor");

			FormulaData R32 = IF(this.N > 31, POWER(A + 32 * B * IF(this.X, -1, 1), 2), this.Z);
			R32.SetAttrs("SameColor");

			FormulaData R33 = IF(this.N > 32, POWER(A + 33 * B * IF(this.X, -1, 1), 2), this.Z);
			R33.SetAttrs("SameColor");

			FormulaData R34 = IF(this.N > 33, POWER(A + 34 * B * IF(this.X, -1, 1), 2), this.Z);
			R34.SetAttrs("SameColor");

			FormulaData R35 = IF(this.N > 34, POWER(A + 35 * B * IF(this.X, -1, 1), 2), this.Z);
			R35.SetAttrs("SameColor");

			FormulaData R36 = IF(this.N > 35, POWER(A + 36 * B * IF(this.X, -1, 1), 2), this.Z);
			R36.SetAttrs("SameColor");

			FormulaData R37 = IF(this.N > 36, POWER(A + 37 * B * IF(this.X, -1, 1), 2), this.Z);
			R37.SetAttrs("SameColor");

			FormulaData R38 = IF(this.N > 37, POWER(A + 38 * B * IF(this.X, -1, 1), 2), this.Z);
			R38.SetAttrs("SameColor");

			FormulaData R39 = IF(this.N > 38, POWER(A + 39 * B * IF(this.X, -1, 1), 2), this.Z);
			R39.SetAttrs("SameColor");

			FormulaData R40 = IF(this.N > 39, POWER(A + 40 * B * IF(this.X, -1, 1), 2), this.Z);
			R40.SetAttrs("SameColor");

			FormulaData R41 = IF(this.N > 40, POWER(A + 41 * B * IF(this.X, -1, 1), 2), this.Z);
			R41.SetAttrs("SameColor");

			FormulaData R42 = IF(this.N > 41, POWER(A + 42 * B * IF(this.X, -1, 1), 2), this.Z);
			R42.SetAttrs("SameColor");
			
			FormulaData R43 = IF(this.N > 42, POWER(A + 43 * B * IF(this.X, -1, 1), 2), this.Z);
			R43.SetAttrs("SameColor");

			FormulaData R44 = IF(this.N > 43, POWER(A + 44 * B * IF(this.X, -1, 1), 2), this.Z);
			R44.SetAttrs("SameColor");

			FormulaData R45 = IF(this.N > 44, POWER(A + 45 * B * IF(this.X, -1, 1), 2), this.Z);
			R45.SetAttrs("SameColor");

			FormulaData R46 = IF(this.N > 45, POWER(A + 46 * B * IF(this.X, -1, 1), 2), this.Z);
			R46.SetAttrs("SameColor");

			FormulaData R47 = IF(this.N > 46, POWER(A + 47 * B * IF(this.X, -1, 1), 2), this.Z);
			R47.SetAttrs("SameColor");

			FormulaData R48 = IF(this.N > 47, POWER(A + 48 * B * IF(this.X, -1, 1), 2), this.Z);
			R48.SetAttrs("SameColor");

			FormulaData R49 = IF(this.N > 48, POWER(A + 49 * B * IF(this.X, -1, 1), 2), this.Z);
			R49.SetAttrs("SameColor");

			FormulaData R50 = IF(this.N > 49, POWER(A + 50 * B * IF(this.X, -1, 1), 2), this.Z);
			R50.SetAttrs("SameColor");
			
			// C, the base price, comes first and R01 to R50 follow in order, so the array has 51
			// series and index k holds Rk.
			FormulaData[] arr1 = new FormulaData[] 
			{	
				C,
				R01,	R02,	R03,	R04, R05, 
				R06,	R07,	R08,	R09, R10,
				R11,	R12,	R13,	R14, R15,
				R16,	R17,	R18,	R19, R20,
				R21,	R22,	R23,	R24, R25,
				R26,		R27,		R28,		R29,	 R30,
				R31,		R32,		R33,		R34,	 R35,
				R36,		R37,		R38,		R39,	 R40,
				R41,		R42,		R43,		R44,	 R45,
				R46,		R47,		R48,		R49,	 R50
				
			};
			return new Melsator.Finance.FormulaPackage(arr1, "");
		}
		#endregion
	}
}
