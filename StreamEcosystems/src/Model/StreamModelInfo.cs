// Stand-in for the full stream ecosystem model, whose equations are not part of this source: a
// plain model of the shape that the program relies on (14 daily states, 1-based member arrays with
// slot 0 null, an hourly level of 16 steps a day). It computes for real, by mass balance, from its
// parameters, starting states and two tables; its equations and numbers are illustrative only.
using System;
using System.Linq;
using ModelBase;

namespace StreamEcosystems.Model
{
	/// <summary>
	/// A stream's food web: periphyton and organic matter eaten by grazers, shredders and
	/// collectors, these by invertebrate predators, and all of them by fish.
	/// </summary>
	public class StreamModelInfo : ModelInfo
	{
		/// <summary>
		/// The blank placeholder picture, embedded in this assembly, that every member shows as
		/// its formula.
		/// </summary>
		internal const string PictureName = "StreamEcosystems.Model.Formula.png";

		private static readonly Guid modelId = new Guid("d0526afd-c26d-4e76-9155-2eef5d2a8acf");

		public StreamModelInfo()
		{
			ParameterInfo[] b =
			{
				null,
				new StreamParameter("B1", "Periphyton respiration rate (1/d)", false, 0.1),
				new StreamParameter("B2", "Grazer maximum consumption rate (1/d)", false, 0.2),
				new StreamParameter("B3", "Shredder maximum consumption rate (1/d)", false, 0.1),
				new StreamParameter("B4", "Collector maximum consumption rate (1/d)", false, 0.1),
				new StreamParameter("B5", "Predator maximum consumption rate (1/d)", false, 0.1),
				new StreamParameter("B6", "Fish maximum consumption rate (1/d)", false, 0.04),
				new StreamParameter("B7", "Half-saturation food density (g/m2)", false, 10),
				new StreamParameter("B8", "Assimilation efficiency (-)", false, 0.5),
				new StreamParameter("B9", "Invertebrate respiration rate (1/d)", false, 0.03),
				new StreamParameter("B10", "Fish respiration rate (1/d)", false, 0.01),
				new StreamParameter("B11", "Litter input (g/m2/d)", false, 1),
				new StreamParameter("B12", "Export fraction of organic matter (1/d)", false, 0.02),
				new StreamParameter("B13", "Emergence fraction of insects (1/d)", false, 0.01),
				new StreamParameter("B14", "Temperature coefficient (-)", false, 1.07),
				new StreamParameter("B15", "Periphyton self-shading biomass (g/m2)", false, 40)
			};
			ParameterInfo[] hb =
			{
				null,
				new StreamParameter("B1", "Maximum specific photosynthesis rate (1/step)", true, 0.04),
				new StreamParameter("B2", "Light half-saturation (mol/m2/step)", true, 1)
			};
			StreamTable light = new StreamTable(1, "Light (mol/m2/d)", "light.txt");
			StreamTable temperature = new StreamTable(2, "Water temperature (C)", "temperature.txt");
			FunctionInfo[] z = new FunctionInfo[3], g = new FunctionInfo[11], y = new FunctionInfo[3];
			FunctionInfo[] hz = new FunctionInfo[2], hg = new FunctionInfo[2], hx = new FunctionInfo[2];
			StateInfo[] x = new StateInfo[15];

			// Rates for day d read the states at the end of the day before.
			Func<int, double> B = i => b[i].Value;
			Func<int, int, double> X = (i, d) => x[i][d - 1];
			Func<int, double> invertebrates = d => X(4, d) + X(5, d) + X(6, d);
			Func<int, double> prey = d => invertebrates(d) + X(7, d);
			// An insect's daily loss to respiration, emergence and fish; prey of predators also
			// lose their share of the predation.
			Func<int, int, double> insectLoss = (i, d) => (g[1][d] * B(9) + B(13)) * X(i, d) + g[7][d] * X(i, d) / prey(d);
			Func<int, int, double> preyLoss = (i, d) => insectLoss(i, d) + g[6][d] * X(i, d) / invertebrates(d);

			z[1] = new StreamFunction("Z1", "Light (mol/m2/d)", false, d => light.ForDay(d));
			z[2] = new StreamFunction("Z2", "Water temperature (C)", false, d => temperature.ForDay(d));
			g[1] = new StreamFunction("G1", "Temperature factor (-)", false, d => Math.Pow(B(14), z[2][d] - 20));
			g[2] = new StreamFunction("G2", "Gross primary production (g/m2/d)", false, d => hx[1][16 * d + 15] * X(1, d) * B(15) / (X(1, d) + B(15)));
			g[3] = new StreamFunction("G3", "Grazing (g/m2/d)", false, d => B(2) * g[1][d] * X(4, d) * X(1, d) / (X(1, d) + B(7)));
			g[4] = new StreamFunction("G4", "Shredding (g/m2/d)", false, d => B(3) * g[1][d] * X(5, d) * X(2, d) / (X(2, d) + B(7)));
			g[5] = new StreamFunction("G5", "Collecting (g/m2/d)", false, d => B(4) * g[1][d] * X(6, d) * X(3, d) / (X(3, d) + B(7)));
			g[6] = new StreamFunction("G6", "Invertebrate predation (g/m2/d)", false, d => B(5) * g[1][d] * X(7, d) * invertebrates(d) / (invertebrates(d) + B(7)));
			g[7] = new StreamFunction("G7", "Fish consumption (g/m2/d)", false, d => B(6) * g[1][d] * X(8, d) * prey(d) / (prey(d) + B(7)));
			g[8] = new StreamFunction("G8", "Respiration (g/m2/d)", false, d => g[1][d] * (B(1) * X(1, d) + B(9) * prey(d) + B(10) * X(8, d)));
			g[9] = new StreamFunction("G9", "Export (g/m2/d)", false, d => B(12) * (X(2, d) + X(3, d)));
			g[10] = new StreamFunction("G10", "Emergence (g/m2/d)", false, d => B(13) * prey(d));
			y[1] = new StreamFunction("Y1", "Total invertebrates (g/m2)", false, d => x[4][d] + x[5][d] + x[6][d] + x[7][d]);
			y[2] = new StreamFunction("Y2", "Net ecosystem production (g/m2/d)", false, d => g[2][d] - g[8][d]);

			x[1] = new StreamState("X1", "Periphyton (g/m2)", 10, d => g[2][d] - g[1][d] * B(1) * X(1, d) - g[3][d]);
			x[2] = new StreamState("X2", "Coarse particulate organic matter (g/m2)", 50, d => B(11) - g[4][d] - B(12) * X(2, d));
			x[3] = new StreamState("X3", "Fine particulate organic matter (g/m2)", 20, d => (1 - B(8)) * (g[3][d] + g[4][d] + g[5][d] + g[6][d] + g[7][d]) - g[5][d] - B(12) * X(3, d));
			x[4] = new StreamState("X4", "Grazers (g/m2)", 2, d => B(8) * g[3][d] - preyLoss(4, d));
			x[5] = new StreamState("X5", "Shredders (g/m2)", 2, d => B(8) * g[4][d] - preyLoss(5, d));
			x[6] = new StreamState("X6", "Collectors (g/m2)", 2, d => B(8) * g[5][d] - preyLoss(6, d));
			x[7] = new StreamState("X7", "Invertebrate predators (g/m2)", 0.5, d => B(8) * g[6][d] - insectLoss(7, d));
			x[8] = new StreamState("X8", "Fish (g/m2)", 1, d => B(8) * g[7][d] - g[1][d] * B(10) * X(8, d));
			x[9] = new StreamState("X9", "Primary production to date (g/m2)", 0, d => g[2][d]);
			x[10] = new StreamState("X10", "Respiration to date (g/m2)", 0, d => g[8][d]);
			x[11] = new StreamState("X11", "Litter input to date (g/m2)", 0, d => B(11));
			x[12] = new StreamState("X12", "Export to date (g/m2)", 0, d => g[9][d]);
			x[13] = new StreamState("X13", "Emergence to date (g/m2)", 0, d => g[10][d]);
			x[14] = new StreamState("X14", "Fish production to date (g/m2)", 0, d => x[8][d] - X(8, d));

			// Hourly step i is step i % 16 of day i / 16; step 0 of each day is the day's start.
			hz[1] = new StreamFunction("Z1", "Hourly light (mol/m2/step)", true, i => z[1][i / 16] * Math.Sin(Math.PI / 32) * Math.Sin(Math.PI * (i % 16 + 0.5) / 16));
			hg[1] = new StreamFunction("G1", "Specific photosynthesis (1/step)", true, i => hb[1].Value * hz[1][i] / (hz[1][i] + hb[2].Value) * g[1][i / 16]);
			hx[1] = new StreamFunction("X1", "Specific photosynthesis over the day (-)", true, i => hx[1][i - 1] + hg[1][i]);

			this.daily = new StreamDaily(z, g, y, x, b, new TableInfo[] { light, temperature });
			this.hourly = new StreamHourly(hz, hg, new FunctionInfo[1], hx, hb, new TableInfo[0]);
			this.Reset();
		}

