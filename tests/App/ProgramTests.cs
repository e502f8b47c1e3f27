using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using _explorer.Tree;
using BraviRex;
using BraviRex.Controls.DriveImage;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's drive list (issue 6) and drive images (issue 13), on the stand-in disk.
    /// </summary>
    [Collection("STANDIN_DISKS")]
    public class ProgramTests
    {
        [Fact]
        public void MainWindowListsTheStandInDiskWithItsTwoPartitions()
        {
            DriveListTests.WithStandInDisks(DriveListTests.MakeDisks(), () => UiThread.Run(() =>
            {
                frmMain form = StartMainForm();
                Node computer = ((TreeModel)form.SYSdrives.treeDrives.Model).Nodes[0];
                MyNode disk = (MyNode)computer.Nodes.Single();
                Assert.IsType<PhysDrive>(disk.Tag);
                Assert.Equal(new[] { "FAT16", "FAT32" }, disk.Nodes.Cast<MyNode>().Select(n => n.FS).ToArray());
                Assert.Contains(form.logMessages.LogMessages, m => m.message == Constants.Main_DriveListOk);
                form.Dispose();
            }));
        }

        [Fact]
        public void ImageOfAPartitionHasItsBytesAndLoadsOpensAndIsRemoved()
        {
            string folder = DriveListTests.MakeDisks();
            string image = Path.Combine(TestImages.NewFolder(), "part.img");
            DriveListTests.WithStandInDisks(folder, () => UiThread.Run(() =>
            {
                frmMain form = StartMainForm();
                LogicalDrive partition = (LogicalDrive)new RenveTec.FileSystem().GetDiskTree().Single().Children[1];

                // Drive > Create Drive Image, once the file name is chosen.
                ucDriveImage copy = new ucDriveImage();
                copy.Init(partition, image, null);
                ApplicationContext loop = new ApplicationContext();
                System.Windows.Forms.Timer wait = new System.Windows.Forms.Timer();
                wait.Interval = 50;
                wait.Tick += delegate
                {
                    if (!copy.IsProgress)
                    {
                        loop.ExitThread();
                    }
                };
                wait.Start();
                Application.Run(loop);
                wait.Stop();

                byte[] disk = File.ReadAllBytes(Path.Combine(folder, "PhysicalDrive0.img"));
                byte[] expected = new byte[partition.PartSpace];
                Array.Copy(disk, partition.PartitionOffset, expected, 0, expected.Length);
                Assert.Equal(expected, File.ReadAllBytes(image));

                // Drive > Load Drive Image: the image under "Images" opens with the partition's files.
                ImageDrive loaded = new ImageDrive(image);
                Assert.Equal("FAT32", loaded.FileSystem);
                BraviRex.classes.FileSystem.FSHelper.FSPOL pol = new BraviRex.classes.FileSystem.FSHelper().GetFileSystemPathOffsetLength(loaded);
                Assert.Contains(RenveTec.FileSystem.GetFileSystem(pol.Path, pol.Offset, pol.Length).GetFiles().Values, f => f.Name == DriveListTests.FileNames[1]);

                // Drive > Remove Drive Image takes the "Images" group away with its last image.
                TreeModel model = (TreeModel)form.SYSdrives.treeDrives.Model;
                Node images = new Node("Images");
                MyNode node = new MyNode(loaded.SystemPath);
                node.Tag = loaded;
                images.Nodes.Add(node);
                model.Nodes.Add(images);
                form.SYSdrives.treeDrives.SelectedNode = form.SYSdrives.treeDrives.FindNodeByTag(node);
                form.tbRemoveDriveImage_Click(null, EventArgs.Empty);
                Assert.DoesNotContain(images, model.Nodes);
                // The form stays: disposing it would dispose the image map whose blink timer runs on.
            }));
        }

        [Fact]
        public void HelpContentsOpensTheHelpFileBesideTheProgramWhateverTheCurrentFolder()
        {
            // Mono's help shows a .chm with the viewer that MONO_HELP_VIEWER names: this one
            // writes down what it was asked to open.
            string folder = TestImages.NewFolder();
            string asked = Path.Combine(folder, "asked");
            string viewer = Path.Combine(folder, "viewer");
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" > " + asked + "\n");
            TestImages.Run("chmod", "+x " + viewer);
            string current = Directory.GetCurrentDirectory();
            string before = Environment.GetEnvironmentVariable("MONO_HELP_VIEWER");
            try
            {
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
                UiThread.Run(() =>
                {
                    frmMain form = StartMainForm();
                    // As a drive image loaded from another folder leaves it.
                    Directory.SetCurrentDirectory(folder);
                    ((ToolStripMenuItem)form.MainMenuStrip.Items["helpToolStripMenuItem"]).DropDownItems["miContent"].PerformClick();
                    UiThread.Pump(() => File.Exists(asked) && File.ReadAllText(asked).EndsWith("\n"));
                    Assert.Equal(Path.Combine(Application.StartupPath, "FileRescueFAT.chm") + "::/files/basics.contents.html\n", File.ReadAllText(asked));
                    form.Dispose();
                });
            }
            finally
            {
                Directory.SetCurrentDirectory(current);
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", before);
            }
        }

        [Fact]
        public void ImageOfAWriteProtectedDiskIsMade_AndAFullTargetEndsTheCopyAsAFailure()
        {
            string folder = DriveListTests.MakeDisks();
            string image = Path.Combine(TestImages.NewFolder(), "part.img");
            DriveListTests.WithStandInDisks(folder, () => UiThread.Run(() =>
            {
                frmMain form = StartMainForm();
                LogicalDrive partition = (LogicalDrive)new RenveTec.FileSystem().GetDiskTree().Single().Children[0];

                // The disk is open elsewhere with writing shut out, as write-protected media are:
                // the copy only reads it (issue 29).
                ucDriveImage copy = new ucDriveImage();
                using (new FileStream(Path.Combine(folder, "PhysicalDrive0.img"), FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    copy.Init(partition, image, null);
                    UiThread.Pump(() => !copy.IsProgress);
                }
                Assert.Equal(partition.PartSpace, new FileInfo(image).Length);

                // The image's disk is full: the copy ends as a failure, logged, with Stop disabled.
                ucDriveImage full = new ucDriveImage();
                full.Init(partition, "/dev/full", null);
                UiThread.Pump(() => !full.myToolbar.tbStop.Enabled);
                Assert.True(full.IsProgress);
                Assert.Contains(form.logMessages.LogMessages, m => m.message.StartsWith(typeof(IOException).FullName));
                full.Dispose();
            }));
        }

        /// <summary>Shows the main window as a start does, answering the trial window with Continue.</summary>
        internal static frmMain StartMainForm()
        {
            return Show(new frmMain());
        }

        /// <summary>Shows a main window, answering the trial window with Continue.</summary>
        internal static frmMain Show(frmMain form)
        {
            System.Windows.Forms.Timer user = new System.Windows.Forms.Timer();
            user.Interval = 100;
            user.Tick += delegate
            {
                foreach (Form trial in Application.OpenForms.OfType<BraviRex.Registration.Trial>().ToList())
                {
                    trial.Close();
                }
            };
            user.Start();
            form.Show();
            user.Stop();
            return form;
        }
    }
}
