/*
 * Exercises the user-facing paths through xUnit: running the model from the start form's menu, the
 * rename dialog built from a single result, and the CSV and text exports of a result list. The
 * shortRun helper gives the dialog and export tests a fresh, short result list. The last entry of
 * that list is expected by the rename test to be a parameter. Grids, dialogs and menu items are
 * reached by control name through Controls.Find or the Controls indexer.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ModelBase;
using StreamEcosystems.Common;
using StreamEcosystems.Controls;
using StreamEcosystems.Model;
using StreamEcosystems.Results;
using Xunit;

namespace StreamEcosystems.Tests
{
	public class FormTests
	{
		/// <summary>
		/// Ten steps keep each result's data short; watching daily parameter 3 adds it to the
		/// results, and the rename test later reads it back as a parameter.
		/// </summary>
		private static ReadOnlyCollection<Result> shortRun()
		{
			StreamModelInfo model = new StreamModelInfo();
			model.SimulationLength = 10;
			model.Daily.Parameter[3].Watch = true;
			return Result.GetResults(model);
		}

		[Fact]
		public void RunShowsTheEditedModelsValues()
		{
			StartForm form = new StartForm();
			ListBox members = (ListBox)form.Controls.Find("memberList", true)[0];
			StateInfo periphyton = members.Items.OfType<StateInfo>().First();
			// The first member in the list is edited in place on the form's own model, so the run
			// below must use this edit rather than a newly built default model.
			periphyton.StartingValue = 30;

			// Clicking the menu item runs the model and opens the results in a form owned by the
			// start form, which is why OwnedForms.Single is used next.
			form.MainMenuStrip.Items["runToolStripMenuItem"].PerformClick();

			StreamModelInfo expected = new StreamModelInfo();
			expected.Daily.State[1].StartingValue = 30;
			SourceGrid.Grid grid = (SourceGrid.Grid)form.OwnedForms.Single().Controls.Find("grid1", true)[0];
			// Cell [1,1] holds the first value of the first result as text. It must equal a run
			// whose daily state 1 starts at 30 and differ from a default run, which proves the
			// edit reached the simulation.
			Assert.Equal(Result.GetResults(expected)[0].Data[0].ToString(), grid[1, 1].Value);
			Assert.NotEqual(Result.GetResults(new StreamModelInfo())[0].Data[0].ToString(), grid[1, 1].Value);
		}

		[Fact]
		public void RenameDialogShowsTypeNumberAndDocumentation()
		{
			ReadOnlyCollection<Result> results = shortRun();
			ChangeMemberNameDialog state = new ChangeMemberNameDialog(results[0]);
			ChangeMemberNameDialog parameter = new ChangeMemberNameDialog(results.Last());

			Assert.Equal("State", state.Controls["typeBox"].Text);
			Assert.Equal("1", state.Controls["NumberBox"].Text);
			Assert.Equal("http://docs.example/StreamEcosystems/doc/state:x1", state.Controls["docLabel"].Tag);
			Assert.Equal("Parameter", parameter.Controls["typeBox"].Text);
			Assert.Equal("B3 Documentation", parameter.Controls["docLabel"].Text);
			Assert.Equal("http://docs.example/StreamEcosystems/doc/parameters:b3", parameter.Controls["docLabel"].Tag);
		}

		[Fact]
		public void CsvExportWritesTheRenamedHeaderAndEveryIntervalthRow()
		{
			ReadOnlyCollection<Result> results = shortRun();
			results[0].Name = "Algae";
			FileInfo file = new FileInfo(Path.GetTempFileName());

			Assert.True(SimulationFile.CsvExport(file, results, 3));
			string[] lines = File.ReadAllLines(file.FullName);

			Assert.Equal(5, lines.Length);
			// The header carries the new name set on the result, followed by a tab before the
			// comma separator.
			Assert.StartsWith("Algae\t,", lines[0]);
			Assert.StartsWith(results[0].Data[3] + "," + results[1].Data[3] + ",", lines[2]);

			// A decimal comma in the culture must not add columns.
			TableTests.withDecimalComma(() => SimulationFile.CsvExport(file, results, 3));
			// The output must be identical line for line, so numbers are not written with the
			// culture's comma.
			Assert.Equal(lines, File.ReadAllLines(file.FullName));
		}

		[Fact]
		public void TxtExportSeparatesRowsByTabsAndNoResultsExportNothing()
		{
			ReadOnlyCollection<Result> results = shortRun();
			FileInfo file = new FileInfo(Path.GetTempFileName());

			Assert.True(SimulationFile.TxtExport(file, results, 5));
			string[] lines = File.ReadAllLines(file.FullName);

			Assert.Equal(3, lines.Length);
			Assert.Equal(results[0].Data[5].ToString(), lines[2].Split('\t')[0]);
			ReadOnlyCollection<Result> none = new ReadOnlyCollection<Result>(new Result[0]);
			// With an empty result list both exports return false.
			Assert.False(SimulationFile.CsvExport(file, none, 1));
			Assert.False(SimulationFile.TxtExport(file, none, 1));
		}
	}
}
