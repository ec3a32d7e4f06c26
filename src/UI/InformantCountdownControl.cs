/*
 * A large centred label that counts down 3, 2, 1 on the given scheduler each time it becomes
 * visible.
 */
namespace Mars.inPhoto.UI
{
    using System;
    using System.Drawing;
    using System.Reactive.Concurrency;
    using System.Reactive.Linq;
    using System.Windows.Forms;

    internal class InformantCountdownControl : Label
    {
        private IScheduler scheduler;
        private IDisposable ticks;

        public InformantCountdownControl()
        {
            Size = new Size(100, 80);
            Font = new Font(FontFamily.GenericSansSerif, 40);
            TextAlign = ContentAlignment.MiddleCenter;
        }

        public void Initialize(IScheduler scheduler) => this.scheduler = scheduler;

        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            // Any visibility change cancels a running countdown, so hiding stops it and showing
            // again restarts from 3.
            ticks?.Dispose();
            if (value)
            {
                // Ticks come at 0, 1 and 2 seconds with i = 0, 1, 2, showing 3, 2, 1; Initialize
                // must have set the scheduler first.
                ticks = Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(1), scheduler)
                    .Take(3)
                    .Subscribe(i => Text = (3 - i).ToString());
            }
        }
    }
}
