/*
 * Checks the model layer: running a model into results, saving a simulation file and reading it
 * back, caching of table data, and member listing for a level without members. Each file test
 * creates its own GUID-named folder under the temp path, so tests do not share files. The nested
 * classes build a model whose hourly field is replaced after the base constructor runs. The
 * replacement level's Clone returns itself, and the test checks that it contributes no members to
 * AllMembers.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ModelBase;
using StreamEcosystems.Common;
using StreamEcosystems.Model;
using StreamEcosystems.Results;
using Xunit;

namespace StreamEcosystems.Tests
{
	public class ModelTests
	{
		private static string tempFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			return folder;
		}

		private class HourlyWithoutMembers : Hourly
		{
			public override object Clone()
			{
				// Returning this instance means any clone of the level is the same object, so the
				// substitute is never swapped for a fresh copy.
				return this;
			}
		}

		private class ModelWithEmptyHourlyLevel : StreamModelInfo
		{
			public ModelWithEmptyHourlyLevel()
			{
				// The base constructor has already run here, so this overwrites the normal hourly
				// level it set up.
				this.hourly = new HourlyWithoutMembers();
			}
		}

		[Fact]
		public void RunGivesTheWatchedMembersValuesFromTheModel()
		{
			StreamModelInfo model = new StreamModelInfo();
			model.Hourly.State[1].Watch = true;
			ReadOnlyCollection<Result> results = Result.GetResults(model);

			// The 14 daily states, then the hourly state.
			Assert.Equal(15, results.Count);
			Assert.Equal("X", results[0].VariableType);
			Assert.Equal(1, results[0].VariableNumber);
			Assert.Equal("Periphyton (g/m2)", results[0].Name);
			// Reading the members after the run shows the default starting value is still 10, so
			// the run did not write back into the model.
			Assert.Equal(10, model.Daily.State[1].StartingValue);
			// A default run has 360 daily steps, and the first and last periphyton values must
			// differ, so the state actually evolves.
			Assert.Equal(360, results[0].Data.Length);
			Assert.NotEqual(results[0].Data[0], results[0].Data[359]);
			// The hourly state has 16 values per daily step: 360 × 16 = 5760, the same length as
			// the hourly table in TableTests.
			Assert.Equal(360 * 16, results[14].Data.Length);

			StreamModelInfo changed = new StreamModelInfo();
			changed.Daily.Parameter[2].Value = 0.5;
			// Changing daily parameter 2 alone must move the final value, which shows parameters
			// feed into the run.
			Assert.NotEqual(results[0].Data[359], Result.GetResults(changed)[0].Data[359]);

			model.SimulationLength = 30;
			Assert.Equal(30, Result.GetResults(model)[0].Data.Length);
		}

		[Fact]
		public void SavedSimulationReadsBackTheSame()
		{
			string folder = tempFolder();
			// The table is copied next to the .sim file, so the save can refer to it by file name
			// alone.
			File.Copy(Path.Combine(StartForm.WorkingFolder, "Default Tables", "light.txt"), Path.Combine(folder, "mylight.txt"));
			StreamModelInfo model = new StreamModelInfo();
			model.Daily.Parameter[11].Value = 2.5;
			model.Hourly.Parameter[2].Value = 0.75;
			model.Daily.State[3].StartingValue = 33;
			model.Daily.State[5].Watch = false;
			model.Daily.Intermediate[2].Watch = true;
			model.Hourly.State[1].Watch = true;
			model.SimulationInterval = 5;
			model.SimulationLength = 100;
			model.Daily.Table[0].Location = folder + @"\mylight.txt";
			FileInfo file = new FileInfo(Path.Combine(folder, "a.sim"));

			Assert.True(SimulationFile.Save(file, model));
			string text = File.ReadAllText(file.FullName);
			// A table in the file's folder is stored by name only, and an unchanged table is
			// stored as the *DEFAULT* marker.
			Assert.Contains("TABLE(1)=mylight.txt", text);
			Assert.Contains("TABLE(2)=*DEFAULT*", text);

			IModelInfo read = SimulationFile.Read(file, new StreamModelInfo());
			Assert.Equal(5, read.SimulationInterval);
			Assert.Equal(100, read.SimulationLength);
			// Watch flags are compared position by position, with null slots in AllMembers kept as
			// null, so any gaps must line up as well.
			Assert.Equal(model.AllMembers.Select(m => m == null ? null : (bool?)m.Watch), read.AllMembers.Select(m => m == null ? null : (bool?)m.Watch));
			Assert.Equal(model.AllMembers.OfType<ParameterInfo>().Select(p => p.Value), read.AllMembers.OfType<ParameterInfo>().Select(p => p.Value));
			Assert.Equal(model.AllMembers.OfType<StateInfo>().Select(s => s.StartingValue), read.AllMembers.OfType<StateInfo>().Select(s => s.StartingValue));
			Assert.Equal(model.Daily.Table.Select(t => t.Location), read.Daily.Table.Select(t => t.Location));

			// A table outside the file's folder, saved and read where the decimal separator is a comma.
			string outside = Path.Combine(tempFolder(), "outside.txt");
			File.Copy(Path.Combine(folder, "mylight.txt"), outside);
			model.Daily.Table[0].Location = outside;
			TableTests.withDecimalComma(() => Assert.True(SimulationFile.Save(file, model)));
			TableTests.withDecimalComma(() => read = SimulationFile.Read(file, new StreamModelInfo()));
			// A table in another folder is stored and restored with its full path.
			Assert.Equal(outside, read.Daily.Table[0].Location);
			Assert.Equal(model.AllMembers.OfType<ParameterInfo>().Select(p => p.Value), read.AllMembers.OfType<ParameterInfo>().Select(p => p.Value));
			Assert.Equal(model.AllMembers.OfType<StateInfo>().Select(s => s.StartingValue), read.AllMembers.OfType<StateInfo>().Select(s => s.StartingValue));
		}

		[Fact]
		public void FileOfAnotherModelThrowsAndMalformedFileGivesNull()
		{
			string folder = tempFolder();
			string other = Path.Combine(folder, "other.sim");
			File.WriteAllText(other, "MODELID=" + Guid.NewGuid() + "\nLEVEL=1\n");
			string malformed = Path.Combine(folder, "malformed.sim");
			// This file has no MODELID line and an IB(1:2) entry that is not a valid member line.
			File.WriteAllText(malformed, "LEVEL=1\nIB(1:2)=0.5\n");

			// A MODELID that is a fresh GUID cannot match this model, so Read throws. The
			// malformed file makes Read return null rather than throw.
			Assert.Throws<FormatException>(() => SimulationFile.Read(new FileInfo(other), new StreamModelInfo()));
			Assert.Null(SimulationFile.Read(new FileInfo(malformed), new StreamModelInfo()));
		}

		[Fact]
		public void TableIsReadOnceUntilClearData()
		{
			string path = Path.Combine(tempFolder(), "t.txt");
			File.WriteAllText(path, string.Join(",", Enumerable.Repeat("1", 360)));
			StreamModelInfo model = new StreamModelInfo();
			model.Daily.Table[1].Location = path;

			// The first access to Data loads the file. Rewriting the file afterward leaves the
			// cached values in place until ClearData discards them.
			Assert.Equal(1, model.Daily.Table[1].Data[0]);
			File.WriteAllText(path, string.Join(",", Enumerable.Repeat("2", 360)));
			Assert.Equal(1, model.Daily.Table[1].Data[0]);
			model.ClearData();
			Assert.Equal(2, model.Daily.Table[1].Data[0]);
		}

		[Fact]
		public void LevelWithoutMembersOrTablesIsSizedAndListsNoMembers()
		{
			ModelWithEmptyHourlyLevel model = new ModelWithEmptyHourlyLevel();
			model.SimulationLength = 30;

			Daily daily = model.Daily;
			// Only the five daily member arrays are counted, so the empty hourly level must add no
			// members and must not cause AllMembers to throw.
			Assert.Equal(daily.Input.Length + daily.Intermediate.Length + daily.Output.Length + daily.State.Length + daily.Parameter.Length, model.AllMembers.Count());
		}

		[Fact]
		public void MemberShowsThePlaceholderFormulaPicture()
		{
			Assert.NotNull(new StreamModelInfo().Daily.State[1].FormulaImage);
		}
	}
}
