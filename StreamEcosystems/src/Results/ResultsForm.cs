/*
 * Shows simulation output in a grid with one column per result and one row per sampled time step.
 * The constructor builds the grid from the model's results. Double-clicking a column header
 * renames its result through a dialog. The Export menu passes the same result list and the model's
 * interval to the CSV or text exporter.
 */
namespace StreamEcosystems.Results
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows.Forms;
    using Common;
    using ModelBase;
    using SourceGrid.Cells;
    using SourceGrid.Cells.Controllers;
    using StreamEcosystems.Controls;
    using ColumnHeader = SourceGrid.Cells.ColumnHeader;

    /// <summary>
    ///   Simulation results
    /// </summary>
    public partial class ResultsForm : Form
    {
        /// <summary>
        /// Result objects behind the columns, in column order; column i + 1 shows results[i].
        /// </summary>
        private readonly ReadOnlyCollection<Result> results;
        /// <summary>
        /// Kept so an export can pass the sampling interval.
        /// </summary>
        private readonly IModelInfo sim;

        /// <summary>
        ///   Initializes a new instance of the <see cref="ResultsForm"/> class.
        /// </summary>
        /// <param name="simulation">The simulation results.</param>
        public ResultsForm(IModelInfo simulation)
        {
            this.sim = simulation;
            this.InitializeComponent();
            this.results = Result.GetResults(simulation);
            this.grid1.BorderStyle = BorderStyle.FixedSingle;
            // Column 0 holds the time labels, so there is one more column than there are results.
            this.grid1.ColumnsCount = this.results.Count + 1;
            this.grid1.Rows.Insert(0);
            this.grid1[0, 0] = new Header();
            for (int i = 0; i < this.results.Count; ++i)
            {
                this.grid1[0, i + 1] = new ColumnHeader(this.results[i].Name);
                // Swaps header sorting for renaming, so a double-click opens the rename dialog.
                this.grid1[0, i + 1].RemoveController(SortableHeader.Default);
                this.grid1[0, i + 1].AddController(new RenameController(this.results[i]));
            }

            // Integer division gives the index of the last sample; for a length of 100 and an
            // interval of 10 it is 10, so rows for t = 0 to 10 (11 rows) follow the header.
            int simLen = simulation.SimulationLength / simulation.SimulationInterval;
            for (int t = 0; t <= simLen; ++t)
            {
                this.grid1.Rows.Insert(t + 1);
                this.grid1[t + 1, 0] = new RowHeader((t * simulation.SimulationInterval).ToString());
                for (int i = 0; i < this.results.Count; ++i)
                {
                    // The index is capped at length − 1; in the example, the last row (time 100)
                    // reads Data[99].
                    this.grid1[t + 1, i + 1] = new Cell(this.results[i].Data[Math.Min(t * simulation.SimulationInterval, simulation.SimulationLength - 1)].ToString());
                }
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using var sd = new SaveFileDialog
            {
                Filter = "Comma separated values (*.csv)|*.csv|Text file (*.txt)|*.txt",
            };
            if (sd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // FilterIndex counts from 1, so 1 is CSV and any other choice exports as text.
            if (sd.FilterIndex == 1)
            {
                if (!SimulationFile.CsvExport(new System.IO.FileInfo(sd.FileName), this.results, this.sim.SimulationInterval))
                {
                    MessageBox.Show("Error exporting simulation", "Error exporting simulation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                if (!SimulationFile.TxtExport(new System.IO.FileInfo(sd.FileName), this.results, this.sim.SimulationInterval))
                {
                    MessageBox.Show("Error exporting simulation", "Error exporting simulation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        ///   Renames a column's result when its header is double-clicked.
        /// </summary>
        private class RenameController : ControllerBase
        {
            private readonly Result result;

            public RenameController(Result result)
            {
                this.result = result;
            }

            public override void OnDoubleClick(Cell sender, EventArgs e)
            {
                using (var dialog = new ChangeMemberNameDialog(this.result))
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        this.result.Name = dialog.Title;
                        // Updates both the Result and the header cell text, so they stay in step.
                        sender.Value = dialog.Title;
                    }
                }
            }
        }
    }
}
