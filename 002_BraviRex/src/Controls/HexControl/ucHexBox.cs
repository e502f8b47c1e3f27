/*
 * Shows the bytes of either a whole file-system region or a single file inside a read-only HexBox,
 * with a toolbar for number base, column count, encoding, sector navigation and search, and a
 * status line for the cursor. Init reads the drive explorer's current selection through FSHelper,
 * builds a DynamicFileByteProvider from the reported path, offset, length and bytes per sector,
 * and gives it to the view. The navigation handlers read ByteProvider and SectorSize from the
 * view, so they depend on Init having run. The view's line and position events keep the sector box
 * and the cursor label up to date, and Find Next reuses the public fp parameters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Be.Windows.Forms;
using RenveTec;
using BraviRex.Properties;
using BraviRex.classes.FileSystem;

namespace BraviRex.Controls.HexControl
{
  /// <summary>
  /// Hex viewer control.
  /// </summary>
  public class ucHexBox : UserControl
  {
    /// <summary>
    /// Is valid HexBox init.
    /// </summary>
    public bool IsInit;

    /// <summary>
    /// Tab page
    /// </summary>
    public ucTab btn;

    /// <summary>
    /// Supplies the current selection (fsi), FS_total and the ShowDriveHex flag that Init reads.
    /// </summary>
    ucDriveExplorer drvE;

    IContainer components;
    PictureBox pictureBox1;
    Panel panel1;
    Label lblCrsr;
    Label label1;
    public HexBox hexBoxView;
    Label label2;
    ToolStripComboBox IsHexComboBox;
    ToolStripSeparator toolStripSeparator1;
    ToolStripLabel toolStripLabel2;
    ToolStripButton toolStripButton1;
    ToolStripButton toolStripButton2;
    ToolStripSeparator toolStripSeparator2;
    ToolStripLabel sectorLabel;
    ToolStripTextBox sectorCount;
    ToolStripButton toolStripButton3;
    ToolStripSeparator toolStripSeparator4;
    ToolStripComboBox ComboCodePage;
    ToolStrip toolStrip1;
    ToolStripButton toolStripButton4;
    ToolStripButton toolStripButton5;
    ToolStripButton toolStripButton6;
    ToolStripButton toolStripButton7;
    ToolStripSeparator toolStripSeparator3;
    ToolStripLabel lblSectorsOf;
    ToolStripSeparator toolStripSeparator5;
    ToolStripButton tbHexFind;
    ToolStripButton tbHexNext;

    /// <summary>
    /// HexBox constructor
    /// </summary>
    /// <param name="_drvE">Drive Explorer window</param>
    public ucHexBox(ucDriveExplorer _drvE)
    {
      drvE = _drvE;
      // Must run before the label assignments below, because it creates the toolbar items they
      // write to.
      InitializeComponent();

      DoubleBuffered = true;
      toolStripLabel2.Text = Constants.Hex_lblColumn;
      sectorLabel.Text = Constants.Hex_lblSector;
      lblSectorsOf.Text = Constants.Hex_lblOf;
      tbHexFind.Text = Constants.Hex_btnFind;
      tbHexNext.Text = Constants.Hex_btnNext;

      lblCrsr.Text = Constants.Hex_lblCursorPos;
    }
    /// <summary>
    /// initilizee HexBox
    /// </summary>
    /// <param name="isDrive">is HexBox drive?</param>
    public void Init(FileInformation _fi, bool isDrive)
    {
      // If an exception is thrown, it is logged and the view keeps its previous provider, but the
      // rest of Init still runs and sets IsInit.
      DynamicFileByteProvider dynamicFileByteProvider;
      if (isDrive)
      {
        drvE.ShowDriveHex = true;
        try
        {
          var _fspol = new FSHelper().GetFileSystemPathOffsetLength(drvE.fsi);

          dynamicFileByteProvider = new DynamicFileByteProvider(_fspol.Path, _fspol.Length, _fspol.Offset, _fspol.BytesPerSector, false, drvE.FS_total, null);
          hexBoxView.ByteProvider = dynamicFileByteProvider;
          // Integer division drops a partial last sector: for example, 1,048,576 bytes at 512
          // bytes per sector gives "of 2048".
          lblSectorsOf.Text = string.Format("of {0}", _fspol.Length / _fspol.BytesPerSector);
        }
        catch (Exception ex)
        {
          frmMain.myForm.logMessages.CreateMessage(ex.ToString(), Logg.LogMessageType.Error);
        }
      }
      else
      {
        try
        {
          var _fspol = new FSHelper().GetFileSystemPathOffsetLength(drvE.fsi);

          // Uses the file's own size starting at offset 0 and passes the file information to the
          // provider, instead of using the region length and offset.
          dynamicFileByteProvider = new DynamicFileByteProvider(_fspol.Path, _fi.Size, 0, _fspol.BytesPerSector, true, drvE.FS_total, _fi);
          hexBoxView.ByteProvider = dynamicFileByteProvider;
          lblSectorsOf.Text = string.Format(Constants.Hex_of, _fi.Size / _fspol.BytesPerSector);
        }
        catch (Exception ex)
        {
          frmMain.myForm.logMessages.CreateMessage(ex.ToString(), Logg.LogMessageType.Error);
        }
      }
      toolStripLabel2.Text = string.Format(Constants.Hex_Columns, hexBoxView.BytesPerLine);

      if (frmMain.myForm != null)
      {
        // Repaints the view whenever the main window moves. Removed first, so a second Init call
        // keeps a single handler; Dispose removes it.
        frmMain.myForm.LocationChanged -= myForm_LocationChanged;
        frmMain.myForm.LocationChanged += myForm_LocationChanged;
      }

      // Setting the index raises IsHexComboBox_SelectedIndexChanged, which writes the same value
      // back to IsHex.
      IsHexComboBox.SelectedIndex = hexBoxView.IsHex ? 0 : 1;

      // Replaces the designer items with the same three entries; selecting index 0 then raises
      // ComboCodePage_SelectedIndexChanged and resets the view to ASCII.
      ComboCodePage.Items.Clear();
      ComboCodePage.Items.Add("ASCII");
      ComboCodePage.Items.Add("UTF8");
      ComboCodePage.Items.Add("UTF7");

      ComboCodePage.SelectedIndex = 0;
      if (isDrive)
      {
        hexBoxView.BytesPerLine = 16;
      }

      IsInit = true;
    }

    /// <summary>
    /// Decrease columns count.
    /// </summary>
    void toolStripButton1_Click(object sender, EventArgs e)
    {
      // Halving stops at 8: from 32 it goes to 16, then 8, and the next click returns early.
      if (hexBoxView.BytesPerLine < 9)
        return;
      hexBoxView.BytesPerLine = hexBoxView.BytesPerLine / 2;
      toolStripLabel2.Text = string.Format(Constants.Hex_Columns, hexBoxView.BytesPerLine);
    }

    /// <summary>
    /// Increase columns count.
    /// </summary>
    void toolStripButton2_Click(object sender, EventArgs e)
    {
      // Doubling stops at 32: from 8 it goes to 16, then 32, and the next click returns early.
      if (hexBoxView.BytesPerLine > 31)
        return;
      hexBoxView.BytesPerLine = hexBoxView.BytesPerLine * 2;
      toolStripLabel2.Text = string.Format(Constants.Hex_Columns, hexBoxView.BytesPerLine);
    }

    /// <summary>
    /// Handle changes in sector count.
    /// </summary>
    void sectorCount_TextChanged(object sender, EventArgs e)
    {
      try
      {
        // The parsed value is thrown away; the call only checks that the text is a valid Int64, so
        // empty, non-numeric or too-large text turns the box pink.
        Convert.ToInt64(sectorCount.Text);
        sectorCount.BackColor = SystemColors.Window;
      }
      catch
      {
        sectorCount.BackColor = System.Drawing.Color.LightPink;
      }
    }

    /// <summary>
    /// Handle changes in current sector.
    /// </summary>
    void hexBoxView_CurrentLineChangedM(object sender, EventArgs e)
    {
      if (hexBoxView.BytesPerLine == 0)
      {
        frmMain.myForm.logMessages.CreateMessage(Constants.Hex_BytesPerLine, Logg.LogMessageType.Error);
        return;
      }
      // This check prevents the division below from dividing by zero; on a zero value it logs and
      // leaves the sector box unchanged.
      if (hexBoxView.SectorSize == 0)
      {
        frmMain.myForm.logMessages.CreateMessage(Constants.Hex_SectorSize, Logg.LogMessageType.Error);
        return;
      }
      // For example, CurrentLineM 1536 with SectorSize 512 gives "3". Setting Text also runs
      // sectorCount_TextChanged.
      sectorCount.Text = (hexBoxView.CurrentLineM / hexBoxView.SectorSize).ToString();
    }

    /// <summary>
    /// Go to specific sector.
    /// </summary>
    void toolStripButton3_Click(object sender, EventArgs e)
    {
      try
      {
        // For sector text 10 and SectorSize 512, the view first scrolls to byte 7680 (five sectors
        // past the target) and then back to byte 5120.
        if (hexBoxView.CurrentLineM / hexBoxView.SectorSize < Convert.ToInt64(sectorCount.Text) * hexBoxView.SectorSize)
        {
          hexBoxView.ScrollByteIntoView(Convert.ToInt64(sectorCount.Text) * hexBoxView.SectorSize + 5 * hexBoxView.SectorSize);
        }
        hexBoxView.ScrollByteIntoView(Convert.ToInt64(sectorCount.Text) * hexBoxView.SectorSize);
      }
      catch
      {
        // Any exception, such as non-numeric text or a zero SectorSize, sends the view back to
        // byte 0.
        hexBoxView.ScrollByteIntoView(0);
      }
    }

    /// <summary>
    /// Enter event handler for sector changing.
    /// </summary>
    void sectorCount_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        toolStripButton3_Click(sender, new EventArgs());
      }
    }

    /// <summary>
    /// Close hex explorer.
    /// </summary>
    void pictureBox1_Click(object sender, EventArgs e)
    {
      frmMain.myForm.hexViewVisible = false;
    }

    /// <summary>
    /// Select code style.
    /// </summary>
    void ComboCodePage_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Any index outside 0 to 2, such as -1, leaves the encoding unchanged; the other cases
      // redraw the view in the new encoding.
      switch (ComboCodePage.SelectedIndex)
      {
        case 0: // ASCII
          {
            hexBoxView._codeSymbol = HexBox.EncodingSimbol.ASCII;
            hexBoxView.Invalidate();
            break;
          }
        case 1: // UTF8
          {
            hexBoxView._codeSymbol = HexBox.EncodingSimbol.UTF8;
            hexBoxView.Invalidate();
            break;
          }
        case 2: // UTF7
          {
            hexBoxView._codeSymbol = HexBox.EncodingSimbol.UTF7;
            hexBoxView.Invalidate();
            break;
          }
        default:
          break;
      }
    }

    void UpdateCursInfo()
    {
      lblCrsr.Text = string.Format(Constants.Hex_Cursor,
        hexBoxView.CurrentLine, hexBoxView.CurrentPositionInLine, hexBoxView.CurrentLine * hexBoxView.BytesPerLine - (hexBoxView.BytesPerLine - hexBoxView.CurrentPositionInLine));

    }

    void hexBoxView_CurrentLineChanged(object sender, EventArgs e)
    {
      UpdateCursInfo();
    }

    void hexBoxView_CurrentPositionInLineChanged(object sender, EventArgs e)
    {
      UpdateCursInfo();
    }

    void IsHexComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Index 0 is "Hex" and index 1 is "Dec".
      hexBoxView.IsHex = (IsHexComboBox.SelectedIndex == 0);
    }

    void toolStripButton4_Click(object sender, EventArgs e)
    {
      hexBoxView.ScrollByteIntoView(0);
    }

    void toolStripButton7_Click(object sender, EventArgs e)
    {
      // Scrolls to Length, which is one past the last byte.
      hexBoxView.ScrollByteIntoView(hexBoxView.ByteProvider.Length);
    }

    void toolStripButton5_Click(object sender, EventArgs e)
    {
      var currSector = hexBoxView.CurrentLineM / hexBoxView.SectorSize;
      // At sector 0 the view stays put instead of going to a negative offset; from sector 4 it
      // goes to byte 3 × SectorSize.
      var prevSector = currSector - 1 < 0 ? currSector : currSector - 1;
      hexBoxView.ScrollByteIntoView(prevSector * hexBoxView.SectorSize);
    }

    void toolStripButton6_Click(object sender, EventArgs e)
    {
      // First jumps ten sectors while (currSector + 10) × 512 still fits in the length, then reads
      // the position again and steps one more sector. Both bounds use 512 bytes per sector, but
      // the scroll targets use SectorSize.
      long currSector = hexBoxView.CurrentLineM / hexBoxView.SectorSize, nextSector = 0;

      if ((currSector + 10) * 512 <= hexBoxView.ByteProvider.Length)
      {
        nextSector = (currSector + 10) * 512 > hexBoxView.ByteProvider.Length ? currSector : currSector + 10;
        hexBoxView.ScrollByteIntoView(nextSector * hexBoxView.SectorSize);
      }
      // Reads CurrentLineM again, since the ten-sector jump above may have moved it.
      currSector = hexBoxView.CurrentLineM / hexBoxView.SectorSize;
      nextSector = (currSector + 1) * 512 > hexBoxView.ByteProvider.Length ? currSector : currSector + 1;
      hexBoxView.ScrollByteIntoView(nextSector * hexBoxView.SectorSize);
    }

    int x;
    void myForm_LocationChanged(object sender, EventArgs e)
    {
      hexBoxView.Refresh();
    }

    /// <summary>
    /// Find in HexBox
    /// </summary>
    void tbHexFind_Click(object sender, EventArgs e)
    {
      // Each click opens another non-modal FindHex, owned by the main form and given this control.
      var f = new FindHex(this);
      f.Show(frmMain.myForm);
    }

    /// <summary>
    /// Find next in HexBox
    /// </summary>
    void tbHexNext_Click(object sender, EventArgs e)
    {
      if (fp.ansi == null)
        return;
      if (fp.ansi == string.Empty)
        return;

      var _d = new byte[fp.ansi.Length];
      var i = 0;

      // Writes the lowercased text back into fp.ansi, so later Find Next calls search for the
      // lowercased text.
      if (!fp.MatchCase) fp.ansi = fp.ansi.ToLower();

      foreach (char c in fp.ansi)
      {
        // Each char keeps only its low 8 bits, so characters above 0xFF do not match their
        // original value.
        _d[i] = (byte)c;
        i++;
      }
      // The search starts just after the current selection: a selection at 100 with length 4
      // searches from 104, so repeated calls move forward.
      hexBoxView.Find(_d, hexBoxView.SelectionStart + hexBoxView.SelectionLength, fp.MatchCase);
    }

    public FindHex.FindParameters fp;

    private void hexBoxView_KeyUp(object sender, KeyEventArgs e)
    {
      // F3 runs Find Next, and Ctrl+F opens the Find dialog.
      if(e.KeyCode==Keys.F3)
      {
        tbHexNext_Click(sender, e);
      }
      if (e.Control && e.KeyCode == Keys.F)
      {
        tbHexFind_Click(sender, e);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      // Unhooks the main form's LocationChanged, so that event no longer refers to this control
      // after disposal.
      if (disposing && frmMain.myForm != null)
      {
        frmMain.myForm.LocationChanged -= myForm_LocationChanged;
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the toolbar, the bottom status panel and the read-only HexBox, and connects every
    /// handler above; the constructor and Init replace the placeholder label texts set here.
    /// </summary>
    void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(ucHexBox));
      pictureBox1 = new PictureBox();
      panel1 = new Panel();
      label1 = new Label();
      lblCrsr = new Label();
      label2 = new Label();
      IsHexComboBox = new ToolStripComboBox();
      toolStripSeparator1 = new ToolStripSeparator();
      toolStripLabel2 = new ToolStripLabel();
      toolStripButton1 = new ToolStripButton();
      toolStripButton2 = new ToolStripButton();
      toolStripSeparator2 = new ToolStripSeparator();
      sectorLabel = new ToolStripLabel();
      sectorCount = new ToolStripTextBox();
      toolStripButton3 = new ToolStripButton();
      toolStripSeparator4 = new ToolStripSeparator();
      ComboCodePage = new ToolStripComboBox();
      toolStrip1 = new ToolStrip();
      lblSectorsOf = new ToolStripLabel();
      toolStripButton4 = new ToolStripButton();
      toolStripButton5 = new ToolStripButton();
      toolStripButton6 = new ToolStripButton();
      toolStripButton7 = new ToolStripButton();
      toolStripSeparator3 = new ToolStripSeparator();
      tbHexFind = new ToolStripButton();
      tbHexNext = new ToolStripButton();
      toolStripSeparator5 = new ToolStripSeparator();
      hexBoxView = new HexBox();
      ((ISupportInitialize)pictureBox1).BeginInit();
      panel1.SuspendLayout();
      toolStrip1.SuspendLayout();
      SuspendLayout();
      // pictureBox1
      pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      pictureBox1.Cursor = Cursors.Hand;
      pictureBox1.Image = Resources.error;
      pictureBox1.Location = new Point(841, 7);
      pictureBox1.Name = "pictureBox1";
      pictureBox1.Size = new Size(16, 16);
      pictureBox1.TabIndex = 3;
      pictureBox1.TabStop = false;
      pictureBox1.Visible = false;
      pictureBox1.Click += pictureBox1_Click;
      // panel1
      panel1.Controls.Add(label1);
      panel1.Controls.Add(lblCrsr);
      panel1.Dock = DockStyle.Bottom;
      panel1.Location = new Point(0, 241);
      panel1.Name = "panel1";
      panel1.Size = new Size(864, 24);
      panel1.TabIndex = 4;
      // label1
      label1.BorderStyle = BorderStyle.Fixed3D;
      label1.Dock = DockStyle.Top;
      label1.Location = new Point(0, 0);
      label1.Name = "label1";
      label1.Size = new Size(864, 2);
      label1.TabIndex = 1;
      // lblCrsr
      lblCrsr.AutoSize = true;
      lblCrsr.Location = new Point(3, 6);
      lblCrsr.Name = "lblCrsr";
      lblCrsr.Size = new Size(130, 13);
      lblCrsr.TabIndex = 0;
      lblCrsr.Text = "Cursor position Ln 0  Col 0";
      // label2
      label2.BorderStyle = BorderStyle.Fixed3D;
      label2.Dock = DockStyle.Top;
      label2.Location = new Point(0, 32);
      label2.Name = "label2";
      label2.Size = new Size(864, 2);
      label2.TabIndex = 5;
      // IsHexComboBox
      IsHexComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      IsHexComboBox.Items.AddRange(new object[] { "Hex", "Dec" });
      IsHexComboBox.Name = "IsHexComboBox";
      IsHexComboBox.Size = new Size(80, 22);
      IsHexComboBox.SelectedIndexChanged += IsHexComboBox_SelectedIndexChanged;
      // toolStripSeparator1
      toolStripSeparator1.Name = "toolStripSeparator1";
      toolStripSeparator1.Size = new Size(6, 22);
      // toolStripLabel2
      toolStripLabel2.Image = Resources.column;
      toolStripLabel2.Name = "toolStripLabel2";
      toolStripLabel2.Size = new Size(86, 19);
      toolStripLabel2.Text = "Columns 16";
      // toolStripButton1
      toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
      toolStripButton1.ImageTransparentColor = Color.Magenta;
      toolStripButton1.Name = "toolStripButton1";
      toolStripButton1.Size = new Size(23, 19);
      toolStripButton1.Text = "-";
      toolStripButton1.Click += toolStripButton1_Click;
      // toolStripButton2
      toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Text;
      toolStripButton2.ImageTransparentColor = Color.Magenta;
      toolStripButton2.Name = "toolStripButton2";
      toolStripButton2.Size = new Size(23, 19);
      toolStripButton2.Text = "+";
      toolStripButton2.Click += toolStripButton2_Click;
      // toolStripSeparator2
      toolStripSeparator2.Name = "toolStripSeparator2";
      toolStripSeparator2.Size = new Size(6, 22);
      // sectorLabel
      sectorLabel.Image = Resources.dot_chart;
      sectorLabel.Name = "sectorLabel";
      sectorLabel.Size = new Size(56, 19);
      sectorLabel.Text = "Sector";
      // sectorCount
      sectorCount.AutoSize = false;
      sectorCount.Name = "sectorCount";
      sectorCount.Size = new Size(80, 23);
      sectorCount.KeyDown += sectorCount_KeyDown;
      sectorCount.TextChanged += sectorCount_TextChanged;
      // toolStripButton3
      toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Text;
      toolStripButton3.Image = (Image)resources.GetObject("toolStripButton3.Image");
      toolStripButton3.ImageTransparentColor = Color.Magenta;
      toolStripButton3.Name = "toolStripButton3";
      toolStripButton3.Size = new Size(23, 19);
      toolStripButton3.Text = ">";
      toolStripButton3.Click += toolStripButton3_Click;
      // toolStripSeparator4
      toolStripSeparator4.Name = "toolStripSeparator4";
      toolStripSeparator4.Size = new Size(6, 22);
      // ComboCodePage
      ComboCodePage.DropDownStyle = ComboBoxStyle.DropDownList;
      ComboCodePage.Items.AddRange(new object[] { "ASCII", "UTF8", "UTF7" });
      ComboCodePage.Name = "ComboCodePage";
      ComboCodePage.Size = new Size(121, 22);
      ComboCodePage.SelectedIndexChanged += ComboCodePage_SelectedIndexChanged;
      // toolStrip1
      toolStrip1.AutoSize = false;
      toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
      toolStrip1.Items.AddRange(new ToolStripItem[]
      {
        IsHexComboBox, toolStripSeparator1, toolStripLabel2, toolStripButton1, toolStripButton2,
        toolStripSeparator2, sectorLabel, sectorCount, toolStripButton3, lblSectorsOf,
        toolStripSeparator4, toolStripButton4, toolStripButton5, toolStripButton6, toolStripButton7,
        toolStripSeparator3, tbHexFind, tbHexNext, toolStripSeparator5, ComboCodePage
      });
      toolStrip1.Location = new Point(0, 0);
      toolStrip1.MinimumSize = new Size(0, 32);
      toolStrip1.Name = "toolStrip1";
      toolStrip1.Padding = new Padding(5);
      toolStrip1.Size = new Size(864, 32);
      toolStrip1.TabIndex = 1;
      toolStrip1.Text = "toolStrip1";
      // lblSectorsOf
      lblSectorsOf.Name = "lblSectorsOf";
      lblSectorsOf.Size = new Size(27, 19);
      lblSectorsOf.Text = "of 0";
      // toolStripButton4
      toolStripButton4.DisplayStyle = ToolStripItemDisplayStyle.Image;
      toolStripButton4.Image = Resources.home;
      toolStripButton4.ImageTransparentColor = Color.Magenta;
      toolStripButton4.Name = "toolStripButton4";
      toolStripButton4.Size = new Size(23, 19);
      toolStripButton4.Text = "Go to home";
      toolStripButton4.Click += toolStripButton4_Click;
      // toolStripButton5
      toolStripButton5.DisplayStyle = ToolStripItemDisplayStyle.Image;
      toolStripButton5.Image = Resources.back;
      toolStripButton5.ImageTransparentColor = Color.Magenta;
      toolStripButton5.Name = "toolStripButton5";
      toolStripButton5.Size = new Size(23, 19);
      toolStripButton5.Text = "Previos sector";
      toolStripButton5.Click += toolStripButton5_Click;
      // toolStripButton6
      toolStripButton6.DisplayStyle = ToolStripItemDisplayStyle.Image;
      toolStripButton6.Image = Resources.next;
      toolStripButton6.ImageTransparentColor = Color.Magenta;
      toolStripButton6.Name = "toolStripButton6";
      toolStripButton6.Size = new Size(23, 19);
      toolStripButton6.Text = "Next sector";
      toolStripButton6.Click += toolStripButton6_Click;
      // toolStripButton7
      toolStripButton7.DisplayStyle = ToolStripItemDisplayStyle.Image;
      toolStripButton7.Image = Resources.end;
      toolStripButton7.ImageTransparentColor = Color.Magenta;
      toolStripButton7.Name = "toolStripButton7";
      toolStripButton7.Size = new Size(23, 19);
      toolStripButton7.Text = "Go to end";
      toolStripButton7.Click += toolStripButton7_Click;
      // toolStripSeparator3
      toolStripSeparator3.Name = "toolStripSeparator3";
      toolStripSeparator3.Size = new Size(6, 22);
      // tbHexFind
      tbHexFind.Image = Resources.find_small;
      tbHexFind.ImageTransparentColor = Color.Magenta;
      tbHexFind.Name = "tbHexFind";
      tbHexFind.Size = new Size(50, 19);
      tbHexFind.Text = "Find";
      tbHexFind.Click += tbHexFind_Click;
      // tbHexNext
      tbHexNext.Image = Resources.find_next;
      tbHexNext.ImageTransparentColor = Color.Magenta;
      tbHexNext.Name = "tbHexNext";
      tbHexNext.Size = new Size(51, 19);
      tbHexNext.Text = "Next";
      tbHexNext.Click += tbHexNext_Click;
      // toolStripSeparator5
      toolStripSeparator5.Name = "toolStripSeparator5";
      toolStripSeparator5.Size = new Size(6, 22);
      // hexBoxView
      hexBoxView._codeSymbol = HexBox.EncodingSimbol.ASCII;
      hexBoxView.BackColor = SystemColors.Window;
      hexBoxView.BorderStyle = BorderStyle.None;
      hexBoxView.Dock = DockStyle.Fill;
      hexBoxView.Font = new Font("Arial", 9f);
      hexBoxView.IsHex = false;
      hexBoxView.LineInfoForeColor = Color.White;
      hexBoxView.LineInfoVisible = true;
      hexBoxView.Location = new Point(0, 32);
      hexBoxView.Name = "hexBoxView";
      hexBoxView.ReadOnly = true;
      hexBoxView.SelectionBackColor = Color.RoyalBlue;
      hexBoxView.ShadowSelectionColor = Color.RoyalBlue;
      hexBoxView.Size = new Size(864, 209);
      hexBoxView.StringViewVisible = true;
      hexBoxView.TabIndex = 2;
      hexBoxView.UseFixedBytesPerLine = true;
      hexBoxView.VScrollBarVisible = true;
      hexBoxView.CurrentLineChanged += hexBoxView_CurrentLineChanged;
      hexBoxView.CurrentLineChangedM += hexBoxView_CurrentLineChangedM;
      hexBoxView.CurrentPositionInLineChanged += hexBoxView_CurrentPositionInLineChanged;
      hexBoxView.KeyUp += hexBoxView_KeyUp;
      // ucHexBox
      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      BorderStyle = BorderStyle.FixedSingle;
      Controls.Add(label2);
      Controls.Add(pictureBox1);
      Controls.Add(hexBoxView);
      Controls.Add(toolStrip1);
      Controls.Add(panel1);
      Name = "ucHexBox";
      Size = new Size(864, 265);
      ((ISupportInitialize)pictureBox1).EndInit();
      panel1.ResumeLayout(false);
      panel1.PerformLayout();
      toolStrip1.ResumeLayout(false);
      toolStrip1.PerformLayout();
      ResumeLayout(false);
    }
  }
}
