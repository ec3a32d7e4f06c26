namespace Mars.inPhoto
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reactive.Concurrency;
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
            Informant.Enabled = true;
            (statuses, output, ui, form) = (new List<string>(), new StringWriter(), new TestScheduler(), new MainForm());
            voice = Program.Join(form, ui);
            voice.Start();
            form.Show();
            form.StatusLine.TextChanged += (s, e) => statuses.Add(form.StatusLine.Text);
            Console.SetOut(output);
            Console.SetError(output);
        }

        [Test]
        public void StatusIsShownOnUiScheduler()
        {
            new StatusService(new Lazy<IMainForm>(() => form), new Lazy<IScheduler>(() => ui)).Update(() => "ready");
            Assert.That(statuses, Is.Empty);
            ui.Start();
            Assert.That(statuses, Is.EqualTo(new[] { "ready" }));
        }

        [Test]
        public void CountdownIsCentredAboveAnchorBottomAndFollowsIt()
        {
            var parent = new Form();
            var anchor = new Control { Bounds = new Rectangle(10, 0, 400, 300) };
            new VoiceService(null, null, ui).AddCountDownControl(parent, anchor);
            var placed = parent.Controls[0];
            Assert.That(placed.Location, Is.EqualTo(new Point(160, 220)));
            anchor.Size = new Size(600, 400);
            Assert.That(placed.Location, Is.EqualTo(new Point(260, 320)));
        }

        [TestCase("capture to twain", "TWAIN client received a 640x480 photo")]
        [TestCase("capture to file", "Photo saved to ")]
        [TestCase("update exposure and focus", "Camera: auto exposure and focus updated")]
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
            InPhotoCommandListener.Instance.OnSpeechRecognized("capture to file");
            ui.AdvanceBy(1);
            InPhotoCommandListener.Instance.OnSpeechRecognized("capture to twain");
            ui.Start();
            StringAssert.DoesNotContain("TWAIN", output.ToString());
        }
    }
}
