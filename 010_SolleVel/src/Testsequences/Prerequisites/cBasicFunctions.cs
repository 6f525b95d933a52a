/*
 * Numeric helpers for the test sequences. There is rounding that always moves strictly off v, plus
 * Min and Max overloads for several types, in which the nullable versions treat null as a missing
 * value.
 */
using System;

namespace SolleVel.Testsequences.Prerequisites
{
	static class cBasicFunctions
	{
		public static double RoundDown(double v)
		{
			// The result is always strictly below v: 5.0 gives 4, 5.3 gives 5, and -5.3 gives -6.
			double truncated = Math.Floor(v);
			return (truncated == v) ? truncated - 1 : truncated;
		}
		public static double RoundUp(double v)
		{
			double truncated = Math.Ceiling(v);
			// Always strictly above v: 5.0 gives 6, 5.3 gives 6, -5.3 gives -5.
			return (truncated == v) ? truncated + 1 : truncated;
		}

		public static double? RoundDown(double? v)
		{
			// A null input passes straight through as null. Any other value follows the same rule
			// as the double version.
			if (v == null) return null;
			double truncated = Math.Floor((double)v);
			return (truncated == v) ? truncated - 1 : truncated;
		}
		public static double? RoundUp(double? v)
		{
			if (v == null) return null;
			double truncated = Math.Ceiling((double)v);
			return (truncated == v) ? truncated + 1 : truncated;
		}

		public static byte Min(byte a, byte b) { return Math.Min(a,b); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static long Min(long a, long b) { return Math.Min(a, b); }
		public static int? Min(int? a, int? b)
		{
			// Null counts as absent: Min(null, 4) gives 4, and Min(null, null) gives null.
			if (a == null) return b;
			if (b == null) return a;
			return Math.Min(a.Value, b.Value);
		}
		/// <summary>
		/// Math.Min on doubles returns NaN if either argument is NaN, so a NaN input is not
		/// clamped.
		/// </summary>
		public static double Min(double a, double b) { return Math.Min(a, b); }



		public static byte Max(byte a, byte b) { return Math.Max(a, b); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static long Max(long a, long b) { return Math.Max(a, b); }
		public static int? Max(int? a, int? b)
		{
			// Same null rule as Min: Max(7, null) gives 7.
			if (a == null) return b;
			if (b == null) return a;
			return Math.Max(a.Value, b.Value);
		}
		public static double Max(double a, double b) { return Math.Max(a, b); }
	}
}
