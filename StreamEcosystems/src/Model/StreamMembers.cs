// Part of the stand-in for the full stream ecosystem model (see StreamModelInfo.cs): the members
// and tables that it is built from.
using System;
using ModelBase;

namespace StreamEcosystems.Model
{
	/// <summary>
	/// An input, intermediate, output or hourly state, computed by its formula for a day (or an
	/// hourly step) from the model's other members.
	/// </summary>
	internal class StreamFunction : FunctionInfo
	{
		private readonly string name;
		private readonly string definition;
		private readonly bool hourly;
		private readonly Func<int, double> formula;

		internal StreamFunction(string name, string definition, bool hourly, Func<int, double> formula)
		{
			this.name = name;
			this.definition = definition;
			this.hourly = hourly;
			this.formula = formula;
		}

		protected override string PictureLocation
		{
			get { return StreamModelInfo.PictureName; }
		}

		public override string Definition
		{
			get { return this.definition; }
		}

		public override bool IsHourly
		{
			get { return this.hourly; }
		}

		protected override void Calculate(int day)
		{
			this.values[day] = this.formula(day);
		}

		public override string ToString()
		{
			return this.name + " " + this.definition;
		}
	}

	/// <summary>
	/// A daily state: each day it is the day before plus the change that its formula gives.
	/// </summary>
	internal class StreamState : StateInfo
	{
		private readonly string name;
		private readonly string definition;
		private readonly double defaultValue;
		private readonly Func<int, double> change;

		internal StreamState(string name, string definition, double defaultValue, Func<int, double> change)
		{
			this.name = name;
			this.definition = definition;
			this.defaultValue = defaultValue;
			this.change = change;
		}

		protected override string PictureLocation
		{
			get { return StreamModelInfo.PictureName; }
		}

		public override string Definition
		{
			get { return this.definition; }
		}

		public override bool IsHourly
		{
			get { return false; }
		}

		public override double DefaultValue
		{
			get { return this.defaultValue; }
		}

		protected override void Calculate(int day)
		{
			this.values[day] = this[day - 1] + this.change(day);
		}

		public override string ToString()
		{
			return this.name + " " + this.definition;
		}
	}

	internal class StreamParameter : ParameterInfo
	{
		private readonly string name;
		private readonly string definition;
		private readonly bool hourly;
		private readonly double defaultValue;

		internal StreamParameter(string name, string definition, bool hourly, double defaultValue)
		{
			this.name = name;
			this.definition = definition;
			this.hourly = hourly;
			this.defaultValue = defaultValue;
		}

		protected override string PictureLocation
		{
			get { return StreamModelInfo.PictureName; }
		}

		public override string Definition
		{
			get { return this.definition; }
		}

		public override bool IsHourly
		{
			get { return this.hourly; }
		}

		public override double DefaultValue
		{
			get { return this.defaultValue; }
		}

		public override string ToString()
		{
			return this.name + " " + this.definition;
		}
	}

	internal class StreamTable : TableInfo
	{
		private readonly int id;
		private readonly string definition;
		private readonly string defaultFilename;

		internal StreamTable(int id, string definition, string defaultFilename)
		{
			this.id = id;
			this.definition = definition;
			this.defaultFilename = defaultFilename;
		}

		public override string Definition
		{
			get { return this.definition; }
		}

		public override string DefaultFilename
		{
			get { return this.defaultFilename; }
		}

		public override int ID
		{
			get { return this.id; }
		}

		/// <summary>
		/// Day d reads value (d + 359) % 360: day 1 the first value, and day 0 the last.
		/// </summary>
		internal double ForDay(int day)
		{
			return this.Data[(day + 359) % 360];
		}
	}
}
