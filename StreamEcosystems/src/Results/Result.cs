using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ModelBase;

namespace StreamEcosystems.Results
{
	/// <summary>
	/// The values of one watched member over a simulation, under a name the user may change.
	/// </summary>
	public class Result
	{
		/// <summary>
		/// Name shown in the results grid's header and in exports; it starts as the member's
		/// Definition.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// The member's group letter: "Z", "G", "Y", "X" or "B".
		/// </summary>
		public string VariableType { get; private set; }

		/// <summary>
		/// The member's index in its group's array.
		/// </summary>
		public int VariableNumber { get; private set; }

		/// <summary>
		/// The member's values as its own enumeration yields them: days 1 to SimulationLength, or
		/// 16 steps a day for hourly members.
		/// </summary>
		public double[] Data { get; private set; }

		/// <summary>
		/// Runs the simulation for every watched member, daily level before hourly, in the order
		/// of AllMembers.
		/// </summary>
		/// <param name="model">Simulation to run</param>
		/// <returns>One result for each watched member</returns>
		public static ReadOnlyCollection<Result> GetResults(IModelInfo model)
		{
			List<Result> results = new List<Result>();
			addWatched(results, "Z", model.Daily.Input);
			addWatched(results, "G", model.Daily.Intermediate);
			addWatched(results, "Y", model.Daily.Output);
			addWatched(results, "X", model.Daily.State);
			addWatched(results, "B", model.Daily.Parameter);
			if (model.MultipleLevels)
			{
				addWatched(results, "Z", model.Hourly.Input);
				addWatched(results, "G", model.Hourly.Intermediate);
				addWatched(results, "Y", model.Hourly.Output);
				addWatched(results, "X", model.Hourly.State);
				addWatched(results, "B", model.Hourly.Parameter);
			}
			return results.AsReadOnly();
		}

		private static void addWatched(List<Result> results, string type, MemberInfoBase[] members)
		{
			for (int i = 0; i < members.Length; i++)
			{
				if (members[i] != null && members[i].Watch)
				{
					results.Add(new Result { Name = members[i].Definition, VariableType = type, VariableNumber = i, Data = members[i].ToArray() });
				}
			}
		}
	}
}
