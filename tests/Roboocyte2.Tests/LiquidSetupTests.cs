using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Roboocyte2Tools.LiquidSetup;
using Xunit;

namespace Roboocyte2.Tests
{
	public class LiquidSetupTests
	{
		[Fact]
		public void SavedConfigurationsAreScannedListedAndFoundByName()
		{
			string dir = Path.Combine(Path.GetTempPath(), "LiquidSetupTests_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				var writerValve = new LiquidConfigurationManager<ValveCompoundConfiguration>("R2LiquidHandling", "1.0", ValveCompoundConfiguration.DefinedFileExtension) { CompoundConfigurationFilePath = dir };
				var valves = new ValveCompoundConfiguration { Name = "Ringer KCl" };
				valves.Valves[2] = new ValveCompoundInfo { Compound = "KCl", Concentration = 2.5M, Unit = ConcentrationUnit.mM };
				writerValve.Save(valves);
				var writerGilson = new LiquidConfigurationManager<GilsonCompoundConfiguration>("R2LiquidHandling", "1.0", GilsonCompoundConfiguration.DefinedFileExtension) { CompoundConfigurationFilePath = dir };
				var gilson = new GilsonCompoundConfiguration { Name = "ACh series" };
				gilson.Slots[1] = new RackCompoundInfo("Code 20", 60);
				gilson.Slots[1].Tubes[4] = new ValveCompoundInfo { Compound = "ACh", Concentration = 10, Unit = ConcentrationUnit.uM };
				writerGilson.Save(gilson);
				File.WriteAllText(Path.Combine(dir, "broken." + ValveCompoundConfiguration.DefinedFileExtension), "Valve1=no name\n");

				// As the main program reads them: a fresh manager per kind, scanned before each lookup.
				var valveManager = new LiquidConfigurationManager<ValveCompoundConfiguration>("Roboocyte2", "2.0", ValveCompoundConfiguration.DefinedFileExtension);
				valveManager.CompoundConfigurationFilePath = dir;
				var unreadable = new List<string>();
				valveManager.ScanBackingStoreForCompoundConfigurations(unreadable);
				Assert.Equal(new[] { "Ringer KCl" }, valveManager.GetAllCompoundConfigurationNames());
				Assert.Single(unreadable);
				ValveCompoundConfiguration v = valveManager["Ringer KCl"];
				Assert.Equal(12, ValveCompoundConfiguration.MaximalCountOfValves);
				Assert.Equal("KCl", v.GetConfigurationForValveNumber(3).Compound);
				Assert.Equal(2.5M, v.GetConfigurationForValveNumber(3).Concentration);
				Assert.Equal(ConcentrationUnit.mM, v.GetConfigurationForValveNumber(3).Unit);
				Assert.Null(v.GetConfigurationForValveNumber(1));
				Assert.Null(valveManager["Unknown"]);

				writerValve.Save(new ValveCompoundConfiguration { Name = "Added later" });
				Assert.Null(valveManager["Added later"]);
				valveManager.ScanBackingStoreForCompoundConfigurations(null);
				Assert.Equal(new[] { "Added later", "Ringer KCl" }, valveManager.GetAllCompoundConfigurationNames());

				var gilsonManager = new LiquidConfigurationManager<GilsonCompoundConfiguration>("Roboocyte2", "2.0", GilsonCompoundConfiguration.DefinedFileExtension);
				gilsonManager.CompoundConfigurationFilePath = dir;
				gilsonManager.ScanBackingStoreForCompoundConfigurations(null);
				GilsonCompoundConfiguration g = gilsonManager["ACh series"];
				Assert.Equal(5, g.NumberOfSlots);
				Assert.Equal(new[] { "N/A", "Code 20", "N/A", "N/A", "N/A" }, g.GetRackNames());
				Assert.Equal(2, g.GetFirstValidSlot());
				Assert.Null(g[1]);
				Assert.Equal(60, g[2].NumberOfTubes);
				Assert.Equal("ACh", g[2].Tubes[4].Compound);
				Assert.Null(g[2].Tubes[0]);
				Assert.Equal(-1, new GilsonCompoundConfiguration().GetFirstValidSlot());
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		/// <summary>The loop of DlgAutoFillConcentration.GenerateConcentrationSeries.</summary>
		private static List<Tuple<decimal, ConcentrationUnit>> Series(decimal[] baseConc, string unitName, int length)
		{
			var series = new List<Tuple<decimal, ConcentrationUnit>>();
			ConcentrationUnit userUnit = ConcentrationUnitUtilities.GetUnitFromName(unitName);
			decimal subThreshold = ConcentrationUnitUtilities.GetValueForUnit(new Tuple<decimal, ConcentrationUnit>(10000M, ConcentrationUnit.M), userUnit);
			for (int i = 0; i < length; i++)
			{
				decimal value = baseConc[i % baseConc.Length] * ConcentrationUnitUtilities.Power(i / baseConc.Length, 10);
				if (value > subThreshold)
				{
					series.AddRange(Enumerable.Repeat(new Tuple<decimal, ConcentrationUnit>(0, userUnit), length - i));
					break;
				}
				var c = ConcentrationUnitUtilities.NormalizeValueAndUnit(new Tuple<decimal, ConcentrationUnit>(value, userUnit));
				series.Add(new Tuple<decimal, ConcentrationUnit>(Math.Round(c.Item1), c.Item2));
			}
			return series;
		}

		private static string Text(List<Tuple<decimal, ConcentrationUnit>> series)
		{
			return string.Join(" ", series.Select(t => t.Item1.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture) + ConcentrationUnitUtilities.GetUnitName(t.Item2)));
		}

		[Fact]
		public void AutoFillSeriesComeOutNormalizedAndCappedAt10000M()
		{
			Assert.Equal(new[] { "M", "mM", "µM", "nM", "pM" }, Enum.GetValues(typeof(ConcentrationUnit)).Cast<Enum>().Select(ConcentrationUnitUtilities.GetUnitName));
			Assert.Equal(ConcentrationUnit.uM, ConcentrationUnitUtilities.GetUnitFromName("µM"));
			Assert.Equal(1000M, ConcentrationUnitUtilities.Power(3, 10));
			Assert.Equal(0.002M, ConcentrationUnitUtilities.GetValueForUnit(new Tuple<decimal, ConcentrationUnit>(2, ConcentrationUnit.nM), ConcentrationUnit.uM));
			Assert.Equal(new Tuple<decimal, ConcentrationUnit>(500, ConcentrationUnit.uM), ConcentrationUnitUtilities.NormalizeValueAndUnit(new Tuple<decimal, ConcentrationUnit>(0.5M, ConcentrationUnit.mM)));

			// 1-2-5 in µM: each value moves to the next unit when it reaches 1000.
			Assert.Equal("1µM 2µM 5µM 10µM 20µM 50µM 100µM 200µM 500µM 1mM 2mM 5mM 10mM",
				Text(Series(new decimal[] { 1, 2, 5 }, "µM", 13)));
			// 1-3 in M: the series stops at the 10000 M cap and is padded with zeros.
			Assert.Equal("1M 3M 10M 30M 100M 300M 1000M 3000M 10000M 0M 0M",
				Text(Series(new decimal[] { 1, 3 }, "M", 11)));
		}
	}
}
