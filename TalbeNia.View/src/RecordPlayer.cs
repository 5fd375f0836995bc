/*
 * A replay bar bound to ServiceManager. When the replay service raises Started it loads the
 * record's start and end times, enables the button and starts playing. Button clicks toggle
 * IsPlayOn, which calls Start or Pause on the replay service, and releasing the slider calls
 * ChangeTime with the time under it. Timestamps from the FileCommunicator then move the
 * current-time label and the slider. Any communication status change while the communicator is not
 * a FileCommunicator disables the button and marks the player paused.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using TalbeNia.Communicator;
using TalbeNia.Service;

namespace TalbeNia.View
{
    /// <summary>
    /// The replay player: start, current and end time of the open record, play/pause, and a
    /// slider that moves the replay to the chosen time. It drives ServiceManager.ReplayService.
    /// </summary>
    public class RecordPlayer : UserControl
    {
        private DateTime _startTime, _endTime, _currentTime;
        private bool _isPlayOn;
        private readonly Button _uiPlayButton = new Button { Width = 60, Dock = DockStyle.Left, Enabled = false };
        /// <summary>
        /// The slider runs 0 to 1000, so each step is a thousandth of the record's span whatever
        /// its length.
        /// </summary>
        private readonly TrackBar _uiTrackBar = new TrackBar { Maximum = 1000, TickStyle = TickStyle.None, Dock = DockStyle.Fill };
        private readonly Label _uiStartLabel = new Label { Width = 140, Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleCenter };
        private readonly Label _uiCurrentLabel = new Label { Width = 140, Dock = DockStyle.Right, TextAlign = ContentAlignment.MiddleCenter };
        private readonly Label _uiEndLabel = new Label { Width = 140, Dock = DockStyle.Right, TextAlign = ContentAlignment.MiddleCenter };

        public RecordPlayer()
        {
            Size = new Size(683, 30);
            Controls.Add(_uiTrackBar);
            Controls.Add(_uiStartLabel);
            Controls.Add(_uiPlayButton);
            Controls.Add(_uiCurrentLabel);
            Controls.Add(_uiEndLabel);
            _uiPlayButton.Click += (s, e) => { IsPlayOn = !IsPlayOn; };
            // Seeking happens only when the mouse is released; dragging the thumb sends nothing.
            _uiTrackBar.MouseUp += (s, e) => ServiceManager.ReplayService.ChangeTime(TimeAt(_uiTrackBar.Value));
            ServiceManager.ReplayService.Started += ReplayStarted;
            ServiceManager.CommunicationService.StatusChanged += (s, e) =>
            {
                // Disabling first matters: the IsPlayOn setter then only records paused and does
                // not call Pause on the replay service.
                if (!(ServiceManager.CommunicationService.Communicator is FileCommunicator)) { _uiPlayButton.Enabled = false; IsPlayOn = false; }
            };
            // The button is still disabled here, so this only sets the caption to Play and never
            // touches the service.
            IsPlayOn = false;
        }

        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; _uiStartLabel.Text = value.ToString("G"); }
        }

        public DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = value; _uiEndLabel.Text = value.ToString("G"); }
        }

        public DateTime CurrentTime
        {
            get { return _currentTime; }
            set
            {
                _currentTime = value;
                _uiCurrentLabel.Text = value.ToString("G");
                double span = (_endTime - _startTime).TotalMilliseconds;
                // Skipped for a zero or negative span and while the user holds the slider, so
                // incoming times don't move the thumb mid-drag. Example: start 10:00:00, end
                // 10:10:00, current 10:02:30 gives 150000 * 1000 / 600000 = 250, clamped to
                // 0..1000.
                if (span > 0 && !_uiTrackBar.Capture)
                    _uiTrackBar.Value = Math.Max(0, Math.Min(1000, (int)((value - _startTime).TotalMilliseconds * 1000 / span)));
            }
        }

        /// <summary>Playing or paused; setting it plays or pauses the open replay.</summary>
        public bool IsPlayOn
        {
            get { return _isPlayOn; }
            set
            {
                // The service is called only when the button is enabled and the state actually
                // changes; the flag and caption update either way.
                if (_uiPlayButton.Enabled && value != _isPlayOn)
                {
                    if (value) ServiceManager.ReplayService.Start();
                    else ServiceManager.ReplayService.Pause();
                }
                _isPlayOn = value;
                _uiPlayButton.Text = value ? "Pause" : "Play";
            }
        }

        private DateTime TimeAt(int position)
        {
            // The inverse of the slider mapping: position 250 on a ten-minute record gives start
            // plus 150 seconds.
            return _startTime.AddMilliseconds((_endTime - _startTime).TotalMilliseconds * position / 1000);
        }

        private void ReplayStarted(object sender, EventArgs e)
        {
            // Both bounds are set before CurrentTime, so the span is known and the slider lands at
            // 0.
            StartTime = ServiceManager.ReplayService.StartTime;
            EndTime = ServiceManager.ReplayService.EndTime;
            CurrentTime = StartTime;
            // Clearing the flag directly makes the following IsPlayOn = true differ from the
            // stored state, so Start is always called on the service, even if the player was
            // showing Pause.
            _isPlayOn = false;
            _uiPlayButton.Enabled = true;
            IsPlayOn = true;
            ((FileCommunicator)ServiceManager.CommunicationService.Communicator).RecordTimeStampReceived += (s, t) => CurrentTime = t.DateTime;
            // Raised on the replay's thread once at the end: pause there, then show Play.
            SynchronizationContext window = SynchronizationContext.Current;
            ((FileCommunicator)ServiceManager.CommunicationService.Communicator).ReplayEndReached += (s, t) => { ((FileCommunicator)s).Pause(); window.Post(o => IsPlayOn = false, null); };
        }
    }
}
