namespace StreamEcosystems
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;
    using Common;
    using Controls;
    using Model;
    using ModelBase;
    using Results;

    /// <summary>
    ///   The main window: the model's members and their settings, the simulation file, and the run.
    /// </summary>
    public partial class StartForm : Form
    {
        /// <summary>
        ///   The folder the program runs from, where the Default Tables folder ships.
        /// </summary>
        public static readonly string WorkingFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');

        private readonly StreamModelInfo model = new StreamModelInfo();

        /// <summary>
        ///   Initializes a new instance of the <see cref="StartForm"/> class.
        /// </summary>
        public StartForm()
        {
            this.InitializeComponent();
            this.Text = this.model.ToString();
            this.memberList.Items.AddRange(this.model.AllMembers.Where(member => member != null).ToArray());
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using var od = new OpenFileDialog
            {
                Filter = "Simulation parameters (*.sim)|*.sim|All files (*.*)|*.*",
            };
            if (od.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                if (SimulationFile.Read(new FileInfo(od.FileName), this.model) == null)
                {
                    MessageBox.Show("The simulation file could not be read.", "Error opening simulation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (FormatException)
            {
                MessageBox.Show("The simulation file was made for another model.", "Error opening simulation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            this.propertyGrid1.Refresh();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using var sd = new SaveFileDialog
            {
                Filter = "Simulation parameters (*.sim)|*.sim",
            };
            if (sd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (!SimulationFile.Save(new FileInfo(sd.FileName), this.model))
            {
                MessageBox.Show("Error saving simulation", "Error saving simulation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void runToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each results window runs its own copy, so later edits leave it as it is.
            new ResultsForm((IModelInfo)this.model.Clone()).Show(this);
        }

        private void memberList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.propertyGrid1.SelectedObject = this.memberList.SelectedItem;
        }

        private void memberList_DoubleClick(object sender, EventArgs e)
        {
            MemberInfoBase member = this.memberList.SelectedItem as MemberInfoBase;
            if (member == null)
            {
                return;
            }

            try
            {
                this.showFormula(member);
            }
            catch (FileNotFoundException)
            {
                // WPF's assemblies are missing, as under Mono.
                MessageBox.Show("Showing the formula needs WPF, which this platform does not have.", "Formula", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        ///   Shows the member's formula picture in the WPF FormulaBox. WPF types stay in this
        ///   method, so nothing of WPF loads before the first double-click.
        /// </summary>
        private void showFormula(MemberInfoBase member)
        {
            FormulaBox formulaBox = new FormulaBox();
            formulaBox.LoadImage(member.FormulaImage);
            Form window = new Form
            {
                Text = member.ToString(),
                ClientSize = new Size(320, 160),
                ShowInTaskbar = false,
            };
            window.Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = formulaBox });
            window.Show(this);
        }
    }
}
