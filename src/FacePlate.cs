/*
 * Operator panel for one Controller: it shows PV, SP and CO as text, as vertical bars and on two
 * trackbars scaled to an integer range, and feeds operator edits back into the controller. Edits
 * come from trackbar scrolls, text boxes committed with Enter or on leaving the box, the mode
 * radio buttons and the Config tab boxes, combos and checkbox; each handler writes the controller
 * and then redraws only the affected part. The control and controller reference each other through
 * Controller.FacePlate, set up in the constructor and rewired by the Controller property.
 * UpdateAll is the full refresh; the other public Update methods refresh one value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VelvoniaUtilities;

namespace PelvaLix
{
    public partial class FacePlate : UserControl
    {
        /// <summary>
        /// The controller being shown and edited; the constructor creates one and the Controller
        /// setter replaces null with a new one, so handlers read it without null checks.
        /// </summary>
        private Controller myController;
        /// <summary>
        /// Integer resolution of both bars and both trackbars; a value at the middle of its range
        /// maps to 16384.
        /// </summary>
        private int maxBarValue = 32768;
        /// <summary>
        /// Digits passed to Utils.RoundToString for every number the control shows.
        /// </summary>
        private int accuracy = 3;
        public FacePlate()
        {
            InitializeComponent();
            // Replaces the designer's Maximum of 100 with maxBarValue; LargeChange and tick
            // spacing become 1% of the range, 32768 / 100 = 327 by integer division.
            COTrendControl.Maximum = maxBarValue;
            COTrendControl.LargeChange = maxBarValue / 100;
            COTrendControl.TickFrequency = maxBarValue / 100;
            CoBar.Maximum = maxBarValue;
            PVbar.Maximum = maxBarValue;
            TrendControl.Maximum = maxBarValue;
            TrendControl.LargeChange = maxBarValue / 100;
            TrendControl.TickFrequency = maxBarValue / 100;

            // Set through the properties so each colour also reaches the bar or status label it is
            // tied to.
            SpColor = Color.Green;
            PvColor = Color.RoyalBlue;
            CoColor = Color.Tomato;
            // Must exist before Load fires, because FacePlate_Load calls UpdateAll, which reads
            // it.
            myController = new Controller();
            myController.FacePlate = this;
        }

        private void FacePlate_Load(object sender, EventArgs e)
        {
            UpdateAll();
        }

        public void UpdateCO(double co)
        {
            // The box shows CO unclamped; only the value used for the bar and trackbar is clamped
            // to COmin..COmax.
            CO.Text = Utils.RoundToString(co, accuracy);
            if (co < myController.COmin) { co = myController.COmin; }
            if (co > myController.COmax) { co = myController.COmax; }
            // Example with COmin 0 and COspan 100: co 25 gives (25 - 0) / 100 * 32768 = 8192.
            // CoBar truncates while the trackbar rounds, so the two can differ by one step.
            CoBar.Value = (int)((co - myController.COmin) / myController.COspan * maxBarValue);
            COTrendControl.Value = (int)Math.Round((co - myController.COmin) / myController.COspan * maxBarValue);
        }

        public void UpdatePV(double pv)
        {
            PV.Text = Utils.RoundToString(pv, accuracy);
            // As for CO, the text shows PV as it is and only the bar is held to PVmin..PVmax.
            if (pv < myController.PVmin) { pv = myController.PVmin; }
            if (pv > myController.PVmax) { pv = myController.PVmax; }
            PVbar.Value = (int)((pv - myController.PVmin) / myController.PVspan * maxBarValue);
            // With setpoint tracking in Manual, the SP box and trackbar follow PV; this only
            // redraws SP and does not write myController.SP.
            if (myController.SetPointTracking && (myController.Mode == Mode.Manual)) { UpdateSP(pv); }

        }

        public void UpdateSP(double sp)
        {
            // SP is drawn on the PV scale, so it is clamped to the PV limits, and unlike PV and CO
            // the text shows the clamped value.
            if (sp < myController.PVmin) { sp = myController.PVmin; }
            if (sp > myController.PVmax) { sp = myController.PVmax; }
            SP.Text = Utils.RoundToString(sp, accuracy);
            TrendControl.Value = (int)Math.Round((sp - myController.PVmin) / myController.PVspan * maxBarValue);
        }

        public void UpdateMode(Mode mode)
        {
           
            // Setting Checked fires the button's CheckedChanged handler, which writes the mode to
            // the controller and calls UpdateMode again; the Checked tests make that second call
            // set nothing and stop there.
            switch (mode)
            {
                case Mode.Manual:
                    if (!Manual.Checked) { Manual.Checked = true; }
                   break;
                case Mode.Automatic:
                    if (!Auto.Checked) { Auto.Checked = true; }
                    break;
                case Mode.Cascade:
                    if (!Cascade.Checked) { Cascade.Checked = true; }
                    break;
                default:
                    break;
            }
            // CO can be typed or dragged only in Manual outside initialization, and the CO
            // trackbar is hidden while initializing.
            COTrendControl.Enabled = mode == Mode.Manual;
            COTrendControl.Visible = !myController.IsInitializing;
            CO.ReadOnly = mode != Mode.Manual || myController.IsInitializing;
            InitializingLab.Visible = myController.IsInitializing;
            TrackingLab.Visible = myController.IsTracking;
            // These two lines read myController.Mode rather than the mode argument; SP is locked
            // while tracking or in Cascade.
            TrendControl.Enabled = !myController.IsTracking && !(myController.Mode == Mode.Cascade);
            SP.ReadOnly = myController.IsTracking || myController.Mode == Mode.Cascade;
        }

        /// <summary>
        /// Refreshes just the τf box from the controller.
        /// </summary>
        public void UpdatePvFilterText()
        {
            TfBox.Text = Utils.RoundToString(myController.Tf, accuracy);
        }

        /// <summary>
        /// Refreshes just the SP filter box from the controller.
        /// </summary>
        public void UpdateSpFilterText()
        {
            SPfBox.Text = Utils.RoundToString(myController.Tspf, accuracy);
        }

        public void UpdateAll()
        {
            NameLab.Text = myController.Name;
            // Centres the name over the top panel; FacePlate_Paint repeats this on each repaint.
            NameLab.Left = (PanelSelectorBox.Width - NameLab.Width) / 2;
            PVmin.Text = Utils.RoundToString(myController.PVmin, accuracy);
            PVmin.Left = PVbar.Left + PVbar.Width / 2 - PVmin.Width / 2;
            PVmax.Text = Utils.RoundToString(myController.PVmax, accuracy);
            PVmax.Left = PVbar.Left + PVbar.Width / 2 - PVmax.Width / 2;
            COmin.Text = Utils.RoundToString(myController.COmin, accuracy);
            COmin.Left = CoBar.Left + CoBar.Width / 2 - COmin.Width / 2;
            COmax.Text = Utils.RoundToString(myController.COmax, accuracy);
            COmax.Left = CoBar.Left + CoBar.Width / 2 - COmax.Width / 2;
            // The Cascade option is offered only when a MasterLoop exists; the group shrinks from
            // 84 to 60 pixels to hide its row.
            ModeGroup.Height = myController.MasterLoop != null ? 84 : 60;
            Cascade.Visible = myController.MasterLoop != null;
            // PV is drawn before SP, so any tracked SP that UpdatePV draws is then replaced by the
            // controller's own SP. UpdateMode runs after the values so it sets the final read-only
            // and enabled states.
            UpdatePV(myController.PV);
            UpdateSP(myController.SP);
            UpdateCO(myController.CO);
            UpdateMode(myController.Mode);
            KcBox.Text = Utils.RoundToString(myController.Kc, accuracy);
            TiBox.Text = Utils.RoundToString(myController.Ti, accuracy);
            TdBox.Text = Utils.RoundToString(myController.Td, accuracy);
            SPfBox.Text = Utils.RoundToString(myController.Tspf,accuracy);
            TfBox.Text = Utils.RoundToString(myController.Tf,accuracy);
            // Setting the checkbox fires TrackingCbox_CheckedChanged, which writes back only when
            // the value differs.
            TrackingOnCbox.Checked = myController.SetPointTracking;
            // The combo item order has to match the enum values, because the index is cast both
            // ways; this assignment also fires the handler that writes the same value back.
            SetpointOptions.SelectedIndex = (int)myController.SetPointAction;
            ControllerOptions.SelectedIndex = (int)myController.Algorithm;
            // Each full refresh returns to the Face Plate tab.
            TabPages.SelectedTab = Faceplate;
        }
        
        [Browsable(false)]        
        public Controller Controller
        {
            get { return myController; }
            set 
            {
                // Same instance: nothing to do. Otherwise the old controller is detached, null
                // becomes a fresh Controller, the new one is pointed at this control and
                // everything is redrawn.
                if (value == myController) { return;}
                myController.FacePlate = null;
                if (value != null) { myController = value; }
                else { myController = new Controller(); }
                if (myController.FacePlate != this) { myController.FacePlate = this;}
                UpdateAll();
            }
        }

        [Browsable(false)]
        public Color SpColor
        {
            get { return SPLab.ForeColor;}
            // The tracking label shares the SP colour, as the initializing label shares the CO
            // colour below.
            set { SPLab.ForeColor = value; TrackingLab.ForeColor = value;}
        }

        [Browsable(false)]
        public Color PvColor
        {
            get { return PVLab.ForeColor; }
            set { PVLab.ForeColor = value; PVbar.Color = value; }
        }

        [Browsable(false)]
        public Color CoColor
        {
            get { return COLab.ForeColor; }
            set { COLab.ForeColor = value; CoBar.Color = value; InitializingLab.ForeColor = value;}
        }

        /// <summary>
        /// Outside subscribers are attached to the trackbar's Scroll event after the internal
        /// handler, so they run after the controller has already been updated.
        /// </summary>
        public event EventHandler CoValueChanged
        {
            add { COTrendControl.Scroll += value; }
            remove { COTrendControl.Scroll -= value; }
        }

        public event EventHandler SpValueChanged
        {
            add { TrendControl.Scroll += value; }
            remove { TrendControl.Scroll -= value; }
        }

        #region Events
        #region trackbar events
        private void COTrendControl_Scroll(object sender, EventArgs e)
        {
            if (myController.Mode == Mode.Manual)
            {
                // Inverse of the scaling in UpdateCO: with COmin 0 and COspan 100, position 16384
                // gives 0 + 100 * 16384 / 32768 = 50. Scrolls outside Manual are ignored.
                myController.CO = myController.COmin + myController.COspan * COTrendControl.Value / maxBarValue;
                UpdateCO(myController.CO);
            }
        }

        private void TrendControl_Scroll(object sender, EventArgs e)
        {
            // Has no mode check; UpdateMode keeps this trackbar disabled while tracking or in
            // Cascade.
            myController.SP = myController.PVmin + myController.PVspan * TrendControl.Value / maxBarValue;
            UpdateSP(myController.SP);
        }

        #endregion

        #region textbox events

        private void CO_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the entry through the Leave handler; SuppressKeyPress keeps the key
            // from reaching the box.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                CO_Leave(sender, EventArgs.Empty);
                e.SuppressKeyPress = true;
            }
        }

        private void CO_Leave(object sender, EventArgs e)
        {
            if (myController.Mode == Mode.Manual)
            {
                // Passes the CO limits and the current CO; UpdateCO then rewrites the box from
                // whatever the controller holds. Outside Manual the box is read-only and nothing
                // is written.
                myController.CO = Utils.ParseDouble("CO", CO.Text, myController.COmin, myController.COmax, myController.CO);
                UpdateCO(myController.CO);
            }
        }

        private void SP_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                SP_Leave(sender,EventArgs.Empty);
                e.SuppressKeyPress = true;
            }
        }

        private void SP_Leave(object sender,EventArgs e)
        {
            // SP is limited to the PV range.
            myController.SP = Utils.ParseDouble("SP", SP.Text, myController.PVmin, myController.PVmax, myController.SP);
            UpdateSP(myController.SP);
        }

        private void KcBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                KcBox_Leave(sender, EventArgs.Empty);                
                e.SuppressKeyPress = true;
            }
        }

        private void KcBox_Leave(object sender,EventArgs e)
        {
            // Kc uses the ParseDouble overload without limits, unlike Ti, Td and the filters.
            myController.Kc = Utils.ParseDouble("Kc", KcBox.Text, myController.Kc);
            KcBox.Text = Utils.RoundToString(myController.Kc, accuracy);
        }

        private void TfBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                TfBox_Leave(sender, EventArgs.Empty);
                e.SuppressKeyPress = true;
            }
        }

        private void TfBox_Leave(object sender, EventArgs e)
        {
            // Lower limit 0 with NaN as the upper argument; the box is then rewritten from the
            // stored value.
            myController.Tf = Utils.ParseDouble("Tf", TfBox.Text, 0, double.NaN, myController.Tf);
            TfBox.Text = Utils.RoundToString(myController.Tf, accuracy);
        }

        private void TiBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                TiBox_Leave(sender, EventArgs.Empty);
                e.SuppressKeyPress = true;
            }
        }

        private void TiBox_Leave(object sender, EventArgs e)
        {
            myController.Ti = Utils.ParseDouble("Ti", TiBox.Text, 0, double.NaN, myController.Ti);
            TiBox.Text = Utils.RoundToString(myController.Ti, accuracy);
        }

        private void TdBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                TdBox_Leave(sender, EventArgs.Empty);
                e.SuppressKeyPress = true;
            }
        }

        private void TdBox_Leave(object sender, EventArgs e)
        {
            myController.Td = Utils.ParseDouble("Td", TdBox.Text, 0, double.NaN, myController.Td);
            TdBox.Text = Utils.RoundToString(myController.Td,accuracy);
        }

        private void SPfBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                SPfBox_Leave(sender, EventArgs.Empty);
                e.SuppressKeyPress = true;
            }
        }

        private void SPfBox_Leave(object sender, EventArgs e)
        {
            myController.Tspf = Utils.ParseDouble("Tspf", SPfBox.Text, 0, double.NaN, myController.Tspf);
            SPfBox.Text = Utils.RoundToString(myController.Tspf, accuracy);
        }

        #endregion

        #region radiobutton events
        private void CascadeMode_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on the button that loses the check as well, so only the newly
            // checked button acts.
            if (!Cascade.Checked)
            return;
            myController.Mode = Mode.Cascade;
            UpdateMode(myController.Mode);
        }

        private void Auto_CheckedChanged(object sender, EventArgs e)
        {
            if (!Auto.Checked)
            return;
            myController.Mode = Mode.Automatic;            
            UpdateMode(myController.Mode);
        }

        private void Manual_CheckedChanged(object sender, EventArgs e)
        {
            if (!Manual.Checked)
            return;
            myController.Mode = Mode.Manual;
            UpdateMode(myController.Mode);
        }

        #endregion

        private void FacePlate_Paint(object sender, PaintEventArgs e)
        {
                NameLab.Left = (PanelSelectorBox.Width - NameLab.Width) / 2;                
        }

        private void SetpointOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is cast to SPAction, so it relies on the same item order as
            // UpdateAll.
            myController.SetPointAction = (SPAction)SetpointOptions.SelectedIndex;
        }

        private void ControllerOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            myController.Algorithm = (Algorithm)ControllerOptions.SelectedIndex;
        }

        private void TrackingCbox_CheckedChanged(object sender, EventArgs e)
        {
            // The comparison skips the echo when UpdateAll sets the checkbox from the controller;
            // UpdateMode then redraws the SP locking and tracking label.
            if (myController.SetPointTracking != TrackingOnCbox.Checked)
            {
                myController.SetPointTracking = TrackingOnCbox.Checked;
                UpdateMode(myController.Mode);
            }
        }
        #endregion
    }
}
