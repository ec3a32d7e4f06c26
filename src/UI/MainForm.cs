/*
 * The main window has a live view in the centre, a row of buttons at the top and a status line at
 * the bottom. Each button calls Commands only while its matching enabled flag is true, and a check
 * box toggles the static Informant.Enabled switch.
 */
namespace Mars.inPhoto.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Voice;

    internal class MainForm : Form, IMainForm
    {
        internal readonly PictureBox LiveView = new PictureBox { Dock = DockStyle.Fill, BackColor = Color.Black };
        internal readonly Label StatusLine = new Label { Dock = DockStyle.Bottom };
        /// <summary>
        /// Assigned after construction; a button click before that dereferences null and throws.
        /// </summary>
        internal IUICommandsHandler Commands;

        public MainForm()
        {
            Text = "Security";
            Size = new Size(800, 600);
            var commands = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            AddCommand(commands, "Capture to TWAIN", () => Commands.IsCaptureToTwainEnabled, () => Commands.CaptureToTwain());
            AddCommand(commands, "Capture to file", () => Commands.IsCaptureToFileEnabled, () => Commands.CaptureToFile());
            AddCommand(commands, "Update AE/AF", () => Commands.IsUpdateAeAfEnabled, () => Commands.UpdateAeAf());
            // Starts from the static flag's current value and writes every change back to it.
            var informant = new CheckBox { Text = "Informant", Checked = Informant.Enabled };
            informant.CheckedChanged += (s, e) => Informant.Enabled = informant.Checked;
            commands.Controls.Add(informant);
            // Docked controls are laid out from the end of the collection backwards, so LiveView
            // at index 0 fills the space left by the top panel and the status line.
            Controls.AddRange(new Control[] { LiveView, commands, StatusLine });
        }

        public void UpdateStatus(string status) => StatusLine.Text = status;

        private static void AddCommand(Control panel, string text, Func<bool> enabled, Action run)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) =>
            {
                // A click while the flag is false is silently ignored, for example during a
                // pending capture.
                if (enabled())
                {
                    run();
                }
            };
            panel.Controls.Add(button);
        }
    }
}