		public override Guid Guid
		{
			get { return modelId; }
		}

		public override bool MultipleLevels
		{
			get { return true; }
		}

		public override string ToString()
		{
			return "Stream Ecosystem Model";
		}

		/// <summary>
		/// A year at daily intervals, every member at its default, the daily states watched and
		/// the default tables.
		/// </summary>
		public override void Reset()
		{
			this.SimulationInterval = 1;
			this.SimulationLength = 360;
			foreach (MemberInfoBase member in this.AllMembers.Where(m => m != null))
			{
				member.Watch = member is StateInfo;
				ParameterInfo parameter = member as ParameterInfo;
				if (parameter != null)
					parameter.Value = parameter.DefaultValue;
				StateInfo state = member as StateInfo;
				if (state != null)
					state.StartingValue = state.DefaultValue;
			}
			foreach (TableInfo table in this.Daily.Table)
				table.Location = StartForm.WorkingFolder + @"\Default Tables\" + table.DefaultFilename;
		}

		/// <summary>
		/// A new model with this one's interval, length, values, watch flags and tables.
		/// </summary>
		public override object Clone()
		{
			StreamModelInfo clone = new StreamModelInfo();
			clone.SimulationInterval = this.SimulationInterval;
			clone.SimulationLength = this.SimulationLength;
			MemberInfoBase[] members = this.AllMembers.ToArray();
			MemberInfoBase[] cloneMembers = clone.AllMembers.ToArray();
			for (int i = 0; i < members.Length; i++)
			{
				if (members[i] == null)
					continue;
				cloneMembers[i].Watch = members[i].Watch;
				if (members[i] is ParameterInfo)
					((ParameterInfo)cloneMembers[i]).Value = ((ParameterInfo)members[i]).Value;
				if (members[i] is StateInfo)
					((StateInfo)cloneMembers[i]).StartingValue = ((StateInfo)members[i]).StartingValue;
			}
			for (int i = 0; i < this.Daily.Table.Length; i++)
				clone.Daily.Table[i].Location = this.Daily.Table[i].Location;
			return clone;
		}
	}

	internal class StreamDaily : Daily
	{
		internal StreamDaily(FunctionInfo[] input, FunctionInfo[] intermediate, FunctionInfo[] output, StateInfo[] state, ParameterInfo[] parameter, TableInfo[] table)
		{
			this.input = input;
			this.intermediate = intermediate;
			this.output = output;
			this.state = state;
			this.parameter = parameter;
			this.table = table;
		}

		public override object Clone()
		{
			return this.MemberwiseClone();
		}
	}

	internal class StreamHourly : Hourly
	{
		internal StreamHourly(FunctionInfo[] input, FunctionInfo[] intermediate, FunctionInfo[] output, FunctionInfo[] state, ParameterInfo[] parameter, TableInfo[] table)
		{
			this.input = input;
			this.intermediate = intermediate;
			this.output = output;
			this.state = state;
			this.parameter = parameter;
			this.table = table;
		}

		public override object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
