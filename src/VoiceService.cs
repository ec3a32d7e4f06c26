/*
 * Turns recognized voice commands into capture or exposure/focus actions, and shows a countdown
 * overlay while the informant runs. AddCountDownControl must be called before Start, RunInformant
 * or ResetInformant, because they all use the countdown it creates. Each voice event is moved onto
 * the injected scheduler and checked against the handler's current enabled flag. It is then
 * logged, its Data text is posted as status, and the matching handler action runs. The commands
 * handler is resolved lazily, on first use.
 */
namespace Mars.inPhoto.Core.Services
{
    using System;
    using System.Reactive.Concurrency;
    using System.Reactive.Linq;
    using System.Windows.Forms;

    using Common.Logging;
    using Common.Tools;

    using UI;

    using Voice;

    internal class VoiceService : IVoiceService
    {
        private readonly Lazy<IUICommandsHandler> commandsHandler;
        private readonly IStatusService status;
        private readonly IScheduler scheduler;
        /// <summary>
        /// Null until AddCountDownControl creates it.
        /// </summary>
        private InformantCountdownControl countDown;

        public VoiceService(
            Lazy<IUICommandsHandler> commandsHandler,
            IStatusService status,
            IScheduler scheduler)
        {
            this.commandsHandler = commandsHandler;
            this.status = status;
            this.scheduler = scheduler;
        }

        public void AddCountDownControl(Control parent, Control anchorControl)
        {
            countDown = new InformantCountdownControl();
            countDown.Hide();

            // Centers the countdown horizontally over the anchor and rests its bottom edge
            // Margin.Bottom above the anchor's bottom; e.g. anchor Left 10, Width 400, Top 0,
            // Height 300 with a 100x80 countdown and margin 5 gives (160, 215).
            Action rearrange = () =>
            {
                countDown.Location = new System.Drawing.Point(
                    anchorControl.Left + ((anchorControl.Width - countDown.Width) / 2),
                    (anchorControl.Top + anchorControl.Height) - countDown.Height - countDown.Margin.Bottom);
            };

            rearrange();
            
            parent.Controls.Add(countDown);
            countDown.BringToFront();

            // Runs again on every anchor resize; a change in the countdown's own size is not
            // tracked.
            anchorControl.Resize += (s, e) => rearrange();
        }

        public void Start()
        {
            // The countdown gets the scheduler even when speech recognition is unavailable and no
            // voice subscriptions are made.
            countDown.Initialize(scheduler);
            SubscribeToVoiceEvents();
        }

        private void SubscribeToVoiceEvents()
        {
            if (!InPhotoCommandListener.SpeechRecognitionAvailable)
            {
                return;
            }

            // ObserveOn comes before Where, so the enabled flag is read when the event is
            // delivered on the scheduler; commands that arrive while the action is disabled are
            // dropped, not queued.
            Observable.FromEventPattern<EventArgs<string>>(
                    h => InPhotoCommandListener.Instance.CaptureToTwain += h,
                    h => InPhotoCommandListener.Instance.CaptureToTwain -= h)
                .ObserveOn(scheduler)
                .Where(_ => commandsHandler.Value.IsCaptureToTwainEnabled)
                .Subscribe(
                    e =>
                    {
                        Log.Info("Invoking voice command: CaptureToTwain");
                        // The recognized text from the event becomes the status message.
                        this.status.Update(() => e.EventArgs.Data);
                        commandsHandler.Value.CaptureToTwain();
                    });

            Observable.FromEventPattern<EventArgs<string>>(
                    h => InPhotoCommandListener.Instance.CaptureToFile += h,
                    h => InPhotoCommandListener.Instance.CaptureToFile -= h)
                .ObserveOn(scheduler)
                .Where(_ => commandsHandler.Value.IsCaptureToFileEnabled)
                .Subscribe(
                    e =>
                    {
                        Log.Info("Invoking voice command: CaptureToFile");
                        this.status.Update(() => e.EventArgs.Data);
                        commandsHandler.Value.CaptureToFile();
                    });

            Observable.FromEventPattern<EventArgs<string>>(
                    h => InPhotoCommandListener.Instance.UpdateAeAf += h,
                    h => InPhotoCommandListener.Instance.UpdateAeAf -= h)
                .ObserveOn(scheduler)
                .Where(_ => commandsHandler.Value.IsUpdateAeAfEnabled)
                .Subscribe(
                    e =>
                    {
                        Log.Info("Invoking voice command: UpdateAeAf");
                        this.status.Update(() => e.EventArgs.Data);
                        commandsHandler.Value.UpdateAeAf();
                    });

            Log.Debug("Application is listening to voice commands");
        }

        public void RunInformant()
        {
            // The same Available and Enabled checks guard both RunInformant and ResetInformant; if
            // either is false, nothing is shown or run.
            Log.DebugFormat("RunInformant(): Available={0}, Enabled={1}", Informant.Available, Informant.Enabled);
            if (Informant.Available && Informant.Enabled)
            {
                Log.Debug("RunInformant(): starting");
                // Both status updates are scheduled rather than applied directly, and the empty
                // string clears the text after Execute returns.
                this.status.Update(() => "Attention. Look into the camera. Shooting.");
                // Stays visible after Execute; only ResetInformant hides it again.
                countDown.Show();
                Informant.Instance.Execute();
                this.status.Update(() => "");
                Log.Debug("RunInformant(): executed");
            }
        }

        public void ResetInformant()
        {
            Log.DebugFormat("ResetInformant(): Available={0}, Enabled={1}", Informant.Available, Informant.Enabled);
            if (Informant.Available && Informant.Enabled)
            {
                countDown.Hide();
                Informant.Instance.Reset();
                Log.Debug("ResetInformant(): executed");
            }
        }
    }
}
