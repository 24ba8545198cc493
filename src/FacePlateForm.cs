/*
 * Shows a controller faceplate in a fixed dialog with a Close button below it; closing by the
 * operator only hides the form, and each time it is shown again the faceplate is refreshed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VelvoniaUtilities;

namespace PelvaLix
{
	public class FacePlateForm : Form
	{
		Panel	m_topPanel;
		Button	m_button;
		FacePlate	m_facePlate;
		private System.ComponentModel.IContainer components = null;

		public FacePlateForm(Controller controller)
		{
			InitializeComponent();
			// Runs after InitializeComponent, so the caller's controller replaces the default one
			// built there.
			m_facePlate.Controller = controller;
		}

		private void InitializeComponent()
		{
			Controller controller = new Controller();
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FacePlateForm));
			m_facePlate = new FacePlate();
			m_button = new Button();
			m_topPanel = new Panel();
			m_topPanel.SuspendLayout();
			SuspendLayout();
			// 
			// facePlate1
			// 
			m_facePlate.BackColor = System.Drawing.Color.Black;
			m_facePlate.CoColor = System.Drawing.Color.LightBlue;
			controller.Algorithm = Algorithm.Noninteractive;
			controller.CO = 0;
			controller.CtlDir = CtlDir.Reverse;
			controller.DerivativeGain = 10.0;
			controller.FacePlate = m_facePlate;
			controller.Kc = 0.5;
			controller.MasterLoop = null;
			controller.Mode = Mode.Manual;
			controller.Name = "";
			controller.PV = 0;
			controller.SetPointAction = SPAction.PID;
			controller.SetPointTracking = false;
			controller.SlaveLoop = null;
			controller.SP = 0;
			controller.Td = 0;
			controller.Ti = 1;
			controller.Tscan = 1.0/60;
			controller.Tspf = 0;
			m_facePlate.Controller = controller;
			m_facePlate.Dock = System.Windows.Forms.DockStyle.Fill;
			m_facePlate.Location = new System.Drawing.Point(0, 0);
			m_facePlate.Name = "facePlate1";
			m_facePlate.PvColor = System.Drawing.Color.Yellow;
			m_facePlate.Size = new System.Drawing.Size(201, 307);
			m_facePlate.SpColor = System.Drawing.Color.LightGreen;
			m_facePlate.TabIndex = 24;
			// 
			// button1
			// 
			m_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			m_button.Location = new System.Drawing.Point(114, 12);
			m_button.Name = "button1";
			m_button.Size = new System.Drawing.Size(75, 23);
			m_button.TabIndex = 6;
			m_button.Text = "Close";
			m_button.UseVisualStyleBackColor = true;
			m_button.Click += new EventHandler(Button_Click);
			// 
			// topPanel
			// 
			m_topPanel.Controls.Add(m_button);
			m_topPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			m_topPanel.Location = new System.Drawing.Point(0, 307);
			m_topPanel.Name = "topPanel";
			m_topPanel.Size = new System.Drawing.Size(201, 47);
			m_topPanel.TabIndex = 23;
			// 
			// FacePlateForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = m_button;
			this.ClientSize = new System.Drawing.Size(201, 354);
			this.Controls.Add(this.m_facePlate);
			this.Controls.Add(this.m_topPanel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FacePlateForm";
			this.ShowInTaskbar = false;
			this.Text = "Loop";
			this.VisibleChanged += new System.EventHandler(this.FacePlateForm_VisibleChanged);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormClosingHandler);
			m_topPanel.ResumeLayout(false);
			ResumeLayout(false);
		}

		void FacePlateForm_VisibleChanged(object sender, EventArgs e)
		{
			// Hiding also raises VisibleChanged, so only showing the form refreshes it.
			if (!Visible)
				return;
			m_facePlate.UpdateAll();
		}

		void Button_Click(object sender, System.EventArgs e)
		{
			// Goes through FormClosing, which turns this user close into a hide.
			Close();
		}

		void FormClosingHandler(object sender, FormClosingEventArgs e)
		{
			// Cancelling the operator's close keeps the form and its faceplate alive so it can be
			// shown again; an application exit or shutdown is let through.
			if (e.CloseReason != CloseReason.UserClosing)
				return;
			e.Cancel = true;
			Hide();
		}

		public FacePlate FacePlate
		{
			get { return m_facePlate; }
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
