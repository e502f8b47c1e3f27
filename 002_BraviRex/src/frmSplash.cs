/*
 * Borderless splash screen that fades in and then loads data in the background while showing the
 * load step. timer2 raises Opacity by 0.05 each tick. At full opacity it stops and starts a worker
 * that builds the icon list and loads signatures, posting status text through SetLoadLabel_p. When
 * the worker completes, timer1 starts and closes the form one second later.
 */
#region Using directive

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BraviRex.Registration;
using System.Threading;
using BraviRex.Controls.DriveExplorer;

#endregion

namespace BraviRex
{
    public class frmSplash : System.Windows.Forms.Form
    {
        #region private members

        /// <summary>
        /// With steps of 0.05, the fade-in takes about 20 ticks of 30 ms.
        /// </summary>
        private const Int32 TIMER_INTERVAL = 30;

        #region Windows Form Designer generated code
        private delegate void SetLoadLabel(string txt);
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelsplash;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private Label labelLoadStatus;
        #endregion

        /// <summary>
        /// The step added to Opacity on each timer2 tick; its sign picks fade-in or fade-out in
        /// timer2_Tick_1.
        /// </summary>
        private double m_dblOpacityIncrement = 0.05;
        #endregion

        #region Constructor
        public frmSplash()
        {
            // The image, border, position and timer1 interval set below override the designer
            // values. The 1000 ms set on timer1 replaces 3000, so the form closes one second after
            // loading finishes.
            InitializeComponent();

            //preload image from resources
            this.BackgroundImage = global::BraviRex.Properties.Resources.splash_FR_serios_fat;

            //remove form border
            this.FormBorderStyle = FormBorderStyle.None;

            //start form in center
            this.StartPosition = FormStartPosition.CenterScreen;

            labelsplash.Text = string.Format(Constants.Splash_Copyright, DateTime.Now.Year);

            timer1.Interval = 1000;
        }
        #endregion

        #region Form Events

        private void frmSplash_Load(object sender, System.EventArgs e)
        {
            //opacity set initially to 0 (invisible) for a sort of fade in effect
            this.Opacity = 0;

            this.label1.Text = Constants.Splash_Part;

            //set timer interval and start fade in effect
            this.timer2.Interval = TIMER_INTERVAL;
            this.timer2.Start();
        }

        private void timer1_Tick_1(object sender, EventArgs e)
        {
            // The timer is stopped first so that it does not tick again while the form is closing.
            timer1.Stop();
            this.Close();
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted is raised on the UI thread here, so the label is set directly.
            labelLoadStatus.Text = Constants.Splash_LoadingInterface;
            timer1.Start();
        }

        private void SetLoadLabel_p(string txt)
        {
            // Called from the worker thread, the method re-enters itself on the label's thread
            // through a synchronous Invoke.
            if (labelLoadStatus.InvokeRequired)
            {
                SetLoadLabel dep = new SetLoadLabel(
                    this.SetLoadLabel_p);
              
                labelLoadStatus.Invoke(dep, new object[] { txt });

            }
            else
            {

                labelLoadStatus.Text = txt;

            }
            
        }

        /// <summary>
        /// Runs on a pool thread. Each load step swallows its own exceptions, so a failed icon list
        /// still lets signatures load, and the splash always reaches its closing timer.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            SetLoadLabel_p(Constants.Splash_LoadingTypes);

            try
            {
                ExtHelper.CreateIcoList();
            }catch
            {
            }
            
            SetLoadLabel_p(Constants.Splash_LoadingSignatures);

            try
            {
                Signatures.Signatures.LoadSignatures();
            }catch
            {
            }
        }

        #endregion

        #region Timer tick event
        /// <summary>
        /// Each tick moves Opacity by the step until it reaches 1. Then the timer stops and the
        /// worker starts, so loading begins only once the form is fully visible.
        /// </summary>
        private void timer2_Tick_1(object sender, System.EventArgs e)
        {
            //increment opacity to increase brightness of form
            if (m_dblOpacityIncrement > 0)
            {
                if (this.Opacity < 1)
                {
                    this.Opacity += m_dblOpacityIncrement;
                }
                else
                {
                    //form is fully visible, so stop increasing the form opacity
                    this.timer2.Stop();

                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                   
                    worker.RunWorkerAsync();
                }
            }
            else
            {
                if (this.Opacity > 0)
                {
                    this.Opacity += m_dblOpacityIncrement;
                }
                else
                {
                    this.Close(); 
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The timers were created in the components container, so they are disposed with the
            // form.
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.labelsplash = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.labelLoadStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(104, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "#";
            // 
            // labelsplash
            // 
            this.labelsplash.BackColor = System.Drawing.Color.Transparent;
            this.labelsplash.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelsplash.ForeColor = System.Drawing.Color.White;
            this.labelsplash.Location = new System.Drawing.Point(0, 448);
            this.labelsplash.Name = "labelsplash";
            this.labelsplash.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelsplash.Size = new System.Drawing.Size(746, 22);
            this.labelsplash.TabIndex = 4;
            this.labelsplash.Text = "#";
            this.labelsplash.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick_1);
            // 
            // timer2
            // 
            this.timer2.Interval = 50;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick_1);
            // 
            // labelLoadStatus
            // 
            this.labelLoadStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLoadStatus.BackColor = System.Drawing.Color.Transparent;
            this.labelLoadStatus.ForeColor = System.Drawing.Color.White;
            this.labelLoadStatus.Location = new System.Drawing.Point(385, 448);
            this.labelLoadStatus.Name = "labelLoadStatus";
            this.labelLoadStatus.Size = new System.Drawing.Size(349, 22);
            this.labelLoadStatus.TabIndex = 6;
            this.labelLoadStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmSplash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::BraviRex.Properties.Resources.splash_BIG_fr;
            this.ClientSize = new System.Drawing.Size(746, 470);
            this.Controls.Add(this.labelLoadStatus);
            this.Controls.Add(this.labelsplash);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSplash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmSplash";
            this.Load += new System.EventHandler(this.frmSplash_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
