/*
 * Starts the app: it builds the main form, wires the status, voice and command services around it
 * on the form's control scheduler, starts voice, then runs the message loop.
 */
namespace Mars.inPhoto
{
    using System;
    using System.Reactive.Concurrency;
    using System.Windows.Forms;

    using Core.Services;
    using UI;

    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var form = new MainForm();
            Join(form, new ControlScheduler(form)).Start();
            Application.Run(form);
        }

        internal static IVoiceService Join(MainForm form, IScheduler ui)
        {
            // Voice is built before the handler exists, so it gets a Lazy that reads this variable
            // later; the assignment below gives that Lazy its value.
            UICommandsHandler commands = null;
            var status = new StatusService(new Lazy<IMainForm>(() => form), new Lazy<IScheduler>(() => ui));
            var voice = new VoiceService(new Lazy<IUICommandsHandler>(() => commands), status, ui);
            form.Commands = commands = new UICommandsHandler(voice, ui);
            voice.AddCountDownControl(form, form.LiveView);
            return voice;
        }
    }
}
