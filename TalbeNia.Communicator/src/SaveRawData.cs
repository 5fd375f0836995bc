using System;
using System.IO;
using System.Timers;
using System.Threading;
using System.Globalization;
using System.Runtime.CompilerServices;

using TalbeNia.Shared;
using TalbeNia.Shared.IO;


namespace TalbeNia.Communicator
{
    /// <summary>
    /// Writes received packets to .ndvr files behind a header, starting a new numbered file each
    /// time the timer interval elapses.
    /// </summary>
    public class SaveRawData
    {
        // _backupDirectory 이하의 폴더위치를 지정한다.
        private const string _recordDirectory = @"\S-NET pro2\RecordData";

        // 파일을 쓰기위한 StreamWriter
        private StreamWriter _streamWriter = null;

        // 기록을 시작한 시간
        private DateTime _startTime;

        // 파일을 일정 시간별로 나누어서 저장하기 위함 타이머
        private System.Timers.Timer _saveFileTimer;

        // DVR 파일을 구분하기위한 변수
        private int _countFile;

        /// <summary>
        /// Set while the timer swaps files; SavePacket is synchronized with the swap, so a packet
        /// that arrives during it is written to the new file.
        /// </summary>
        private bool _waitforCreateFile;
        
        // 버전
        private string _version;

        // DVR 파일의 경로
        private string _filePath;
        // 모델키
        private string _modelKey;

        // 백업 폴더
        private string _backupDirectory;

        // 파일 정보
        private BackupInfo _backupInfo;

        // Open 해온 DVR 화일명
        private string _rawdataFileName;
        private string _origRawdataFileName;

        public StreamWriter RawDataWriter
        {
            get { return _streamWriter; }
            set { _streamWriter = value; }
        }
        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        public string RawDataFileName
        {
            get { return _rawdataFileName; }
            set
            {                
                // Inserts "_value" before the extension: "a.ndvr" with value "X" becomes
                // "a_X.ndvr". Each set appends again to the current name.
                var patterns = _rawdataFileName.Split('.');
                int idxOf = _rawdataFileName.LastIndexOf(".");
                _rawdataFileName = _rawdataFileName.Substring(0, idxOf);
                _rawdataFileName = _rawdataFileName + '_' + value + '.' + patterns[patterns.Length-1];                
            }
        }

        public string UpdatedRawDataFileName = "";


        

        // 생성자
        public SaveRawData(BackupInfo info)
        {
            _backupInfo     = info;
            _modelKey       = info.ModelKey;
            _version        = info.Version;            
            _startTime      = DateTime.Now;                        
            _backupDirectory = info.BackupDirectory;
            _countFile      = 1;
            _saveFileTimer  = null;
            _waitforCreateFile = false;
        }

        /// <summary>
        /// 초기화를 한다.(파일 오픈 등)
        /// </summary>
        public void Initialize()
        {
            _filePath = IOPath.GenerateRecordDirectory(_backupDirectory, _backupInfo.ModelName);
            CreateFile(_filePath + "\\" + IOPath.GenerateFileName(_backupInfo.ModelName, "ndvr", _countFile.ToString(), true));
        }

        /// <summary>
        /// DVR 파일을 특정 시간에 나눈다.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void _saveFileTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread; SavePacket is synchronized with it, so a packet is
            // written whole before the swap or after it.
            _waitforCreateFile = true;
            
            // 이전 파일을 닫는다.
            CloseFile();
            CreateFile(_filePath + "\\" + IOPath.GenerateFileName(_backupInfo.ModelName, "ndvr", _countFile.ToString(), true));
            _waitforCreateFile = false;
        }


        /// <summary>
        /// SaveDVR 타이머 생성
        /// </summary>
        public void CreateTimer(int hour, int minute, int second)
        {
            try
            {
                _saveFileTimer          = new System.Timers.Timer();
                // Interval in milliseconds; 1 h 30 m 0 s gives 5,400,000. A total of zero or less
                // makes Interval throw, which is swallowed, leaving the timer unstarted.
                _saveFileTimer.Interval = hour * 60 * 60 * 1000 + minute * 60 * 1000 + second * 1000;
        
                _saveFileTimer.Elapsed  += new ElapsedEventHandler(this._saveFileTimer_Elapsed);
                _saveFileTimer.Start();
            }
            catch (System.Exception ) { }
        }

        /// <summary>
        /// Timer 제거
        /// </summary>
        public void DisposeTimer()
        {
            if (_saveFileTimer != null)
            {
                _saveFileTimer.Close();
                _saveFileTimer = null;
            }
        }

