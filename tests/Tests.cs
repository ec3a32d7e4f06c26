/*
 * NUnit tests that wire the real form and services over a virtual-time TestScheduler, record every
 * status line change and capture console output. They then drive voice phrases and commands and
 * check countdown placement, status text and stub output.
 */
namespace Mars.inPhoto
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Core.Services;
    using Microsoft.Reactive.Testing;
    using NUnit.Framework;
    using UI;
    using Voice;

    public class Tests
    {
        private List<string> statuses;
        private StringWriter output;
        private TestScheduler ui;
        private MainForm form;
        private IVoiceService voice;

        [SetUp]
        public void SetUp()
        {
            // Informant.Enabled is static, so it is reset here in case a previous test turned it
            // off.
            Informant.Enabled = true;
            (statuses, output, ui, form) = (new List<string>(), new StringWriter(), new TestScheduler(), new MainForm());
            voice = Program.Join(form, ui);
            voice.Start();
            form.Show();
            form.StatusLine.TextChanged += (s, e) => statuses.Add(form.StatusLine.Text);
            // Redirecting both streams puts the stubs' stdout and Log's stderr into one buffer.
            Console.SetOut(output);
            Console.SetError(output);
        }

        [Test]
        public void CountdownIsCentredAboveAnchorBottomAndFollowsIt()
        {
            form.LiveView.Dock = DockStyle.None;
            form.LiveView.Bounds = new Rectangle(10, 0, 400, 300);
            // The countdown is expected at Controls[0], centred on the anchor and resting on its
            // bottom: x = 10 + (400 - 100) / 2 = 160, y = 300 - 80 = 220.
            Assert.That(form.Controls[0].Location, Is.EqualTo(new Point(160, 220)));
            // Resizing the anchor must move it: 10 + (600 - 100) / 2 = 260 and 400 - 80 = 320.
            form.LiveView.Size = new Size(600, 400);
            Assert.That(form.Controls[0].Location, Is.EqualTo(new Point(260, 320)));
        }

        [TestCase("capture to twain", "TWAIN client")]
        [TestCase("capture to file", "Photo saved")]
        [TestCase("update exposure and focus", "focus updated")]
        public void VoiceCommandRuns(string phrase, string done)
        {
            InPhotoCommandListener.Instance.OnSpeechRecognized(phrase);
            ui.Start();
            Assert.That(statuses.First(), Is.EqualTo(phrase));
            StringAssert.Contains(done, output.ToString());
        }

        [Test]
        public void VoiceCommandIsDroppedDuringCapture()
        {
            // Sets the capturing flag, so the TWAIN phrase that follows must be dropped.
            form.Commands.CaptureToFile();
            InPhotoCommandListener.Instance.OnSpeechRecognized("capture to twain");
            ui.Start();
            StringAssert.DoesNotContain("TWAIN", output.ToString());
        }

        [Test]
        public void InformantRuns()
        {
            form.Commands.CaptureToTwain();
            // Nothing runs on the TestScheduler until time advances, so no status has been shown
            // yet.
            Assert.That(statuses, Is.Empty);
            // Just past one second, the countdown ticks at 0 and 1 have run and show 2, while the
            // three-second capture timer has not fired.
            ui.AdvanceBy(TimeSpan.TicksPerSecond + 1);
            Assert.That(statuses, Is.EqualTo(new[] { "Attention. Look into the camera. Shooting.", "" }));
            Assert.That(form.Controls[0].Text, Is.EqualTo("2"));
            StringAssert.Contains("Informant says", output.ToString());
        }

        [Test]
        public void InformantResetsAndCountdownStops()
        {
            voice.RunInformant();
            voice.ResetInformant();
            ui.Start();
            Assert.That(form.Controls[0].Visible, Is.False);
            Assert.That(form.Controls[0].Text, Is.Empty);
            StringAssert.Contains("Informant stopped", output.ToString());
        }

        [Test]
        public void CaptureRunsWithInformantOff()
        {
            Informant.Enabled = false;
            form.Commands.CaptureToTwain();
            ui.Start();
            Assert.That(statuses, Is.Empty);
            StringAssert.Contains("TWAIN client", output.ToString());
        }
    }
}
