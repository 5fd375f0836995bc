/*
 * Reads a recorded text file whose header carries StartDateStamp=yyyy-MM-dd and whose packet lines
 * look like RCV/dd:HH:mm:ss.ff/payload, where dd is a day offset from the header date. The
 * constructor reads the file several times: once for the start time, again for the end time, and
 * once more to judge encryption from the first RCV payload. GetLineTime turns one line into a
 * DateTime. SearchTimeInFile bisects the file by byte position, sampling packet times with
 * FindNextPacketTime and snapping to a line start with GetSeekPosition.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TalbeNia.Shared;
using TalbeNia.Shared.IO;
using SC = System.Collections;

namespace TalbeNia.Communicator
{
    class RecordFileHandler
    {
        //
        // 멤버변수 및 프로퍼티
        //
        private string _filePath  ;
        /// <summary>
        /// Header date combined with the time of the first packet line; the default DateTime when
        /// either is missing.
        /// </summary>
        private DateTime _startTime;
        private DateTime _startDate; // the header's StartDateStamp, from which each line's day offset counts
        /// <summary>
        /// Header date combined with the time of the last RCV or NOISE line, found by ReadLastLine.
        /// </summary>
        private DateTime _endTime ;
        /// <summary>
        /// True when the payload of the first line that starts with RCV fails CheckValidPacket.
        /// </summary>
        private bool _isEncrypted ;
        public DateTime StartTime
        {
            get { return _startTime; }
        }
        public DateTime EndTime
        {
            get { return _endTime; }
        }
        public bool IsEncrypted
        {
            get { return _isEncrypted; }
        }

        /// <summary>
        /// Time found by the previous search probe; SearchTargetTime compares against it to stop
        /// when two probes land on the same packet; each search starts it afresh.
        /// </summary>
        public DateTime tmpPrevTime;
        //
        // 생성자
        //
        private RecordFileHandler() { }
        public RecordFileHandler(string filePath)
        {
            _filePath = filePath;

            // GetLineTime adds the day offset to the header's date, so _startDate must be set
            // before any line times are read.
            _startTime   = GetStartTime(_filePath, out _startDate);
            _endTime     = GetEndTime(_filePath);
            // May show a message box when no line begins with RCV.
            _isEncrypted = VerifyEncryptFile(_filePath);
        }


        public DateTime GetLineTime(string line)
        {
            // MinValue is the no-time result for lines without a marker, lines that are too short,
            // and unparseable times; SearchTargetTime treats it as nothing found.
            DateTime retTime = DateTime.MinValue;

            string[] dataPacket = null;
            int indexOf = 0, patternLeng = 0;
            try
            {
                // Markers are tried in the order RCV, NOISE, SND, and the first one present
                // decides where the time field is read.
                indexOf = line.IndexOf("RCV");
                patternLeng = 3;

                if (indexOf < 0)
                {
                    indexOf = line.IndexOf("NOISE");
                    patternLeng = 5;

                    if (indexOf < 0)
                    {
                        patternLeng = 3;
                        indexOf = line.IndexOf("SND");
                    }
                }

                // RCV or Noise가 있으면 앞의 시간을 추출한다.
                if (indexOf != -1)
                {
                    // The slice must hold the marker, its slash, the 14-character dd:HH:mm:ss.ff
                    // field and the closing slash, which is the marker length plus 16.
                    if (line.Length < patternLeng+16)
                        return retTime;

                    char[] seperator = { '/', '\t', '\r', '\n' };
                    // For "RCV/01:12:34:56.78/..." the slice is "RCV/01:12:34:56.78/", and
                    // splitting it yields "01:12:34:56.78" as the second element.
                    string dataToTime = line.Substring(indexOf, patternLeng + 16);

                    dataPacket = dataToTime.Split(seperator);

                    if (dataPacket.Length > 1)
                    {
                        string strTime = dataPacket[1];
                        char[] seperator2 = ":".ToCharArray();
                        string[] dataTime = strTime.Split(seperator2, 2);

                        // On failure TryParse has set retTime to DateTime.MinValue, which is
                        // returned.
                        if (!DateTime.TryParse(_startDate.ToString("d") + " " + dataTime[1], out retTime))
                            return retTime;

                        // The day offset is added after parsing, so "01" moves the time to the day
                        // after the header date.
                        retTime = retTime.AddDays(Convert.ToInt32(dataTime[0]));
                    }
                    else
                    {
                        return retTime;
                    }
                }
            }
            catch (System.Exception exception)
            {
                throw exception;
            }


            return retTime;
        }

        /// <summary>
        /// Opens a fresh stream with FileShare.ReadWrite, so the file may still be open for writing
        /// elsewhere, and starts bisecting from the middle: a 10,000-byte file is first probed at
        /// byte 5,000. The result is a byte offset into the file.
        /// </summary>
        public long SearchTimeInFile(DateTime requestedTime)
        {
            using (System.IO.FileStream fileStream = new FileStream(_filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1024, FileOptions.RandomAccess))
            {
                long lEndPosition   = fileStream.Length;
                long lStartPosition = 0;

                long lTargetPosition = 0;
                tmpPrevTime = DateTime.MinValue;

                this.SearchTargetTime(fileStream, lStartPosition, lEndPosition, (lEndPosition - lStartPosition) / 2, requestedTime, out lTargetPosition);

                return lTargetPosition;
            }
        }


        /// <summary>
        /// Trims CR, LF, spaces, tabs and slashes from both ends, then requires the text to start
        /// with "32" and end with "34". For example, tab-separated "32 10 34" trims to 8
        /// characters, with "32" at 0 and the last "34" at 6, so it passes.
        /// </summary>
        public static bool CheckValidPacket(String packet)
        {
            char[] seperate = new char[]{'\r','\n',' ','\t','/'};
            String temp = packet.TrimEnd(seperate);
            temp = temp.TrimStart(seperate);
            int startIndex = temp.IndexOf("32");
            int lastIndex = temp.LastIndexOf("34");

            if((startIndex== 0) && (lastIndex == temp.Length -2))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Stops reading once both a header date and a packet time have been seen; if the file ends
        /// first, a missing part yields the default DateTime.
        /// </summary>
        private static DateTime GetStartTime(string filePath, out DateTime startDate)
        {
            bool bIsDate = false;
            bool bIsTime = false;

            string dataDate = string.Empty;
            string dataTime = string.Empty;

            using (System.IO.StreamReader srFileInfo = new System.IO.StreamReader(filePath))
            {
                // 초기화
                srFileInfo.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                // 파일 전체 읽음...
                while (!srFileInfo.EndOfStream)
                {
                    string str = srFileInfo.ReadLine();
                    string[] tmpArray;
                    string reg;
                    if (str.Contains("StartDateStamp"))
                    {
                        tmpArray = str.Split('=');
                        reg = @"\d{4}-\d{2}-\d{2}";

                        if (Regex.IsMatch(tmpArray[1], reg))
                        {
                            bIsDate = true;
                            dataDate = tmpArray[1] ;
                        }
                    }

                    if (str.Contains("RCV/") || str.Contains("NOISE/") || str.Contains("SND/"))
                    {
                        tmpArray = str.Split('/');
                        // The pattern is unanchored, so it also matches inside the full field
                        // "01:12:34:56.78"; MakeDateTime later demands the day-offset form.
                        reg = @"\d{2}:\d{2}:\d{2}.\d{2}";

                        if (Regex.IsMatch(tmpArray[1], reg))
                        {
                            bIsTime = true;
                            dataTime = tmpArray[1];
                        }
                    }

                    // 시간이랑 날짜를 찾았으면 종료
                    if (bIsTime && bIsDate)
                        break;
                }
            }

            // When no header date was found, TryParse leaves startDate at DateTime.MinValue, and
            // GetLineTime then counts day offsets from that.
            DateTime.TryParse(dataDate, out startDate);
            return MakeDateTime(dataDate, dataTime);
        }

        private static DateTime GetEndTime(string filePath)
        {
            string dataDate = string.Empty;
            string dataTime = string.Empty;

            string strLine;

            using (System.IO.StreamReader srFileInfo = new System.IO.StreamReader(filePath))
            {
                // 초기화
                srFileInfo.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                // 파일 전체 읽음...
                while (!srFileInfo.EndOfStream)
                {
                    strLine = srFileInfo.ReadLine();
                    if (strLine.Contains("StartDateStamp"))
                    {
                        string[] saDate = strLine.Split('=');

                        string reg = @"\d{4}-\d{2}-\d{2}";

                        if (Regex.IsMatch(saDate[1], reg))
                        {
                            dataDate = saDate[1];
                            break;
                        }
                    }
                }
            }

            // 스트림을 입럭 받는다.
            string dataLinString;
            using (System.IO.StreamReader srLastLine = new System.IO.StreamReader(filePath))
            {
                Int64 lCutLength = srLastLine.BaseStream.Length;
                dataLinString = ReadLastLine(srLastLine, lCutLength);
            }

            // ReadLastLine returns only RCV or NOISE lines, or "" when none exists; in that case
            // dataTime stays empty and the result is the default DateTime.
            if (dataLinString.Contains("RCV/") || dataLinString.Contains("NOISE/") || dataLinString.Contains("SND/"))
            {
                string[] lastStr = dataLinString.Split('/');

                string reg = @"\d{2}:\d{2}:\d{2}.\d{2}";

                if (Regex.IsMatch(lastStr[1], reg))
                {
                    dataTime = lastStr[1];
                }
            }

            //날자와 시간을 조합하여 종료날자Time을 만든다.
            return MakeDateTime(dataDate, dataTime);
        }

        /// <summary>
        /// Returns the default DateTime unless aDate has the yyyy-MM-dd form and aTime the
        /// dd:HH:mm:ss.ff form. For example, "02:23:10:05.50" gives 23:10:05.50 two days after
        /// aDate. A parse failure is swallowed and also leaves the default.
        /// </summary>
        private static DateTime MakeDateTime(string aDate, string aTime)
        {
            string regDate = @"\d{4}-\d{2}-\d{2}";
            string regTime = @"\d{2}:\d{2}:\d{2}:\d{2}.\d{2}";

            DateTime dtResult = new DateTime();

            // (날짜와 시간이 없으면) 종료
            if (!Regex.IsMatch(aDate, regDate) || !Regex.IsMatch(aTime, regTime))
                return dtResult;
            else
            {
                try
                {
                    char[] separator = ":".ToCharArray();
                    string[] saItem = aTime.Split(separator, 2);

                    dtResult = DateTime.Parse(aDate + " " + saItem[1]);
                    dtResult = dtResult.AddDays(Convert.ToInt32(saItem[0]));
                }
                catch (System.Exception) { }

                return dtResult;
            }
        }

        /// <summary>
        /// 암호화 파일인가
        /// </summary>
        private static bool VerifyEncryptFile(string fileName)
        {
            StreamReader file = new StreamReader(fileName);
            Boolean encrypt = false;

            // The first line that begins with RCV decides the result; lines with RCV elsewhere,
            // and NOISE or SND lines, are skipped.
            while (true)
            {
                string data = file.ReadLine();

                if (data != null)
                {
                    int startIndex = data.IndexOf("RCV");
                    if (startIndex == 0)
                    {
                        char[] packetSeperate = "/".ToCharArray();
                        string[] packetString = data.Split(packetSeperate,3);

                        if (CheckValidPacket(packetString[2]))
                        {
                            encrypt = false;
                            break;
                        }
                        else
                        {
                            encrypt = true;
                            break;
                        }
                    }                
                }
                else
                {
                    // Reaching the end without such a line shows a message box and reports the
                    // file as not encrypted.
                    file.Close();
                    MessageBox.Show("This File is Valid.But it does Not Contain any Valid recorded Data Packets.");
                    return encrypt;
                }
            }
            file.Close();
            return encrypt;
        }


        /// <summary>
        /// Reads one byte at a time backwards from endCutPosition, starting a new line at each
        /// newline until a line starting with RCV or NOISE is found; returns "" if none is found.
        /// </summary>
        private static string ReadLastLine(StreamReader stream, long endCutPosition)
        { 
            byte[] byteArr = new byte[1];

            stream.BaseStream.Seek(endCutPosition, System.IO.SeekOrigin.Begin);

            string strOut = "";
            for (long i = 1; i < endCutPosition; i++)
            {
                stream.BaseStream.Seek(-1, System.IO.SeekOrigin.Current);
                // Read advances the position by one, so the second seek puts it back on the byte
                // just read, a net step of one byte back per iteration.
                stream.BaseStream.Read(byteArr, 0, byteArr.Length);
                stream.BaseStream.Seek(-1, System.IO.SeekOrigin.Current);
                if (stream.CurrentEncoding.GetString(byteArr) == "\n")
                {
                    // A line is tested only when the newline before it is reached, and byte 0 is
                    // never read, so the file's first line is never returned; a trailing CR does
                    // not affect the start test.
                    if (strOut.IndexOf("RCV") == 0 || strOut.IndexOf("NOISE") == 0)
                    {
                        return strOut;
                    }
                    strOut = "";
                    continue;
                }
                strOut = strOut.Insert(0, stream.CurrentEncoding.GetString(byteArr));
            }

            return "";
        }

        /// <summary>
        /// Reads up to 8,000 bytes, splits them on CRLF and returns the time of the hopCount-th
        /// line, counting from 0, that contains RCV or NOISE; it returns MinValue when there are
        /// too few. The first piece may be the tail of a line cut by the probe.
        /// </summary>
        private DateTime FindNextPacketTime(FileStream stream, long currentPosition, long endPosition, int hopCount)
        {        
            byte[] buffer = new byte[8000];

            stream.Position = currentPosition;

            // 데이타를 읽어 드린다.
            int readLength = stream.Read(buffer, 0, buffer.Length);
            string strRead = Encoding.UTF8.GetString(buffer);
            string[] strLines = strRead.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            int hops = 0;
            foreach (string str in strLines)
            {
                if (str.Contains("RCV") || str.Contains("NOISE"))
                {
                    if (hops == hopCount)
                    {
                        return GetLineTime(str);
                    }
                    ++hops;
                }
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Returns where the hopCount-th RCV line starts by adding the UTF-8 length plus 2 for CRLF
        /// of each line without RCV. For example, probing at 5,000 into a 40-byte tail followed by
        /// an RCV line returns 5,042. It returns 0 when the 3,000-byte window holds none.
        /// </summary>
        private long GetSeekPosition(FileStream stream, long currentPosition, long endPosition, int hopCount)
        {
            byte[] buffer = new byte[3000];

            stream.Position = currentPosition;

            // 데이타를 읽어 드린다.
            int readLength = stream.Read(buffer, 0, buffer.Length);
            long nBufferCount = 0;
            string strRead = Encoding.UTF8.GetString(buffer);
            string[] lineSeparator = new string[] { "\r\n" };
            string[] strLines = strRead.Split(lineSeparator, StringSplitOptions.RemoveEmptyEntries);

            nBufferCount = currentPosition;


            int hops = 0;
            foreach (string str in strLines)
            {
                
                if (str.Contains("RCV"))
                {
                    if (hops == hopCount)
                    {
                        // 위치 반환
                        return nBufferCount;
                    }
                    ++hops;
                }
                else
                {
                    nBufferCount = nBufferCount + System.Text.Encoding.UTF8.GetByteCount(str) + System.Text.Encoding.UTF8.GetByteCount(lineSeparator[0]);
                }
            }

            return 0;
        }

        /// <summary>
        /// Reads and splits up to 3,000 bytes without returning anything; its only lasting effect
        /// is the new stream position.
        /// </summary>
        public void Chk(FileStream stream, long currentPosition)
        {
            byte[] buffer = new byte[3000];

            stream.Position = currentPosition;
            // 데이타를 읽어 드린다.
            int readLength = stream.Read(buffer, 0, buffer.Length);

            string strRead = Encoding.UTF8.GetString(buffer);
            string[] strLines = strRead.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            return;
        }

        
        /// <summary>
        /// Recursive bisection whose int result is always 0; the answer comes back in
        /// targetPosition. A probe is a hit when hour and minute match and its second equals the
        /// requested second or the one after. The earlier/later tests compare full DateTimes, day
        /// included.
        /// </summary>
        private int SearchTargetTime(FileStream stream, long startPosition, long endPosition,  long currentPosition, DateTime requestedTime, out long targetPosition)
        {
            DateTime currentTime = FindNextPacketTime(stream, currentPosition, endPosition,0);

            // Two consecutive probes on the same packet time mean the range has shrunk to one
            // packet, so the search snaps to the start of the next RCV line and stops; if none is
            // found, the target becomes 0.
            if (tmpPrevTime == currentTime)
            {
                long cPosition = GetSeekPosition(stream, currentPosition, endPosition,0);
                currentTime = FindNextPacketTime(stream, cPosition, endPosition,0);
                tmpPrevTime = currentTime;
                targetPosition = cPosition;
                return 0;
            }
            else
            {
                tmpPrevTime = currentTime;
            }


            if (currentTime == DateTime.MinValue)
            {
                // No RCV or NOISE line within 8,000 bytes of the probe sends playback to the end
                // of the file.
                targetPosition = stream.Length;
                return 0;
            }

            if (currentTime.Hour != requestedTime.Hour ||
                currentTime.Minute != requestedTime.Minute ||
               ((currentTime.Second != requestedTime.Second) && (currentTime.Second != requestedTime.Second + 1)))
            {
                // A probe later than requested searches the left half: with 10,000 bytes and a
                // request of 12:00:30, a probe at 5,000 reading 12:05:00 probes next at 2,500.
                if (currentTime > requestedTime)
                {
                    // 리턴코드가 0 이라는 의미는 현재 포지션근처에 없다는 의미 값
                    return SearchTargetTime(stream, startPosition, currentPosition, startPosition + (currentPosition - startPosition) / 2, requestedTime, out targetPosition);
                }
                else
                {
                    // For an earlier probe, if the next packet is already later, the requested
                    // time lies between them and this probe is the answer; otherwise the right
                    // half is searched.
                    DateTime nextTime = FindNextPacketTime(stream, currentPosition, endPosition,1);
                    if (nextTime > requestedTime)
                    {
                        targetPosition = currentPosition;
                        return 0;
                    }
                    else
                    {
                        return SearchTargetTime(stream, currentPosition, endPosition, currentPosition + (endPosition - currentPosition) / 2, requestedTime, out targetPosition);
                    }
                }
            }
            else
            {
                targetPosition = currentPosition;
                return 0;
            }        
        }
    }
}
