/*
 * Shows the status bar's marked, deleted and total counts as three right-docked labels with thin
 * 3D separators. The constructor sets their starting text from Constants, and the three count
 * labels are public so other code can update them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BraviRex.classes;

namespace BraviRex.Controls
{
  /// <summary>
  /// Statistic control for StatusBar.
  /// </summary>
  public class lblStatusBarStatistic : UserControl
  {
    IContainer components;
    public Label lblTotal;
    public Label lblChecked;
    public Label lblDeleted;
    Label separator1;
    Label label3;
    Label label4;

    /// <summary>
    /// Standart constructor.
    /// </summary>
    public lblStatusBarStatistic()
    {
      InitializeComponent();
      lblChecked.Text = Constants.StatusBar_Marcue;
      lblDeleted.Text = Constants.StatusBar_Deleted;
      lblTotal.Text = Constants.StatusBar_Total;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    void InitializeComponent()
    {
      lblTotal = new Label();
      lblChecked = new Label();
      lblDeleted = new Label();
      separator1 = new Label();
      label3 = new Label();
      label4 = new Label();
      SuspendLayout();
      // lblTotal
      lblTotal.AutoSize = true;
      lblTotal.Dock = DockStyle.Right;
      lblTotal.Location = new Point(262, 5);
      lblTotal.Name = "lblTotal";
      lblTotal.Size = new Size(31, 13);
      lblTotal.TabIndex = 0;
      lblTotal.Text = "Total";
      // lblChecked
      lblChecked.AutoSize = true;
      lblChecked.Dock = DockStyle.Right;
      lblChecked.Location = new Point(171, 5);
      lblChecked.Name = "lblChecked";
      lblChecked.Size = new Size(43, 13);
      lblChecked.TabIndex = 1;
      lblChecked.Text = "Marcue";
      // lblDeleted
      lblDeleted.AutoSize = true;
      lblDeleted.Dock = DockStyle.Right;
      lblDeleted.Location = new Point(216, 5);
      lblDeleted.Name = "lblDeleted";
      lblDeleted.Size = new Size(44, 13);
      lblDeleted.TabIndex = 2;
      lblDeleted.Text = "Deleted";
      // separator1
      separator1.BorderStyle = BorderStyle.Fixed3D;
      separator1.Dock = DockStyle.Right;
      separator1.Location = new Point(260, 5);
      separator1.Name = "separator1";
      separator1.Size = new Size(2, 14);
      separator1.TabIndex = 3;
      // label3
      label3.BorderStyle = BorderStyle.Fixed3D;
      label3.Dock = DockStyle.Right;
      label3.Location = new Point(214, 5);
      label3.Name = "label3";
      label3.Size = new Size(2, 14);
      label3.TabIndex = 4;
      // label4
      label4.BorderStyle = BorderStyle.Fixed3D;
      label4.Dock = DockStyle.Right;
      label4.Location = new Point(169, 5);
      label4.Name = "label4";
      label4.Size = new Size(2, 14);
      label4.TabIndex = 5;
      // lblStatusBarStatistic
      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      AutoSize = true;
      Controls.Add(label4);
      Controls.Add(lblChecked);
      Controls.Add(label3);
      Controls.Add(lblDeleted);
      Controls.Add(separator1);
      Controls.Add(lblTotal);
      MinimumSize = new Size(24, 24);
      Name = "lblStatusBarStatistic";
      Padding = new Padding(5);
      Size = new Size(298, 24);
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
