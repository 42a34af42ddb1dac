/*
 * Shows a dialog for renaming one Result. The constructor puts its name in the title box, its
 * number in a label, a type word picked from its type letter in another label, and a link label's
 * text and Tag built from that letter and number. The caller reads the edited name through Title,
 * and OK or Cancel sets the dialog result. Clicking the link hands the Tag to Process.Start.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using StreamEcosystems.Results;

namespace StreamEcosystems.Controls
{
	public class ChangeMemberNameDialog : Form
	{
		private IContainer components;
		private Button CancelBtn;
		private LinkLabel docLabel;

		private Label label1;
		private Label label2;
		private Label label5;

		private Label NumberBox;
		private Button OKBtn;
		private TextBox titleBox;
		private Label typeBox;

		public ChangeMemberNameDialog(Result member)
		{
			InitializeComponent();

			titleBox.Text = member.Name;
			NumberBox.Text = member.VariableNumber.ToString();
			// Any other letter leaves the type label empty and the link at its designer text with
			// a null Tag, so clicking it does nothing.
			switch (member.VariableType)
			{
				case "X":
					typeBox.Text = "State";
					// The number label's text is reused, so letter X with number 3 gives "X3
					// Documentation".
					docLabel.Text = "X" + NumberBox.Text + " Documentation";
					docLabel.Tag = "http://docs.example/StreamEcosystems/doc/state:x" + NumberBox.Text;
					break;
				case "Y":
					typeBox.Text = "Output";
					docLabel.Text = "Y" + NumberBox.Text + " Documentation";
					docLabel.Tag = "http://docs.example/StreamEcosystems/doc/output:y" + NumberBox.Text;
					break;
				case "G":
					typeBox.Text = "Intermediate";
					docLabel.Text = "G" + NumberBox.Text + " Documentation";
					docLabel.Tag = "http://docs.example/StreamEcosystems/doc/intermediate:g" + NumberBox.Text;
					break;
				case "Z":
					typeBox.Text = "Input";
					docLabel.Text = "Z" + NumberBox.Text + " Documentation";
					docLabel.Tag = "http://docs.example/StreamEcosystems/doc/input:z" + NumberBox.Text;
					break;
				case "B":
					typeBox.Text = "Parameter";
					docLabel.Text = "B" + NumberBox.Text + " Documentation";
					docLabel.Tag = "http://docs.example/StreamEcosystems/doc/parameters:b" + NumberBox.Text;
					break;
			}
		}

		public string Title
		{
			get { return titleBox.Text; }
		}

		private void DocLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Control ctrl = (Control)sender;
			if (ctrl.Tag != null)
				Process.Start(ctrl.Tag.ToString());
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so only base.Dispose runs here.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			label1 = new Label();
			titleBox = new TextBox();
			OKBtn = new Button();
			CancelBtn = new Button();
			label2 = new Label();
			typeBox = new Label();
			NumberBox = new Label();
			label5 = new Label();
			docLabel = new LinkLabel();
			SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(9, 67);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(27, 13);
			label1.TabIndex = 0;
			label1.Text = "Title";
			// 
			// titleBox
			// 
			titleBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			titleBox.Location = new System.Drawing.Point(62, 64);
			titleBox.Name = "titleBox";
			titleBox.Size = new System.Drawing.Size(245, 20);
			titleBox.TabIndex = 0;
			// 
			// OKBtn
			// 
			OKBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			OKBtn.DialogResult = DialogResult.OK;
			OKBtn.Location = new System.Drawing.Point(12, 123);
			OKBtn.Name = "OKBtn";
			OKBtn.Size = new System.Drawing.Size(86, 23);
			OKBtn.TabIndex = 1;
			OKBtn.Text = "OK";
			OKBtn.UseVisualStyleBackColor = true;
			// 
			// CancelBtn
			// 
			CancelBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			CancelBtn.DialogResult = DialogResult.Cancel;
			CancelBtn.Location = new System.Drawing.Point(221, 123);
			CancelBtn.Name = "CancelBtn";
			CancelBtn.Size = new System.Drawing.Size(86, 23);
			CancelBtn.TabIndex = 2;
			CancelBtn.Text = "Cancel";
			CancelBtn.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(9, 9);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(31, 13);
			label2.TabIndex = 3;
			label2.Text = "Type";
			// 
			// typeBox
			// 
			typeBox.AutoSize = true;
			typeBox.Location = new System.Drawing.Point(59, 9);
			typeBox.Name = "typeBox";
			typeBox.Size = new System.Drawing.Size(0, 13);
			typeBox.TabIndex = 3;
			// 
			// NumberBox
			// 
			NumberBox.AutoSize = true;
			NumberBox.Location = new System.Drawing.Point(59, 38);
			NumberBox.Name = "NumberBox";
			NumberBox.Size = new System.Drawing.Size(0, 13);
			NumberBox.TabIndex = 3;
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(9, 38);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(44, 13);
			label5.TabIndex = 3;
			label5.Text = "Number";
			// 
			// docLabel
			// 
			docLabel.AutoSize = true;
			docLabel.Location = new System.Drawing.Point(12, 96);
			docLabel.Name = "docLabel";
			docLabel.Size = new System.Drawing.Size(95, 13);
			docLabel.TabIndex = 4;
			docLabel.TabStop = true;
			docLabel.Text = "X1 Documentation";
			docLabel.LinkClicked += DocLabel_LinkClicked;
			// 
			// ChangeMemberNameDialog
			// 
			AcceptButton = OKBtn;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = CancelBtn;
			ClientSize = new System.Drawing.Size(319, 158);
			Controls.Add(docLabel);
			Controls.Add(label5);
			Controls.Add(NumberBox);
			Controls.Add(typeBox);
			Controls.Add(label2);
			Controls.Add(CancelBtn);
			Controls.Add(OKBtn);
			Controls.Add(titleBox);
			Controls.Add(label1);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			Name = "ChangeMemberNameDialog";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Change Line Title";
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
