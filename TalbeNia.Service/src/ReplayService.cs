/*
 * Opens a recorded DVR file for replay and exposes its time range, speed and position controls.
 * Open checks the file and finds the matching project by the file's model key. It then builds a
 * FileCommunicator over the file and starts the project in file-replay mode. Only after a
 * successful start are StartTime and EndTime filled and Started raised. Start, Pause and Close go
 * to the shared communication service, while ReplaySpeed and ChangeTime act on the communicator
 * that Open created.
 */
using System;
using System.Windows.Forms;
using TalbeNia.Shared;
using TalbeNia.Communicator;

namespace TalbeNia.Service
{
    public class ReplayService
    {
        private DateTime _startTime;
        private DateTime _endTime;
        private FileCommunicator _communicator;
        private Project _project;

        public event EventHandler Started;

        public DateTime StartTime
        {
            get
            {
                return _startTime;
            }
        }

        public DateTime EndTime
        {
            get
            {
                return _endTime;
            }
        }

        /// <summary>
        /// Creates a communicator over the configured record file path on first use only; once Open
        /// has run, it returns the communicator made for the opened file instead.
        /// </summary>
        internal FileCommunicator ReplayCommunicator
        {
            get
            {
                if (_communicator == null)
                {
                    _communicator = new FileCommunicator(ServiceManager.ConfigService.RecordFilePath);
                }
                return _communicator;
            }
        }

        /// <summary>
        /// Reads and writes the adapter of the communicator field directly, so Open or
        /// ReplayCommunicator must have set that field first.
        /// </summary>
        public int ReplaySpeed
        {
            get
            {
                return _communicator.RecordFileAdapter.ReplaySpeed;
            }
            set
            {
                _communicator.RecordFileAdapter.ReplaySpeed = value;
            }
        }

        public Project CurrentProject
        {
            get
            {
                return _project;
            }
        }

        /// <summary>
        /// Looks up the project the same way Open does but leaves CurrentProject and the
        /// communicator untouched.
        /// </summary>
        public Project GetProject(string filePath)
        {
            return ServiceManager.ConfigService.GetProjectByKey(FileControl.GetDVRModelKey(filePath));
        }

        public bool Open(string filePath)
        {
            if (FileControl.ValidDVRFile(filePath))
            {
                _project = ServiceManager.ConfigService.GetProjectByKey(FileControl.GetDVRModelKey(filePath));
                if (_project == null)
                {
                    MessageBox.Show(LocalText.GetInstance().GetAppText(AppTextDef.MainMenu_MsgInvalidProjectFile), LocalText.GetInstance().GetAppText(AppTextDef.Idiom_ProgramName),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // The project is made current before StartProject runs; if the start fails it
                    // stays current and only the warning box is shown.
                    ServiceManager.CurrentProject = _project;
                    _communicator = new FileCommunicator(filePath);
                    if (ServiceManager.StartProject(CommunicationType.FileReplay))
                    {
                        // The times are copied only after a successful start; until then both keep
                        // the default DateTime.MinValue.
                        _startTime = _communicator.RecordFileAdapter.StartTime;
                        _endTime = _communicator.RecordFileAdapter.EndTime;

                        if (Started != null)
                        {
                            Started(this, new EventArgs());
                        }
                        return true;
                    }
                    MessageBox.Show(LocalText.GetInstance().GetAppText(AppTextDef.MainMenu_MsgCannotOpenFile) + "\n" + filePath, LocalText.GetInstance().GetAppText(AppTextDef.Idiom_ProgramName),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show(LocalText.GetInstance().GetAppText(AppTextDef.MainMenu_MsgNotExistOrNotValid) + "\n" + filePath, LocalText.GetInstance().GetAppText(AppTextDef.Idiom_ProgramName),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return false;
        }

        public void Start()
        {
            ServiceManager.CommunicationService.Start();
        }

        public void Pause()
        {
            ServiceManager.CommunicationService.Pause();
        }

        public void Close()
        {
            ServiceManager.CommunicationService.Close();
        }

        public void ChangeTime(DateTime dateTime)
        {
            _communicator.Move(dateTime);
        }
    }
}
