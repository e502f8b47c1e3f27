/*
 * Fills a details-mode list view with a two-column name/value report about one drive object.
 * GenarateListView routes each of the three drive types to its own builder. Each builder collects
 * rows into a local list: bold section headers, property rows indented by four spaces, and blank
 * spacer rows. It then swaps them into the list view in one AddRange between SuspendLayout and
 * ResumeLayout. The list view is a nested ListView subclass that double-buffers and skips
 * background erasing to cut flicker while it redraws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BraviRex.Controls
{
	public partial class ucPhysDriveInfo : UserControl
	{
        
		public ucPhysDriveInfo()
		{
			InitializeComponent();
            // Replaces the designer's "Name" and "Value" captions with the Constants texts; this
            // must follow InitializeComponent, because the columns do not exist before it runs.
            this.listView1.Columns[0].Text = Constants.DriveInfo_clmName;
            this.listView1.Columns[1].Text = Constants.DriveInfo_clmValue;
		}
        /// <summary>
        /// Chains to the parameterless constructor so that the columns and their captions exist
        /// before any rows are built.
        /// </summary>
        public ucPhysDriveInfo(Object drive)
            :this()
        {
            GenarateListView(drive);
        }

        /// <summary>
        /// Compares runtime types exactly, so only PhysDrive, LogicalDrive and ImageDrive
        /// themselves are matched; a subclass or any other type matches none of the branches and
        /// leaves the current rows as they are.
        /// </summary>
        public void GenarateListView(Object drive)
        {
            if (drive.GetType() == typeof(PhysDrive))
            {
                _GenarateListView((PhysDrive)drive);
            }
            if (drive.GetType() == typeof(LogicalDrive))
            {
                _GenarateListViewLogical(drive);
            }
            if (drive.GetType() == typeof(ImageDrive))
            {
                _GenarateListViewImage(drive);
            }
        }
        /// <summary>
        /// Builds four sections for an image drive: identity, properties, geometry and state. Rows
        /// that come straight from properties show their values as they are, apart from the created
        /// date and time.
        /// </summary>
        public void _GenarateListViewImage(Object drive)
        {
            ImageDrive logicalDrive = drive as ImageDrive;
            List<ListViewItem> lst = new List<ListViewItem>();
            ListViewItem lvi;
            lvi = new ListViewItem(new string[] { Constants.DriveInfo_ImageIdentificator });
            // Section headers use a bold font derived from the control's own font, so they follow
            // any font change made to the control.
            lvi.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            lst.Add(lvi);

            lvi = new ListViewItem(new string[] { "    " + Constants.DriveInfo_Name, logicalDrive.Name });
            lst.Add(lvi);
            // If reading VolumeLabel throws, the exception happens before Add, so only this row is
            // dropped and the rest of the report is still built.
            try
            {
                lvi = new ListViewItem(new string[] { "    " + Constants.DriveInfo_Volume, logicalDrive.VolumeLabel });
                lst.Add(lvi);
            }
            catch { }
            lvi = new ListViewItem(new string[] { "    " + Constants.DriveInfo_SysPath, logicalDrive.SystemPath });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_Category, logicalDrive.Category.ToString() });
            lst.Add(lvi);
            // An empty first cell makes a blank spacer row between sections.
            lvi = new ListViewItem(new string[] { "" });
            lst.Add(lvi);

            //Properties
            lvi = new ListViewItem(new string[] { Constants.DriveInfo_Properties });
            lvi.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_TotalSpace, logicalDrive.TotalSpace.ToString() });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] {"    "+Constants.DriveInfo_DriveType, logicalDrive.DriveTypE });
            lst.Add(lvi);
            // The same DateCreadted value supplies two rows: this one shows the short date and the
            // next shows the short time, both in the current culture's format.
            lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_DateCreated, logicalDrive.DateCreadted.ToShortDateString() });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_TimeCreated, logicalDrive.DateCreadted.ToShortTimeString() });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_FileSystem, logicalDrive.FileSystem});
            lst.Add(lvi);


            
            
            lvi = new ListViewItem("");
            lst.Add(lvi);

            //Geometry
            lvi = new ListViewItem(new string[] { Constants.DriveInfo_Geometry });
            lvi.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            lst.Add(lvi);
            // Ceiling division, so a partly filled last sector still counts: TotalSpace 1000 with
            // 512 bytes per sector gives 1000/512 = 1, remainder 488 > 0, so 1 + 1 = 2 sectors.
            lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_TotalSectors, ((logicalDrive.TotalSpace / logicalDrive.BytesPerSector) + ((logicalDrive.TotalSpace % logicalDrive.BytesPerSector) > 0 ? 1 : 0)).ToString() });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_BytesPerSector, (logicalDrive.BytesPerSector).ToString() });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] {"    "+Constants.DriveInfo_ClasterSize, logicalDrive.ClusterSize.ToString() });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] { "    " + Constants.DriveInfo_TotalClasters, logicalDrive.TotalClusters.ToString() });
            lst.Add(lvi);

            lvi = new ListViewItem("");
            lst.Add(lvi);

            //State
            lvi = new ListViewItem(new string[] { Constants.DriveInfo_State });
            lvi.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_State, (logicalDrive.IsReady?Constants.DriveInfo_Ready:Constants.DriveInfo_NotReady) });
            lst.Add(lvi);

            // Clearing before AddRange means each call replaces the whole report, so repeated
            // calls never pile up rows.
            listView1.SuspendLayout();
            listView1.Items.Clear();
            listView1.Items.AddRange(lst.ToArray());
            listView1.ResumeLayout();

        }

        /// <summary>
        /// Builds the report for a logical drive: identity, partition properties, logical geometry
        /// and state. It has more rows than the image report, including partition flags and several
        /// sizes shown both readably and in raw bytes.
        /// </summary>
        public void _GenarateListViewLogical(Object drive)
        {
            LogicalDrive logicalDrive = drive as LogicalDrive;
            List<ListViewItem> lst = new List<ListViewItem>();
            ListViewItem lvi;
            lvi = new ListViewItem(new string[]{Constants.DriveInfo_LogicalDiscIdent});
            lvi.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            lst.Add(lvi);

            lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_Name, logicalDrive.Name });
            lst.Add(lvi);
            try
            {
                lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_Volume, logicalDrive.VolumeLabel });
                lst.Add(lvi);
			}catch{}
            lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_OSObject, logicalDrive.VolumeGUID });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_Category, logicalDrive.Category.ToString() });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] {"    "+Constants.DriveInfo_Description, logicalDrive.Description.ToString() });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] {"    "+Constants.DriveInfo_SerialNumber, logicalDrive.SerialNumber });
            lst.Add(lvi);
            lvi = new ListViewItem("");
            lst.Add(lvi);

            //Properties
            lvi = new ListViewItem(new string[]{Constants.DriveInfo_Properties});
            lvi.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            lst.Add(lvi);
			// A FileSystem getter that throws drops only the file-system row.
			try
			{
				lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_FileSystem, (logicalDrive.FileSystem)});
                lst.Add(lvi);
            }
			catch{}
			lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_PartitionStruct, (logicalDrive.PartitionStruct).ToString() });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] {"    "+Constants.DriveInfo_Boot, (logicalDrive.BootIndicator).ToString() });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_Rewrite, (logicalDrive.RewritePartition).ToString() });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] {"    "+Constants.DriveInfo_Recognized, (logicalDrive.RecognizedPartition).ToString() });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] {"    "+Constants.DriveInfo_PartitionNumber, (logicalDrive.PartitionNumber).ToString() });
            lst.Add(lvi);
            lvi = new ListViewItem("");
            lst.Add(lvi);

            //Geometry
            lvi = new ListViewItem(new string[]{Constants.DriveInfo_LogicalGeometry});
            lvi.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            lst.Add(lvi);
            // DriveInfo_SizeBytes gets two arguments: the readable size from Utils.BytesToStr and
            // the raw byte count.
            lvi = new ListViewItem(new string[] {"    "+Constants.DriveInfo_TotalVolumeSpace, string.Format(Constants.DriveInfo_SizeBytes, Utils.BytesToStr(logicalDrive.TotalSpace), logicalDrive.TotalSpace) });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] {"    "+Constants.DriveInfo_TotalPartitionSpace, string.Format(Constants.DriveInfo_SizeBytes, Utils.BytesToStr(logicalDrive.PartSpace), logicalDrive.PartSpace) });
            lst.Add(lvi);
            // Free space is computed as free clusters × sectors per cluster × bytes per sector;
            // for example 1000 × 8 × 512 = 4,096,000 bytes, which is shown both readably and raw.
            lvi = new ListViewItem(new string[] {"    "+Constants.DriveInfo_FreeSpace, string.Format(Constants.DriveInfo_SizeBytes, Utils.BytesToStr(logicalDrive.NumberOfFreeClusters * logicalDrive.SectorPerClaster * logicalDrive.BytesPerSector), logicalDrive.NumberOfFreeClusters * logicalDrive.SectorPerClaster * logicalDrive.BytesPerSector) });
            lst.Add(lvi);
            // The offset is shown in bytes and in whole sectors by integer division, e.g. 1048576
            // / 512 = 2048. Any exception from reading or dividing drops only this row.
            try
            {
                lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_PartitionOffset, string.Format(Constants.DriveInfo_SizeSectors, logicalDrive.PartitionOffset, logicalDrive.PartitionOffset / logicalDrive.BytesPerSector) });
                lst.Add(lvi);
			}
			catch{}
			lvi = new ListViewItem(new string[] { "    " + Constants.DriveInfo_TotalClasters, logicalDrive.TotalClusters.ToString() });
            lst.Add(lvi);
			lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_VolumeSectors, (logicalDrive.TotalSectors).ToString() });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] {"    "+Constants.DriveInfo_PartitionSectors, (logicalDrive.PartSectors).ToString() });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] {"    "+Constants.DriveInfo_SectorsPerClaster, (logicalDrive.SectorPerClaster).ToString() });
            lst.Add(lvi);
            // Here bytes per sector goes through Utils.BytesToStr, whereas the image report shows
            // the plain number.
            lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_BytesPerSector, Utils.BytesToStr(logicalDrive.BytesPerSector) });
            lst.Add(lvi);
            lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_HiddenSectors, (logicalDrive.HiddenSectors).ToString() });
            lst.Add(lvi);

            lvi = new ListViewItem("");
            lst.Add(lvi);

            //State
            lvi = new ListViewItem(new string[] { Constants.DriveInfo_LogicalDiskState });
            lvi.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            lst.Add(lvi);
            // The IsReady flag is turned into the Constants ready or not-ready text.
            lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_State, (logicalDrive.IsReady?Constants.DriveInfo_Ready:Constants.DriveInfo_NotReady) });
            lst.Add(lvi);

            // Same swap as in the image builder: the old rows are cleared and the new ones added
            // in one batch.
            listView1.SuspendLayout();
            listView1.Items.Clear();
            listView1.Items.AddRange(lst.ToArray());
            listView1.ResumeLayout();

        }
		/// <summary>
		/// Builds the report for a physical device: identification, media type, geometry and state.
		/// Values that are already strings, such as DeviceNumber, MediaType and State, are shown
		/// unchanged.
		/// </summary>
		public void _GenarateListView( PhysDrive drive)
		{

			List<ListViewItem> lst = new List<ListViewItem>();
			ListViewItem lvi;
			lvi = new ListViewItem(new string[] { Constants.DriveInfo_DeviceIdentificator });
			lvi.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			lst.Add(lvi);

			lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_SysPath, drive.SystemPath });
			lst.Add(lvi);
			lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_Type, drive.Type.ToString() });
			lst.Add(lvi);
			lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_Category, drive.Category.ToString() });
			lst.Add(lvi);
			lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_DeviceNumber, drive.DeviceNumber });
			lst.Add(lvi);
			
			lvi = new ListViewItem("");
			lst.Add(lvi);

			//Props
			lvi = new ListViewItem(new string[]{Constants.DriveInfo_Properties});
			lvi.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			lst.Add(lvi);
			lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_MediaType, drive.MediaType });
			lst.Add(lvi);
			lvi = new ListViewItem("");
			lst.Add(lvi);

			//Geometry
			lvi = new ListViewItem(new string[]{Constants.DriveInfo_DeviceGeometry});
			lvi.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			lst.Add(lvi);
			// Size is cast to long before Utils.BytesToStr formats it.
			lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_TotalSpace, Utils.BytesToStr((long)drive.Size) });
			lst.Add(lvi);
			// Integer division drops a partial trailing sector, unlike the ceiling division in the
			// image report; 500107862016 / 512 gives exactly 976773168.
			lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_Sectors, (drive.Size / drive.BytesPerSector).ToString() });
			lst.Add(lvi);
			lvi = new ListViewItem(new string[] {"    "+Constants.DriveInfo_Cylinders, drive.TotalCylinders.ToString() });
			lst.Add(lvi);
			lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_TracksPerCylinder, drive.TracksPerCylinder.ToString() });
			lst.Add(lvi);
			lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_SectorsPerTrack, drive.SectorsPerTrack.ToString() });
			lst.Add(lvi);
			lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_BytesPerSector, Utils.BytesToStr(drive.BytesPerSector) });
			lst.Add(lvi);
			lvi = new ListViewItem("");
			lst.Add(lvi);

			//State
			lvi = new ListViewItem(new string[] { Constants.DriveInfo_DeviceState });
			lvi.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			lst.Add(lvi);
			lvi = new ListViewItem(new string[] { "    "+Constants.DriveInfo_State, drive.State });
			lst.Add(lvi);

			// Swaps in the new rows in one batch so the previous drive's report is fully replaced.
			listView1.SuspendLayout();
			listView1.Items.Clear();
			listView1.Items.AddRange(lst.ToArray());
			listView1.ResumeLayout();
		}
		#region Internal classes
		/// <summary>
		/// ListView witch dont flickering while redraw
		/// </summary>
		public class FlickerFreeListView : ListView
		{
			/// <summary>
			/// The standard Windows erase-background message number.
			/// </summary>
			private const int WM_ERASEBKGND = 0x14;
			public FlickerFreeListView()
			{
				// Double buffering draws off-screen first, so each repaint is shown in one step.
				this.DoubleBuffered = true;
			}
			/// <summary>
			/// Erase-background messages are answered with a zero result and never passed to the
			/// base, so the background is not wiped before each paint; all other messages go
			/// through the normal ListView handling.
			/// </summary>
			protected override void WndProc(ref Message m)
			{
				if (m.Msg == WM_ERASEBKGND) {
					m.Result = IntPtr.Zero;
				} else base.WndProc(ref m);
			}
		}
		#endregion
		#region Intrnal event handlers
		private void tabPage2_Paint(Object sender, PaintEventArgs e)
		{

		}

		/// <summary>
		/// The designer wires this handler to Load, but its body is empty, so loading adds nothing
		/// beyond the constructor's work.
		/// </summary>
		private void ucPhysDriveInfo_Load(Object sender, EventArgs e)
		{

		}
		#endregion
	}
}
