/*
 * Posts status text to the main form on the UI scheduler, resolving both the form and the
 * scheduler lazily on first use.
 */
namespace Mars.inPhoto.Core.Services
{
    using System;
    using System.Reactive.Concurrency;

    using UI;

    internal class StatusService : IStatusService
    {
        private readonly Lazy<IMainForm> mainForm;
        private readonly Lazy<IScheduler> uiScheduler;

        public StatusService(Lazy<IMainForm> mainForm, Lazy<IScheduler> uiScheduler)
        {
            this.mainForm = mainForm;
            this.uiScheduler = uiScheduler;
        }

        public void Update(Func<string> status)
        {
            // The status delegate is evaluated when the scheduled work runs on the UI scheduler,
            // not on the caller's thread.
            Scheduler.Schedule(this.uiScheduler.Value, () => this.mainForm.Value.UpdateStatus(status()));
        }
    }
}
