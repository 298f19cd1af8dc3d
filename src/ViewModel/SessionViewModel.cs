/*
 * Exposes the current session to the view. A 250 ms timer refreshes the elapsed-time text and the
 * state, and commands change state, reset, save and open settings. Editing settings sends a clone
 * of the profile through the messenger. A returning save-settings message writes the profile to
 * profile.xml, replaces the context's profile and broadcasts that the profile changed. Saving a
 * session sends a session-complete message carrying the context.
 */
using System;
using System.Windows.Input;
using Dravadex.Fx;
using Dravadex.Model;
using Dravadex.Model.Settings;
using Timer = System.Timers.Timer;

namespace Dravadex.ViewModel
{
    internal sealed class SessionViewModel : ObservableObject
    {
        private readonly SessionContext sessionContext;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the notifications it
        /// triggers are not raised on the UI thread.
        /// </summary>
        private readonly Timer updateTimer;

        public ICommand StateChangeCommand { get; private set; }
        public ICommand SaveCommand { get; private set; }
        public ICommand ResetCommand { get; private set; }
        public ICommand EditSettingsCommand { get; private set; }

        public Session Session
        {
            get { return sessionContext.Session; }
        }

        public string SessionTimeElapsedString
        {
            get
            {
                var time = TimeSpan.Zero;
                if (Session != null && Session.Started)
                    time = Session.ElapsedTime;

                // Two-digit hours, minutes and seconds; days are dropped, so 1 day 2 h 3 min 4 s
                // shows as 02:03:04.
                return string.Format("{0}:{1}:{2}", time.Hours.ToString("D2"), time.Minutes.ToString("D2"),
                    time.Seconds.ToString("D2"));
            }
        }

        public SessionState SessionState
        {
            get
            {
                // A session that has not started maps to Ready; once started, the Paused flag
                // picks Paused or Started.
                if (!Session.Started)
                    return SessionState.Ready;

                return Session.Paused ? SessionState.Paused : SessionState.Started;
            }
        }
        
        public SessionViewModel(SessionContext sessionContext)
        {
            this.sessionContext = sessionContext;

            updateTimer = new Timer {Interval = 250};
            updateTimer.Elapsed += UpdateTimerElapsed;

            ResetCommand = new SimpleCommand
            {
                CanExecuteDelegate = o => Session.Started && Session.Paused,
                ExecuteDelegate = o =>
                {
                    Session.Reset();
                    // Raised at once so the view does not wait up to 250 ms for the next timer
                    // tick.
                    OnPropertyChanged(()=>SessionState);
                }
            };

            StateChangeCommand = new SimpleCommand
            {
                ExecuteDelegate = o =>
                {
                    Session.TransitionState();
                    // Notified immediately for the same reason as reset, instead of waiting for
                    // the timer.
                    OnPropertyChanged(() => SessionState);
                }
            };

            SaveCommand = new SimpleCommand
            {
                CanExecuteDelegate = o => Session.Started,
                ExecuteDelegate = o => CompleteSession()
            };

            EditSettingsCommand = new SimpleCommand
            {
                ExecuteDelegate = o => Messenger.Default.Send(
                    new NotificationMessage<IProfile>(
                        ObjectCopier.Clone((Profile) sessionContext.Profile), Messages.EditSettingsMessageString))
            };

            // Every profile notification reaches MessageReceived, which acts only on the
            // save-settings string.
            Messenger.Default.Register<NotificationMessage<IProfile>>(this, MessageReceived);

            updateTimer.Start();
        }

        private void CompleteSession()
        {
            Session.Save();
            Messenger.Default.Send(new NotificationMessage<SessionContext>(this, sessionContext,
                Messages.SessionCompleteMessageString));
        }

        private void MessageReceived(NotificationMessage<IProfile> message)
        {
            switch (message.Notification)
            {
                case Messages.SaveSettingsMessageString:
                    SaveProfileMessageReceived(message);
                    break;
            }
        }

        private void SaveProfileMessageReceived(NotificationMessage<IProfile> message)
        {
            // Written to disk before the context switches to the new profile and the update is
            // broadcast.
            ProfileSerializer.Save(message.Content, "profile.xml");

            sessionContext.Profile = message.Content;
            Messenger.Default.Send(Messages.ProfileUpdatedMessage);
        }

        private void UpdateTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Both properties are raised on every tick, whether or not anything changed.
            OnPropertyChanged(() => SessionTimeElapsedString);
            OnPropertyChanged(() => SessionState);
        }
    }
}
