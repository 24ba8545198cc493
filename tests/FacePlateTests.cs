/*
 * Drives the face plate and its dialog as an operator would. The helpers find child controls by
 * name and invoke Control's protected OnKeyDown or OnLeave through reflection, so entries are
 * committed without a running message loop. The tests then check that SP, CO, mode, tuning and
 * options reach the controller and that new PV values and tuning reach the display.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using PelvaLix;
using Xunit;

namespace PelvaLix.Tests
{
    public class FacePlateTests
    {
        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants and takes the first match; an unknown name gives an empty
            // array and the index throws.
            return (T)parent.Controls.Find(name, true)[0];
        }

        static void Raise(Control control, string method, EventArgs e)
        {
            // The method is looked up on Control but invoked on the given instance, so an override
            // in a subclass is the one that runs.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Commits the text by Return when enter is true, otherwise by leaving the box, the two
        /// ways an entry is expected to be accepted.
        /// </summary>
        static void Type(FacePlate plate, string box, string text, bool enter = true)
        {
            TextBox textBox = Find<TextBox>(plate, box);
            textBox.Text = text;
            if (enter)
                Raise(textBox, "OnKeyDown", new KeyEventArgs(Keys.Return));
            else
                Raise(textBox, "OnLeave", EventArgs.Empty);
        }

        // J11
        [Fact]
        public void OperatorSetsSpCoAndModeFromFacePlate()
        {
            Controller c = new Controller("LIC-7", 0, 100, 50, 50);
            FacePlate plate = new FacePlate();
            plate.Controller = c;
            // Assigning the controller also links it back, so its FacePlate is this plate.
            Assert.Same(plate, c.FacePlate);
            Assert.Equal("LIC-7", Find<Label>(plate, "NameLab").Text);

            Type(plate, "SP", "60");
            Assert.Equal(60, c.SP, 6);
            // Leaving the box without Return commits the value as well.
            Type(plate, "SP", "65", false);
            Assert.Equal(65, c.SP, 6);

            Type(plate, "CO", "30");
            Assert.Equal(30, c.CO, 6);

            Find<RadioButton>(plate, "Auto").Checked = true;
            Assert.Equal(Mode.Automatic, c.Mode);
            Type(plate, "CO", "70");
            // In automatic a CO typed on the face plate is not applied, so 30 remains.
            Assert.Equal(30, c.CO, 6);

            Find<RadioButton>(plate, "Manual").Checked = true;
            Assert.Equal(Mode.Manual, c.Mode);

            c.GetNextCO(42);
            // One controller scan is enough to put the new PV, 42, in the PV box without any face
            // plate call.
            Assert.Equal("42", Find<TextBox>(plate, "PV").Text);

            // A PV past its range shows as it is, with the bar held full.
            c.GetNextCO(105);
            Assert.Equal("105", Find<TextBox>(plate, "PV").Text);
            Assert.Equal(32768, Find<WelneVio.CustomProgressBar>(plate, "PVbar").Value);
        }

        [Fact]
        public void ConfigTabSetsTuningAndOptions()
        {
            Controller c = new Controller();
            FacePlate plate = new FacePlate();
            plate.Controller = c;

            Type(plate, "KcBox", "2");
            Type(plate, "TiBox", "3");
            Type(plate, "TdBox", "4", false);
            Type(plate, "SPfBox", "5");
            Type(plate, "TfBox", "6");
            Find<CheckBox>(plate, "TrackingOnCbox").Checked = true;
            // Index 2 of each combo box is expected to select Algorithm.Parallel and
            // SPAction.I_PD.
            Find<ComboBox>(plate, "ControllerOptions").SelectedIndex = 2;
            Find<ComboBox>(plate, "SetpointOptions").SelectedIndex = 2;

            Assert.Equal(2, c.Kc, 6);
            Assert.Equal(3, c.Ti, 6);
            Assert.Equal(4, c.Td, 6);
            Assert.Equal(5, c.Tspf, 6);
            Assert.Equal(6, c.Tf, 6);
            Assert.True(c.SetPointTracking);
            Assert.Equal(Algorithm.Parallel, c.Algorithm);
            Assert.Equal(SPAction.I_PD, c.SetPointAction);
        }

        // J12
        [Fact]
        public void DialogHidesOnCloseAndRefreshesWhenShown()
        {
            Controller c = new Controller("PIC-3", 0, 100, 50, 50);
            using (FacePlateForm form = new FacePlateForm(c))
            {
                Assert.NotNull(form.Icon);
                Assert.Same(c, form.FacePlate.Controller);
                form.Show();
                form.Close();
                // Close only hides the form; it stays undisposed so the same instance can be shown
                // again.
                Assert.False(form.Visible);
                Assert.False(form.IsDisposed);

                c.Kc = 7;
                form.Show();
                Assert.True(form.Visible);
                // Showing the form again reloads the tuning boxes, picking up the Kc changed while
                // it was hidden.
                Assert.Equal("7", Find<TextBox>(form.FacePlate, "KcBox").Text);
            }
        }
    }
}
