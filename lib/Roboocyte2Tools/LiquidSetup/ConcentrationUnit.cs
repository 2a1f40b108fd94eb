using System;

namespace Roboocyte2Tools.LiquidSetup
{
	/// <summary>Concentration units, from molar down, each 1000 times smaller than the one before.</summary>
	public enum ConcentrationUnit
	{
		M,
		mM,
		uM,
		nM,
		pM
	}

	/// <summary>
	/// Names of concentration units and conversions between them.
	/// </summary>
	public static class ConcentrationUnitUtilities
	{
		private static readonly string[] UnitNames = { "M", "mM", "µM", "nM", "pM" };

		public static string GetUnitName(Enum unit)
		{
			return UnitNames[Convert.ToInt32(unit)];
		}

		public static ConcentrationUnit GetUnitFromName(string name)
		{
			int index = Array.IndexOf(UnitNames, name);
			if (index < 0)
				throw new ArgumentException("Unknown concentration unit: " + name);
			return (ConcentrationUnit)index;
		}

		/// <summary>The value converted into the given unit, e.g. (1 mM, µM) gives 1000.</summary>
		public static decimal GetValueForUnit(Tuple<decimal, ConcentrationUnit> value, ConcentrationUnit unit)
		{
			int steps = (int)unit - (int)value.Item2;
			return steps >= 0 ? value.Item1 * Power(3 * steps, 10) : value.Item1 / Power(-3 * steps, 10);
		}

		/// <summary>baseValue to the power exponent (exponent >= 0).</summary>
		public static decimal Power(int exponent, int baseValue)
		{
			decimal result = 1;
			for (int i = 0; i < exponent; i++)
				result *= baseValue;
			return result;
		}

		/// <summary>
		/// The same concentration in the unit that brings the value into [1, 1000) where the units
		/// allow, e.g. 1000 µM gives 1 mM and 0.5 mM gives 500 µM; zero stays as it is.
		/// </summary>
		public static Tuple<decimal, ConcentrationUnit> NormalizeValueAndUnit(Tuple<decimal, ConcentrationUnit> value)
		{
			decimal v = value.Item1;
			int unit = (int)value.Item2;
			while (Math.Abs(v) >= 1000 && unit > (int)ConcentrationUnit.M)
			{
				v /= 1000;
				unit--;
			}
			while (v != 0 && Math.Abs(v) < 1 && unit < (int)ConcentrationUnit.pM)
			{
				v *= 1000;
				unit++;
			}
			return new Tuple<decimal, ConcentrationUnit>(v, (ConcentrationUnit)unit);
		}
	}
}