        /// <summary>
        /// 파일을 만든다.
        /// </summary>
        public bool CreateFile(string fileName)
        {
            try
            {
                if (_streamWriter != null)
                {
                    _streamWriter.Close();
                    _streamWriter = null;
                }

                _rawdataFileName = fileName;
                _origRawdataFileName = fileName;

                // Opens in append mode, so an existing file of the same name gets a second header
                // appended.
                _streamWriter      = new StreamWriter(fileName, true);
                _streamWriter.NewLine = "\r\n"; // the reader splits records on CRLF on every platform
                // DVR 파일의 정보를 Save 한다. 
                this.SaveDVRFileInfo();

                // The counter advances only after a successful open, so a failed open retries the
                // same number next time.
                _countFile++;

                return true;
            }
            catch (System.Exception )
            {
                return false;
            }
        }

        /// <summary>
        /// 파일을 닫는다.
        /// </summary>
        public void CloseFile()
        {
            try
            {
                if (_streamWriter != null)
                {
                    _streamWriter.Close();
                    _streamWriter = null;
                }
            }
            catch (System.Exception ) { }
        }

        /// <summary>
        /// 파일과 타이머를 정리한다.
        /// </summary>
        public void Dispose()
        {
            // 현재 오픈한 File을 Close 시킨다.
            this.CloseFile();

            // Timer 제거
            this.DisposeTimer();            
        }

        /// <summary>
        /// 갱신된 파일명으로 파일을 옮긴다. 파일명에 N/A가 있으면 제거하고, 폴더가 없으면 생성한다.
        /// 그리고 원래 폴더가 다르면 원래 폴더를 삭제해준다.
        /// </summary>
        public void ChangeFileName()
        {
            FileInfo tempRawFile = new FileInfo(_origRawdataFileName);

            if (File.Exists(_origRawdataFileName))
            {
                if (UpdatedRawDataFileName.Length > 0)
                {

                    // Everything before the last backslash is the target folder; the name must
                    // contain a backslash.
                    string updatedFolerName = this.UpdatedRawDataFileName.Substring(0, this.UpdatedRawDataFileName.LastIndexOf(@"\"));
                    if (!Directory.Exists(updatedFolerName))
                    {
                        Directory.CreateDirectory(updatedFolerName);
                    }

                    if (this.UpdatedRawDataFileName.Contains("N/A"))
                    {
                        string changedFileName = this.UpdatedRawDataFileName.Replace("_N/A", string.Empty);
                        tempRawFile.MoveTo(changedFileName);
                    }
                    else
                        tempRawFile.MoveTo(UpdatedRawDataFileName);

                    string orignalFolderName = _origRawdataFileName.Substring(0, _origRawdataFileName.LastIndexOf(@"\"));

                    if (updatedFolerName != orignalFolderName && Directory.GetFileSystemEntries(orignalFolderName).Length == 0)
                    {
                        // The old folder goes only once empty; other recordings in it stay.
                        Directory.Delete(orignalFolderName);
                    }
                }
            }
        }


        /// <summary>
        /// 패킷을 DVR 파일에 기록한다.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SavePacket(string packetSeparate, BytesReceiveEventArgs e)
        {
            // DVR 파일을 사용할 경우
            if (_waitforCreateFile == false)
            {
                try
                {
                    // 첫번째 시간은 DayStamp를 가진다.
                    int dayStamp = (e.TimeStamp.Date - _startTime.Date).Days;
                    string strTimeStamp = string.Format(packetSeparate + string.Format("{0,2:D2}", dayStamp) + ":" + e.TimeStamp.ToString("HH:mm:ss.ff", CultureInfo.InvariantCulture) + "/");

                    string hexadecimalNumberArray = ByteUtility.ToString(e.Data, e.Data.Length, "\t");
                    string encryptDecimalNumber = CryptoAES.Encrypt(hexadecimalNumberArray, "ENCRYPTION_KEY_PLACEHOLDER");

                    _streamWriter.WriteLine(strTimeStamp + encryptDecimalNumber);
                    _streamWriter.Flush();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// DVR 파일의 형식을 지정한다. 
        /// [버전 리비전] 등등을 넣어준다.
        /// </summary>
        public void SaveDVRFileInfo()
        {
            try
            {
                // 날짜 생성
                string strDate = string.Format("{0,4:D4}-{1,2:D2}-{2,2:D2}", _startTime.Year, _startTime.Month, _startTime.Day);

                _streamWriter.WriteLine("S-NET pro ProtocolVersion=" + _version);
                _streamWriter.WriteLine("ModelName=" + _modelKey);
                _streamWriter.WriteLine("Locale="+ System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
                // The reader takes the date for every packet line from this header, so it must
                // come before any packets.
                _streamWriter.WriteLine("StartDateStamp=" + strDate);
                _streamWriter.WriteLine("");

                _streamWriter.Flush();
            }
            catch (System.Exception ) { }
        }
    }
}
