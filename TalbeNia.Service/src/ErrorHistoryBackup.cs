/*
 * Exports stored error history records in three forms: a tab-separated sheet with a localized
 * two-row header, a raw text log of received frames, and typed data tables. It also builds one
 * averaged record. The sheet and the log share the two writer fields, so the order is Initialize,
 * then SaveEEPROMToExcel and any SaveRawdataToTxt calls; SaveEEPROMToExcel closes both files when
 * it ends. The project key picks the layout each time a header or row is written, and the
 * ConfigService unit settings pick how decoded values become text. The table and averaging methods
 * touch no writer.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;

using TalbeNia.Shared;
using TalbeNia.Shared.IO;

namespace TalbeNia.Service
{
    /// <summary>
    /// Turns the stored error history records into a tab-separated sheet and a raw text log, loads
    /// them into data tables, and builds a reference average. Every record shares one layout: 8
    /// common bytes, then outdoor blocks of 44 bytes, then 4 bytes per indoor unit, then 3 bytes
    /// per MCU. The sheet's header columns and the columns the Write... methods emit must change
    /// together.
    /// </summary>
    public class ErrorHistoryBackup
    {
        /// <summary>
        /// Stays null until CreateExcelFile opens it. CloseExcelFile sets it back to null, so the
        /// same instance can open a new file.
        /// </summary>
        private StreamWriter _excelWriter = null;
        /// <summary>
        /// Opened by CreateRawDataFile. CloseExcelFile also closes it and sets it to null, so
        /// nothing may be written to the raw log after SaveEEPROMToExcel.
        /// </summary>
        private StreamWriter _rawdataWriter = null;

        /// <summary>
        /// Set only by SetModelType during Initialize. Keys that switch does not list, such as "EHS
        /// Mono Split" or "DVM S Eco 789HP", leave it at the enum's default value.
        /// </summary>
        OutdoorModelType _modelType;
        /// <summary>
        /// The project key as it was when Initialize ran, written into both file headers. The
        /// layout branches read ServiceManager.CurrentProject.Key again on every call. If the
        /// project changed between Initialize and SaveEEPROMToExcel, the header rows and the data
        /// rows would follow different layouts.
        /// </summary>
        string _modelKey;
        /// <summary>
        /// The configured version string, written as the protocol version in both file headers.
        /// </summary>
        string _version;
        /// <summary>
        /// The folder for both output files. Initialize fills it, and it is not read again once the
        /// two file paths are built.
        /// </summary>
        string _savePath;

        /// <summary>
        /// Written nowhere in this class. ExtractOutdoorTables returns fresh tables instead of
        /// filling this list.
        /// </summary>
        private List<EepromHistoryDataSet.EepromOutdoorDataTable> eepromOutTables = new List<EepromHistoryDataSet.EepromOutdoorDataTable>();
        /// <summary>
        /// Full path of the sheet created by Initialize, kept public so callers can find the saved
        /// file.
        /// </summary>
        public string fullPath;

        /// <summary>
        /// Opens nothing, and both writers stay null until Initialize or the Create methods run.
        /// The public methods that write need Initialize first. The table and averaging methods do
        /// not need it.
        /// </summary>
        public ErrorHistoryBackup() { }

        /// <summary>
        /// Must run before any save or raw-log call. Both writers are opened here, and the header
        /// blocks are written into them right away.
        /// </summary>
        public void Initialize()
        {
            // CurrentProject must be set before this call. Its key picks the model type, the
            // header layout and, later, the row layout.
            _modelKey = ServiceManager.CurrentProject.Key;
            _version = ServiceManager.ConfigService.Version;
            // The folder is derived from the configured record folder plus the project's regional
            // name. Both files land in the same folder.
            _savePath = IOPath.GenerateErrorHistoryDirectory(ServiceManager.ConfigService.GetRecordFolderPath(), ServiceManager.CurrentProject.RegionalName);

            // Done before the files are opened. _modelType is only set here, and unknown keys
            // leave it at its default.
            SetModelType(_modelKey);

            // The sheet gets an "xls" extension but holds tab-separated text, which the
            // spreadsheet program opens as a grid.
            fullPath = _savePath + @"\" + IOPath.GenerateFileName(ServiceManager.CurrentProject.RegionalName, "xls", "EEPROM", true);
            // The writers must be opened before SetBaseInfoToRawData and SetBaseInfoToExcel run,
            // because both write to them without a null check.
            CreateExcelFile(fullPath );
            // The raw log goes in the same folder with a "txt" extension, and its name comes from
            // the same generator as the sheet's name.
            CreateRawDataFile(_savePath + @"\" + IOPath.GenerateFileName(ServiceManager.CurrentProject.RegionalName, "txt", "EEPROM", true));

            // The raw log header goes first so every file starts with its protocol version, model
            // and date lines.
            SetBaseInfoToRawData();
            // SetBaseInfoToExcel also writes the model's column header rows. After Initialize, the
            // sheet is ready for SaveEEPROMToExcel to append data rows under them.
            SetBaseInfoToExcel();
        }

        /// <summary>
        /// Opens the sheet in append mode. A second call while a writer is already open returns
        /// false and keeps the existing writer, so the new path is ignored.
        /// </summary>
        public bool CreateExcelFile(string filePath)
        {
            // The file opens in append mode, so if the generated name already exists, a second
            // header block follows the old content instead of replacing the file.
            if (_excelWriter == null)
            {
                // Encoding.Default writes in the system ANSI code page, not UTF-8. This is what
                // lets a spreadsheet program read the localized column labels without an import
                // step. The true argument appends when the file already exists.
                _excelWriter = new StreamWriter(filePath, true, Encoding.Default );
                // On success this instance owns the sheet writer until CloseExcelFile, or
                // SaveEEPROMToExcel through it, closes the writer.
                return true;
            }
            else
            {
                // The refusal is logged only through Debug.WriteLine, and those calls are compiled
                // out of builds without the DEBUG symbol. Callers must check the return value to
                // learn that the path was ignored.
                Debug.WriteLine(@"EEPROM 엑셀파일을 생성할 수 없습니다.");
                return false;
            }
        }

        /// <summary>
        /// Opens the raw log in append mode with StreamWriter's default UTF-8 encoding. Like
        /// CreateExcelFile, it refuses to replace a writer that is still open.
        /// </summary>
        public bool CreateRawDataFile(string filePath)
        {
            if (_rawdataWriter == null)
            {
                // Append mode means a reused name continues the old log. When Initialize made the
                // call, SetBaseInfoToRawData then adds a new header block after the earlier lines.
                _rawdataWriter = new StreamWriter(filePath, true);
                return true;
            }
            else
            {
                // As with the sheet, a refused call shows only in the return value and in Debug
                // output. The writer that is already open keeps its own path.
                Debug.WriteLine(@"EEPROM RawData파일을 생성할 수 없습니다.");
                return false;
            }
        }

        /// <summary>
        /// Closes both writers, not just the sheet, and only when the sheet writer is open.
        /// Exceptions from Close are swallowed, so a failed close still leaves the caller running.
        /// </summary>
        public void CloseExcelFile()
        {
            try
            {
                if (_excelWriter != null)
                {
                    // Close flushes any buffered rows before releasing the file handle.
                    _excelWriter.Close();
                    // The raw log is closed inside the sheet writer's guard. A raw log opened on
                    // its own through CreateRawDataFile, with no sheet open, therefore stays open
                    // after this call.
                    _rawdataWriter.Close();
                    _excelWriter = null;
                    _rawdataWriter = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closes only the raw log. Errors are swallowed the same way as in CloseExcelFile.
        /// </summary>
        public void CloseRawDataFile()
        {
            try
            {
                // A second call finds null and does nothing, so the method can be called whether
                // or not CloseExcelFile already closed the raw log.
                if (_rawdataWriter != null)
                {
                    _rawdataWriter.Close();
                    _rawdataWriter = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes key=value header lines followed by a blank line, so each raw log starts with its
        /// metadata block before the "RCV/" data lines. Any write error is swallowed, so a missing
        /// writer gives no header and no exception.
        /// </summary>
        public void SetBaseInfoToRawData()
        {
            try
            {
                string date;
                // Zero-padded date. For example, year 7, month 3, day 9 would print as
                // "0007-03-09". The format gives fixed-width fields for every real date.
                date = String.Format("{0,4:D4}-{1,2:D2}-{2,2:D2}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                // The values are the ones Initialize captured. With no raw writer, the first
                // WriteLine throws and the catch below drops the whole header.
                _rawdataWriter.WriteLine(@"ProtocolVersion=" + _version);
                _rawdataWriter.WriteLine(@"ModelName=" + _modelKey);
                _rawdataWriter.WriteLine(@"StartDateStamp=" + date);
                // The blank line separates this key=value block from the first "RCV/" line that
                // SaveRawdataToTxt appends.
                _rawdataWriter.WriteLine("");
                // Flushed at once so the header survives even if the session ends before the log
                // is closed.
                _rawdataWriter.Flush();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the sheet's header block, then the model-specific column header rows. It has no
        /// try/catch, so a null writer throws here.
        /// </summary>
        private void SetBaseInfoToExcel()
        {
            // WriteLine ends these info lines with the platform newline, which is a carriage
            // return plus line feed on Windows. The header rows and data rows use bare characters
            // instead.
            _excelWriter.WriteLine(@"[Quavilor Electronics System Airconditioner Cycle Information]");
            // The model and version values are the ones Initialize captured. The save time is read
            // from the clock at this moment.
            _excelWriter.WriteLine(@"Model: " + _modelKey);
            _excelWriter.WriteLine(@"ProtocolVersion: " + _version);
            // Uses dots in the time so the stamp has no colons.
            _excelWriter.WriteLine(@"Save Time: " + DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss"));
            // This bracketed section line has no content lines under it. The two carriage returns
            // follow it directly.
            _excelWriter.WriteLine(@"[Addional Information]");
            // Two carriage returns separate the info block from the column header rows. Rows in
            // this sheet end with "\r", not "\r\n".
            _excelWriter.Write("\r\r");
            _excelWriter.Flush();

            // Model에 따라 개별적으로 처리
            SetDVMsInfoExcel();
        }

        /// <summary>
        /// Writes two header rows for the current model. The first row holds unit group labels,
        /// spaced with tabs so each label sits over its first column. The second row holds the
        /// per-column labels. The key tests must stay in the same order as SaveEEPROMToExcel,
        /// because "DVM S Water" is matched by Contains and any other key falls through to the
        /// generic four-outdoor layout.
        /// </summary>
        private void SetDVMsInfoExcel()
        {
            // Number of indoor unit slots in the DVM S layouts. It matches the 64 four-byte indoor
            // blocks read in SaveEEPROMToExcel and ExtractIndoorTables.
            const int indoorUnitNo = 64;

            // Eco 789HP rows hold one outdoor block and 64 indoor blocks, with no MCU part: 5 + 52
            // + 64×4 = 313 cells per row.
            if (ServiceManager.CurrentProject.Key == "DVM S Eco 789HP")
            {
                // Every branch repeats this null test and writes nothing without a sheet writer.
                // When SetBaseInfoToExcel is the caller, the writer is already open.
                if (_excelWriter != null)
                {
                    // Five leading tabs skip the five common columns: time, total HP, error code,
                    // error unit, and cool/heat.
                    _excelWriter.Write("\t\t\t\t\t");
                    // The tab count after the group label sets where the next group label starts.
                    // It has to follow the number of columns in the outdoor block below.
                    _excelWriter.Write("[OutUnit1]"); for (int i = 0; i < 52; i++) _excelWriter.Write("\t");

                    // Each indoor group label spans four columns. With the common columns at 0 to
                    // 4 and [OutUnit1] at column 5, [I/U1] lands at column 57 and [I/U64] at 57 +
                    // 63×4 = 309.
                    for (int j = 1; j <= indoorUnitNo; j++)
                    {
                        _excelWriter.Write("[I/U" + j + "]");
                        for (int i = 0; i < 4; i++) _excelWriter.Write("\t");
                    }
                    // "\n" ends the group row. The label row below ends with "\r" instead.
                    _excelWriter.Write("\n");

                    // These five labels are in the order WriteCommonData writes: time, the
                    // two-byte value at bytes 2 and 3, error code, error unit, and cool/heat mode.
                    _excelWriter.Write(LocalText.GetInstance().GetAppText("Backup_Abnormal_Time") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTotalHP") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_ErrorCode") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Backup_Abnormal_ErrorUnit") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Backup_Abnormal_CoolHeat") + "\t");

                    #region Out 1
                    // These labels follow WriteOutdoorData's byte order. The operation state is
                    // byte 0, Idiom_Capa sits over byte 1, HP over byte 2, total comp is byte 3,
                    // and outdoor fan is byte 4. The nine frequency columns are bytes 5 to 13:
                    // target, order and current for compressors 1, 2 and 3.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_OpMode") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_Capa") + "\t");
                    _excelWriter.Write("HP" + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetAppText("OutdoorUnitTotalComp") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOutdoorFan") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTargetFreq1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOrderFreq1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCurrentFreq1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTargetFreq2") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOrderFreq2") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCurrentFreq2") + "\t");
                    _excelWriter.Write("Target Frequency3" + "\t");
                    _excelWriter.Write("Order Frequency3" + "\t");
                    _excelWriter.Write("Current Frequency3" + "\t");

                    // High and low pressure are bytes 14 and 15, and 16 and 17. Discharge 1 to 3
                    // are bytes 18 to 20, comp top 1 to 3 are 21 to 23, compressor currents are 24
                    // to 26, and IPM 1 to 3 are 27 to 29.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableHighPressure") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableLowPressure") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableDischarge1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableDischarge2") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableDischarge3") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCompTop1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCompTop2") + "\t");
                    _excelWriter.Write("Top3" + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCompressorCurrent1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCompressorCurrent2") + "\t");
                    _excelWriter.Write("Comp3 Current" + "\t");
                    _excelWriter.Write("IPM1" + "\t");
                    _excelWriter.Write("IPM2" + "\t");
                    _excelWriter.Write("IPM3" + "\t");

                    // Bytes 30 to 35 are the signed temperatures, in this order: outdoor,
                    // condenser out, liquid tube, suction 1, EVI in and EVI out.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOutdoorTemp") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCondOutTemp") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableLiquidTubeTemp") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableSuctionTemp1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableEVIIN") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableEVIOUT") + "\t");

                    // Main EEV and EVI EEV are bytes 36 and 37, written times ten. HR EEV and
                    // Refri are bytes 38 and 39, written as plain numbers.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableMainEEV") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableEVIEEV") + "\t");
                    _excelWriter.Write("HR EEV"+ "\t");
                    _excelWriter.Write("Refri" + "\t");

                    // In column order: Comp1, Comp2, CCH1 and CCH2 are bits 2, 4, 32 and 64 of
                    // byte 40. Hot gas 1 and 2, EEV valve, main cooling and 4-way are bits 1, 2,
                    // 4, 8 and 16 of byte 41. EVI bypass and EVI sol 1 and 2 are bits 1, 8 and 16
                    // of byte 42.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableComp1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableComp2") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorCCH1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorCCH2") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_HotGas1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_HotGas2") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_EEVValve") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_MainCooling") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_4Way") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_EVIBypass") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_EVISol1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_EVISol2") + "\t");

                    // This column holds bit 128 of byte 42, the last flag WriteOutdoorData writes.
                    _excelWriter.Write("TestRun Finish" + "\t");

                    // This is byte 43, the last of the 52 columns, read as a signed temperature.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableSuctionTemp2") + "\t");

                    #endregion

                    #region Indoor
                    // Four labels per indoor unit, matching the four fields WriteIndoorData emits
                    // for each unit.
                    for (int indoorNo = 1; indoorNo <= indoorUnitNo; indoorNo++)
                    {
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_RoomTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_EvaIn") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_EvaOut") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_EEV") + "\t");
                    }
                    #endregion
                    // "\r" ends the label row. Data rows from SaveEEPROMToExcel follow directly
                    // after it.
                    _excelWriter.Write("\r");
                    // The flush puts the header rows in the file before any data row, even if no
                    // save ever follows.
                    _excelWriter.Flush();
                }
            }
            else if (ServiceManager.CurrentProject.Key == "EHS Mono Split")
            {
                // Mono Split rows hold one outdoor block and one indoor block, with no per-unit
                // loop: 5 + 21 + 22 = 48 cells.
                if (_excelWriter != null)
                {
                    // Same two-row header for the single-outdoor, single-indoor EHS Mono Split
                    // layout. Its columns follow WriteEHSMonoSplitOutdoorData and
                    // WriteEHSMonoSplitIndoorData.
                    _excelWriter.Write("\t\t\t\t\t");
                    // [OutUnit] starts at column 5 and [IndoorUnit] at 5 + 21 = 26, so each tab
                    // count equals that block's number of columns.
                    _excelWriter.Write("[OutUnit]"); for (int i = 0; i < 21; i++) _excelWriter.Write("\t");
                    _excelWriter.Write("[IndoorUnit]"); for (int i = 0; i < 22; i++) _excelWriter.Write("\t");
                    _excelWriter.Write("\n");

                    _excelWriter.Write(LocalText.GetInstance().GetAppText("Backup_Abnormal_Time") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTotalHP") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_ErrorCode") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Backup_Abnormal_ErrorUnit") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Backup_Abnormal_CoolHeat") + "\t");
                    #region Out 1
                    // Outdoor labels in WriteEHSMonoSplitOutdoorData's order: state (byte 0),
                    // capacity through the power setting (1), current comp 1 as a plain number
                    // (2), target discharge (3), and outdoor fan times ten (4). Then come target,
                    // order and current frequency (5 to 7), discharge (8), comp top (9) and IPM
                    // (10).
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_OpMode") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_Capa") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetAppText("TestRun_Factor_CurrentComp1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTargetDischarge") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOutdoorFan") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTargetFreq1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOrderFreq1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCurrentFreq1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableDischarge1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCompTop1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableIPM1") + "\t");

                    // Bytes 11 to 15 are stored with the offset of 55: outdoor, condenser out,
                    // evaporator in, Tw1 and Tw2. SPLIT/MONO below them is byte 16.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOutdoorTemp") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCondOutTemp") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_EvaIn") + "\t");
                    _excelWriter.Write("Tw1" + "\t");
                    _excelWriter.Write("Tw2" + "\t");

                    _excelWriter.Write("SPLIT/MONO" + "\t");

                    // Comp1, base heater and 4-way valve are bits 2, 8 and 16 of byte 17. The main
                    // EEV is the little-endian value of bytes 18 and 19.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableComp1") + "\t");
                    _excelWriter.Write("BaseHeater" + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetAppText("TestRun_Factor_4wayValve") + "\t");

                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableMainEEV") + "\t");

                    #endregion

                    #region Indoor
                    // These labels line up with WriteEHSMonoSplitIndoorData: eight temperature or
                    // value fields, one On/Off byte, one value, then twelve bit flags.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_EvaIn") + "\t");
                    // Indoor bytes 0 to 6 are signed temperatures: evaporator in, Tw1 to Tw4,
                    // water tank and set temperature. Byte 7, the inverter pump, is a plain
                    // number.
                    _excelWriter.Write("Tw1" + "\t");
                    _excelWriter.Write("Tw2" + "\t");
                    _excelWriter.Write("Tw3" + "\t");
                    _excelWriter.Write("Tw4" + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_WaterTankTemp") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Indoor_SetTemp") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("EHSMonoSplit_InverterPump") + "\t");
                    // FR On/Off is byte 8, where only 0 and 1 count. FR control is byte 9, written
                    // plain.
                    _excelWriter.Write("FR On/OFF" + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("EHSMonoSplit_FRControl") + "\t");
                    // From here, bits 1 to 128 of byte 10 fill the eight columns up to the solar
                    // pump. Bits 1 to 8 of byte 11 fill the last four, ending with Thermo On/Off.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_2Way") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_2Way2") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_3Way") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_OutingOperation") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Switch_HyrdoFlow") + "\t");
                    _excelWriter.Write("Back up heater" + "\t");
                    _excelWriter.Write("Booster Heater" + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_SolarPump") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_ExternalThermostat") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_ExternalThermostat2") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_WaterHeaterThermostat") + "\t");
                    _excelWriter.Write("Thermo On/Off" + "\t");

                    #endregion

                    _excelWriter.Write("\r");
                    _excelWriter.Flush();
                }
            }
            else if (ServiceManager.CurrentProject.Key == "EHS TDM Plus")
            {
                // TDM Plus rows hold one outdoor block and 16 indoor blocks of 24 columns each: 5
                // + 24 + 16×24 = 413 cells.
                if (_excelWriter != null)
                {
                    // EHS TDM Plus layout: one outdoor block followed by 16 indoor groups. The
                    // group labels are numbered from 0 here.
                    _excelWriter.Write("\t\t\t\t\t");
                    // [OutUnit] sits at column 5 and [IndoorUnit 0] at 29. Unit n starts at 29 +
                    // 24n, so [IndoorUnit 15] is at 389.
                    _excelWriter.Write("[OutUnit]"); for (int i = 0; i < 24; i++) _excelWriter.Write("\t");
                    for (int indoorNo = 0; indoorNo < 16; indoorNo++)
                    {
                        _excelWriter.Write("[IndoorUnit " + indoorNo + "]");
                        for (int i = 0; i < 24; i++) _excelWriter.Write("\t");
                    }
                    _excelWriter.Write("\n");

                    _excelWriter.Write(LocalText.GetInstance().GetAppText("Backup_Abnormal_Time") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTotalHP") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_ErrorCode") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Backup_Abnormal_ErrorUnit") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Backup_Abnormal_CoolHeat") + "\t");
                    #region Out 1
                    // Outdoor labels in WriteEHSTDMOutdoorData's order: state (byte 0), capacity
                    // (1), total comp (3, because byte 2 is skipped), outdoor fan (4, written
                    // times ten), and target, order and current frequency (5 to 7).
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_OpMode") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_Capa") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetAppText("OutdoorUnitTotalComp") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOutdoorFan") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTargetFreq1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOrderFreq1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCurrentFreq1") + "\t");
                    // Pressures are bytes 14 and 15, and 16 and 17. Discharge, comp top,
                    // compressor current and IPM come from bytes 18, 21, 24 and 27: the first byte
                    // of each three-byte group in the DVM outdoor block.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableHighPressure") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableLowPressure") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableDischarge1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCompTop1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCompressorCurrent1") + "\t");
                    _excelWriter.Write("IPM1" + "\t");
                    // Bytes 30 to 33 are read as signed temperatures. Main and EVI EEV come from
                    // bytes 36 and 37, each times ten.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOutdoorTemp") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCondOutTemp") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableLiquidTubeTemp") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableSuctionTemp1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableMainEEV") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableEVIEEV") + "\t");
                    // Comp1 is bit 2 of byte 40. Hot gas 1 and 4-way are bits 1 and 16 of byte 41,
                    // and A2A valve and TestRun Finish are bits 1 and 128 of byte 42.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableComp1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_HotGas1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_4Way") + "\t");
                    _excelWriter.Write("A2A Valve" + "\t");
                    _excelWriter.Write("TestRun Finish" + "\t");
                    #endregion
                    #region Indoor
                    // One label set per indoor unit, in the same order WriteEHSTDMIndoorData
                    // writes its fields.
                    for (int indoorNo = 0; indoorNo < 16; indoorNo++)
                    {
                        // Per-unit labels in the 16-byte block's order: room and evaporator in and
                        // out (bytes 0 to 2), EEV times ten (3), mode (4), Tw1 to Tw4 (5 to 8),
                        // water tank (9), set temperature (10) and inverter pump (11).
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_RoomTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_EvaIn") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_EvaOut") + "\t");
                        _excelWriter.Write("EEV" + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("IndoorTableMode") + "\t");
                        _excelWriter.Write("Tw1" + "\t");
                        _excelWriter.Write("Tw2" + "\t");
                        _excelWriter.Write("Tw3" + "\t");
                        _excelWriter.Write("Tw4" + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_WaterTankTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Indoor_SetTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("EHSMonoSplit_InverterPump") + "\t");
                        // The next eight labels are bits 1 to 128 of byte 14. The last four, from
                        // external thermostat to Thermo On/Off, are bits 1 to 8 of byte 15.
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_2Way") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_2Way2") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_3Way") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_OutingOperation") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Switch_HyrdoFlow") + "\t");
                        _excelWriter.Write("Back up heater" + "\t");
                        _excelWriter.Write("Booster Heater" + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_SolarPump") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_ExternalThermostat") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_ExternalThermostat2") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Hydro_WaterHeaterThermostat") + "\t");
                        _excelWriter.Write("Thermo On/Off" + "\t");
                    }
                    #endregion

                    _excelWriter.Write("\r");
                    _excelWriter.Flush();
                }
            }
            else if (ServiceManager.CurrentProject.Key == "CAC Inverter")
            {
                // CAC Inverter rows are 5 + 22 + 16×7 = 139 cells. [IndoorUnit1] starts at column
                // 27, and unit n at 27 + 7(n − 1).
                if (_excelWriter != null)
                {
                    // CAC Inverter layout: one outdoor block followed by 16 indoor groups, with
                    // group labels numbered from 1.
                    _excelWriter.Write("\t\t\t\t\t");
                    _excelWriter.Write("[OutUnit]"); for (int i = 0; i < 22; i++) _excelWriter.Write("\t");
                    for (int indoorNo = 1; indoorNo <= 16; indoorNo++)
                    {
                        _excelWriter.Write("[IndoorUnit" + indoorNo + "]");
                        for (int i = 0; i < 7; i++) _excelWriter.Write("\t");
                    }
                    _excelWriter.Write("\n");

                    _excelWriter.Write(LocalText.GetInstance().GetAppText("Backup_Abnormal_Time") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTotalHP") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_ErrorCode") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Backup_Abnormal_ErrorUnit") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Backup_Abnormal_CoolHeat") + "\t");
                    #region Out 1
                    // Outdoor labels in WriteCACInverterOutdoorData's order: state (byte 0),
                    // capacity from the two-byte value at bytes 1 and 2, and outdoor fan 1 and 2
                    // (bytes 3 and 4, each times ten). Frequencies come from bytes 5 to 7.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_OpMode") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_Capa") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOutdoorFan") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOutdoorFan2") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTargetFreq1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOrderFreq1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCurrentFreq1") + "\t");
                    // Discharge, target discharge and comp top are bytes 18, 19 and 21. The
                    // current comp 1 column holds bytes 24 and 25 divided by ten, and IPM is byte
                    // 27.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableDischarge1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTargetDischarge") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetAppText("OutdoorTableCompTop1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetAppText("TestRun_Factor_CurrentComp1") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableIPM1") + "\t");
                    // Outdoor and condenser out temperatures are bytes 30 and 31. The main EEV is
                    // the raw two-byte value of bytes 36 and 37.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOutdoorTemp") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCondOutTemp") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableMainEEV") + "\t");
                    // Comp1 is bit 2 of byte 40. Base heater and 4-way valve are bits 8 and 16 of
                    // byte 41.
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableComp1") + "\t");
                    _excelWriter.Write("BaseHeater" + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetAppText("TestRun_Factor_4wayValve") + "\t");
                    // The four protection columns are bits 2, 4, 8 and 16 of byte 43, which this
                    // layout reads as flags.
                    _excelWriter.Write(LocalText.GetInstance().GetAppText("Protect_Status_totalcurrent") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetAppText("Protect_Status_Discharge") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetAppText("Protect_Status_HighEvaTemp") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetAppText("Protect_Status_Frozen") + "\t");

                    #endregion
                    #region Indoor
                    // Seven labels per indoor unit, matching the seven fields
                    // WriteCACInverterIndoorData emits.
                    for (int indoorNo = 1; indoorNo <= 16; indoorNo++)
                    {
                        // Per-unit labels in the 8-byte block's order: bytes 0 to 2, fan speed
                        // name (4), set temperature (5), mode name (6), and fan rpm from byte 7
                        // times ten. Byte 3 has no column.
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_RoomTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_EvaIn") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_EvaOut") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Indoor_FanSpeed") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Indoor_SetTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("IndoorTableMode") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_IndoorFanRpm") + "\t");
                    }
                    #endregion

                    _excelWriter.Write("\r");
                    _excelWriter.Flush();
                }
            }
            else if (ServiceManager.CurrentProject.Key.Contains("DVM S Water"))
            {
                // The test uses Contains, not equality, so any key holding this text takes the
                // water layout. Rows are 5 + 4×52 + 64×4 + 16×3 = 517 cells.
                if (_excelWriter != null)
                {
                    // Water and generic DVM S layouts: four outdoor groups, then 64 indoor groups,
                    // then 16 MCU groups.
                    _excelWriter.Write("\t\t\t\t\t");
                    // The outdoor group labels land at columns 5, 57, 109 and 161. [I/U1] lands at
                    // 213, [MCU1] at 213 + 256 = 469, and [MCU16] at 514.
                    _excelWriter.Write("[OutUnit1]"); for (int i = 0; i < 52; i++) _excelWriter.Write("\t");
                    _excelWriter.Write("[OutUnit2]"); for (int i = 0; i < 52; i++) _excelWriter.Write("\t");
                    _excelWriter.Write("[OutUnit3]"); for (int i = 0; i < 52; i++) _excelWriter.Write("\t");
                    _excelWriter.Write("[OutUnit4]"); for (int i = 0; i < 52; i++) _excelWriter.Write("\t");

                    for (int j = 1; j <= indoorUnitNo; j++)
                    {
                        _excelWriter.Write("[I/U" + j + "]");
                        for (int i = 0; i < 4; i++) _excelWriter.Write("\t");
                    }
                    for (int mcuNo = 1; mcuNo <= 16; mcuNo++)
                    {
                        _excelWriter.Write("[MCU" + mcuNo + "]");
                        for (int i = 0; i < 3; i++) _excelWriter.Write("\t");
                    }
                    _excelWriter.Write("\n");

                    _excelWriter.Write(LocalText.GetInstance().GetAppText("Backup_Abnormal_Time") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTotalHP") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_ErrorCode") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Backup_Abnormal_ErrorUnit") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Backup_Abnormal_CoolHeat") + "\t");

                    // The outdoor label set repeats once for each of the four outdoor blocks in a
                    // record.
                    for (int i = 0; i < 4; i++)
                    {
                        #region Out 1
                        // Water outdoor labels follow WriteWaterOutdoorData: state, capacity, HP,
                        // total comp and fan are bytes 0 to 4, and the six frequency columns are
                        // bytes 5 to 10.
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_OpMode") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_Capa") + "\t");
                        _excelWriter.Write("HP" + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetAppText("OutdoorUnitTotalComp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOutdoorFan") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTargetFreq1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOrderFreq1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCurrentFreq1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTargetFreq2") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOrderFreq2") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCurrentFreq2") + "\t");

                        // Pressures are bytes 14 and 15, and 16 and 17. Discharge 1 and 2 are
                        // bytes 18 and 19, comp top 21 and 22, compressor current 24 and 25, and
                        // IPM 27 and 28.
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableHighPressure") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableLowPressure") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableDischarge1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableDischarge2") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCompTop1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCompTop2") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCompressorCurrent1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCompressorCurrent2") + "\t");
                        _excelWriter.Write("IPM1" + "\t");
                        _excelWriter.Write("IPM2" + "\t");

                        // Bytes 30 to 35 are read as signed temperatures, starting with the water
                        // temperature.
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableWaterTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCondOutTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableLiquidTubeTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableSuctionTemp1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableEVIIN") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableEVIOUT") + "\t");

                        // Main and EVI EEV are bytes 36 and 37 times ten, and control box is byte
                        // 38 as a signed temperature. Refri is byte 39, and CBox Fan Output is the
                        // first bit column, bit 1 of byte 40.
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableMainEEV") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableEVIEEV") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableControlBox") + "\t");
                        _excelWriter.Write("Refri" + "\t");
                        _excelWriter.Write("CBox Fan Output" + "\t");

                        // The remaining bits run in order. Byte 40 bits 2, 4, 16, 32 and 64 give
                        // Comp1, Comp2, CBox Fan, CCH1 and CCH2. All eight bits of byte 41 give
                        // hot gas 1 through flow switch. Byte 42 bits 1, 2, 8, 16 and 64 give EVI
                        // bypass through outdoor hot gas valve.
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableComp1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableComp2") + "\t");
                        _excelWriter.Write("CBox Fan" + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorCCH1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorCCH2") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_HotGas1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_HotGas2") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_EEVValve") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_MainCooling") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_4Way") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_2Way") + "\t");
                        _excelWriter.Write("Pump ON" + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_FlowSwitch") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_EVIBypass") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_Liquidtube") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_EVISol1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_EVISol2") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorUnitHotGasValve") + "\t");

                        // This column holds bit 128 of byte 42. Suction 2, below it, is byte 43.
                        _excelWriter.Write("TestRun Finish" + "\t");

                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableSuctionTemp2") + "\t");
                        #endregion
                    }
                    #region Indoor
                    // 64 indoor groups of four columns, written by WriteIndoorData from the area
                    // that starts at byte 184.
                    for (int indoorNo = 1; indoorNo <= indoorUnitNo; indoorNo++)
                    {
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_RoomTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_EvaIn") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_EvaOut") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_EEV") + "\t");
                    }
                    // Three labels per MCU, matching the three fields WriteMCUData emits.
                    for (int mcuNo = 1; mcuNo <= 16; mcuNo++)
                    {
                        // The MCU blocks start after the indoor area, at 184 + 256 = 440, and end
                        // at byte 487.
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("MCUUnitDataSubCoolerInTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("MCUUnitDataSubCoolerOutTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("MCUUnitDataSubCoolEEV") + "\t");
                    }
                    #endregion

                    _excelWriter.Write("\r");
                    _excelWriter.Flush();
                }
            }
            else
            {
                // Fallback for every other key, including plain "DVM S". It assumes the full
                // 488-byte layout: 8 + 4×44 + 64×4 + 16×3.
                if (_excelWriter != null)
                {
                    // The column positions match the water layout: 52 columns per outdoor unit, 4
                    // per indoor unit and 3 per MCU.
                    _excelWriter.Write("\t\t\t\t\t");
                    _excelWriter.Write("[OutUnit1]"); for (int i = 0; i < 52; i++) _excelWriter.Write("\t");
                    _excelWriter.Write("[OutUnit2]"); for (int i = 0; i < 52; i++) _excelWriter.Write("\t");
                    _excelWriter.Write("[OutUnit3]"); for (int i = 0; i < 52; i++) _excelWriter.Write("\t");
                    _excelWriter.Write("[OutUnit4]"); for (int i = 0; i < 52; i++) _excelWriter.Write("\t");

                    for (int j = 1; j <= indoorUnitNo; j++)
                    {
                        _excelWriter.Write("[I/U" + j + "]");
                        for (int i = 0; i < 4; i++) _excelWriter.Write("\t");
                    }
                    for (int mcuNo = 1; mcuNo <= 16; mcuNo++)
                    {
                        _excelWriter.Write("[MCU" + mcuNo + "]");
                        for (int i = 0; i < 3; i++) _excelWriter.Write("\t");
                    }
                    _excelWriter.Write("\n");

                    _excelWriter.Write(LocalText.GetInstance().GetAppText("Backup_Abnormal_Time") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTotalHP") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_ErrorCode") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Backup_Abnormal_ErrorUnit") + "\t");
                    _excelWriter.Write(LocalText.GetInstance().GetDomainText("Backup_Abnormal_CoolHeat") + "\t");

                    for (int i = 0; i < 4; i++)
                    {
                        #region Out 1
                        // The per-block labels are those of the Eco 789HP layout, repeated four
                        // times, and they follow WriteOutdoorData's byte order.
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_OpMode") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_Capa") + "\t");
                        _excelWriter.Write("HP" + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetAppText("OutdoorUnitTotalComp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOutdoorFan") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTargetFreq1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOrderFreq1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCurrentFreq1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableTargetFreq2") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOrderFreq2") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCurrentFreq2") + "\t");
                        _excelWriter.Write("Target Frequency3" + "\t");
                        _excelWriter.Write("Order Frequency3" + "\t");
                        _excelWriter.Write("Current Frequency3" + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableHighPressure") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableLowPressure") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableDischarge1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableDischarge2") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableDischarge3") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCompTop1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCompTop2") + "\t");
                        _excelWriter.Write("Top3" + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCompressorCurrent1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCompressorCurrent2") + "\t");
                        _excelWriter.Write("Comp3 Current" + "\t");
                        _excelWriter.Write("IPM1" + "\t");
                        _excelWriter.Write("IPM2" + "\t");
                        _excelWriter.Write("IPM3" + "\t");

                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableOutdoorTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableCondOutTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableLiquidTubeTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableSuctionTemp1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableEVIIN") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableEVIOUT") + "\t");

                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableMainEEV") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableEVIEEV") + "\t");
                        _excelWriter.Write("HR EEV" + "\t");
                        _excelWriter.Write("Refri" + "\t");

                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableComp1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableComp2") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorCCH1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorCCH2") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_HotGas1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_HotGas2") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_EEVValve") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_MainCooling") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_4Way") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_EVIBypass") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_EVISol1") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Valve_EVISol2") + "\t");
                        _excelWriter.Write("TestRun Finish" + "\t");

                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("OutdoorTableSuctionTemp2") + "\t");
                        #endregion
                    }
                    #region Indoor
                    // The indoor and MCU labels follow WriteIndoorData and WriteMCUData, with four
                    // and three columns per unit.
                    for (int indoorNo = 1; indoorNo <= indoorUnitNo; indoorNo++)
                    {
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_RoomTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_EvaIn") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_EvaOut") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("Idiom_EEV") + "\t");
                    }
                    for (int mcuNo = 1; mcuNo <= 16; mcuNo++)
                    {
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("MCUUnitDataSubCoolerInTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("MCUUnitDataSubCoolerOutTemp") + "\t");
                        _excelWriter.Write(LocalText.GetInstance().GetDomainText("MCUUnitDataSubCoolEEV") + "\t");
                    }
                    #endregion

                    _excelWriter.Write("\r");
                    _excelWriter.Flush();
                }
            }
        }

        /// <summary>
        /// Decodes the 8 common bytes into five strings for the data tables. The order is time,
        /// value, error code, error unit, and cool/heat mode. Unlike WriteCommonData, it adds no
        /// "Sec" suffix and does no unit conversion.
        /// </summary>
        private string[] ExtractCommonData(byte[] thisPage)
        {
            // Five cells. They become the first columns of every outdoor table row, and
            // WriteTestRunIndoorData parses the time from the first one.
            string[] indata = new string[5];
            int temp;
            // Two-byte fields are little-endian, and 255,255 means "no value". For example, bytes
            // 0x2C,0x01 give 44 + 1×256 = 300.
            if (thisPage[0] == 255 && thisPage[1] == 255)
            {
                indata[0] = "-";
            }
            else if (thisPage[0] == 0 && thisPage[1] == 0)
            {
                // A zero time is written as "Ref". WriteTestRunIndoorData cannot parse "Ref", so
                // those rows keep a time of 0.
                indata[0] = "Ref";
            }
            else
            {
                temp = thisPage[0] + thisPage[1] * 256;
                indata[0] = temp.ToString();
            }

            if (thisPage[2] == 255 && thisPage[3] == 255)
            {
                indata[1] = "-";
            }
            else
            {
                // The value at bytes 2 and 3 stays a raw integer here. The sheet sends the same
                // value through the power setting.
                temp = thisPage[2] + thisPage[3] * 256;
                indata[1] = temp.ToString();
            }

            if (thisPage[4] == 255 && thisPage[5] == 255)
            {
                indata[2] = "-";
            }
            else
            {
                // The error code is a little-endian number: bytes 0x10 and 0x02 give 16 + 512 =
                // 528.
                temp = thisPage[4] + thisPage[5] * 256;
                indata[2] = temp.ToString();
            }

            if (thisPage[6] == 255)
            {
                indata[3] = "-";
            }
            else
            {
                // The error unit is a single byte, written as its number.
                indata[3] = thisPage[6].ToString();
            }
            string mode;

            // Mode codes 33 and 34 are the main cool and main heat variants. Any code not listed
            // here becomes "-".
            switch (thisPage[7])
            {
                case 0:
                    mode = "Stop"; break;
                case 1:
                    mode = "Cool"; break;
                case 2:
                    mode = "Heat"; break;
                case 33:
                    mode = "MainCool"; break;
                case 34:
                    mode = "MainHeat"; break;
                default:
                    mode = "-"; break;
            }
            indata[4] = mode;

            return indata;
        }

        /// <summary>
        /// Writes one sheet row per record, then flushes and closes both writers. After this call
        /// the instance needs CreateExcelFile and CreateRawDataFile again before it can write. Each
        /// record must be at least as long as the offsets the current model's branch walks, or
        /// indexing throws. For example, the fallback branch needs 488 bytes.
        /// </summary>
        public void SaveEEPROMToExcel(List<byte[]> dataList)
        {
            // The sheet writer must be open. Without Initialize, the first Write throws
            // NullReferenceException and no file is closed.
            byte[] thisPage;
            int offset;

            // DVM S Eco 789HP records need 8 + 44 + 64×4 = 308 bytes. Indoor unit n starts at byte
            // 52 + 4(n − 1).
            if (ServiceManager.CurrentProject.Key == "DVM S Eco 789HP")
            {
                // An empty list writes no rows, but the method still flushes and closes both files
                // at the end.
                for (int i = 0; i < dataList.Count; i++)
                {
                    thisPage = dataList[i];
                    offset = 0;
                    // Every branch starts with the same 8 common bytes. The offset then advances
                    // by each block's fixed size, so block sizes must match the device layout
                    // exactly.
                    WriteCommonData(thisPage, offset, 8);
                    offset += 8;
                    WriteOutdoorData(thisPage, offset, 44);
                    offset += 44;
                    for (int indoorNo = 0; indoorNo < 64; indoorNo++)
                    {
                        WriteIndoorData(thisPage, offset, 4);
                        offset += 4;
                    }
                    // Each record ends its row with "\r". Every cell already ends in a tab, so
                    // each row carries a trailing tab before that character.
                    _excelWriter.Write("\r");
                }
            }
            else if (ServiceManager.CurrentProject.Key == "EHS Mono Split")
            {
                for (int i = 0; i < dataList.Count; i++)
                {
                    thisPage = dataList[i];
                    offset = 0;
                    WriteCommonData(thisPage, offset, 8);
                    offset += 8;
                    // EHS Mono Split records hold 40 bytes: 8 common, 20 outdoor, and 12 indoor.
                    WriteEHSMonoSplitOutdoorData(thisPage, offset, 20);
                    offset += 20;
                    WriteEHSMonoSplitIndoorData(thisPage, offset, 12);
                    offset += 12;

                    _excelWriter.Write("\r");
                }
            }
            else if (ServiceManager.CurrentProject.Key == "EHS TDM Plus")
            {
                for (int i = 0; i < dataList.Count; i++)
                {
                    thisPage = dataList[i];
                    offset = 0;
                    WriteCommonData(thisPage, offset, 8);
                    offset += 8;
                    // EHS TDM Plus reads 8 + 44 + 16×16 = 308 bytes per record.
                    WriteEHSTDMOutdoorData(thisPage, offset, 44);
                    offset += 44;
                    for (int indoorNo = 0; indoorNo < 16; indoorNo++)
                    {
                        WriteEHSTDMIndoorData(thisPage, offset, 16);
                        offset += 16;
                    }
                    _excelWriter.Write("\r");
                }
            }
            else if (ServiceManager.CurrentProject.Key == "CAC Inverter")
            {
                for (int i = 0; i < dataList.Count; i++)
                {
                    thisPage = dataList[i];
                    offset = 0;
                    WriteCommonData(thisPage, offset, 8);
                    offset += 8;
                    // CAC Inverter reads 8 + 44 + 16×8 = 188 bytes per record.
                    WriteCACInverterOutdoorData(thisPage, offset, 44);
                    offset += 44;
                    for (int indoorNo = 0; indoorNo < 16; indoorNo++)
                    {
                        WriteCACInverterIndoorData(thisPage, offset, 8);
                        offset += 8;
                    }
                    _excelWriter.Write("\r");
                }
            }
            else if (ServiceManager.CurrentProject.Key.Contains("DVM S Water"))
            {
                // Same 488-byte layout as the fallback branch, but the outdoor blocks go through
                // WriteWaterOutdoorData.
                for (int i = 0; i < dataList.Count; i++)
                {
                    thisPage = dataList[i];
                    offset = 0;
                    WriteCommonData(thisPage, offset, 8);
                    offset += 8;
                    // Four outdoor blocks of 44 bytes each, so the indoor part starts at 8 + 176 =
                    // 184.
                    for (int j = 0; j < 4; j++)
                    {
                        WriteWaterOutdoorData(thisPage, offset, 44);
                        offset += 44;
                    }
                    for (int indoorNo = 0; indoorNo < 64; indoorNo++)
                    {
                        WriteIndoorData(thisPage, offset, 4);
                        offset += 4;
                    }
                    // The MCU blocks start at 184 + 64×4 = 440, and the sixteenth ends at byte
                    // 487.
                    for (int mcuNo = 0; mcuNo < 16; mcuNo++)
                    {
                        WriteMCUData(thisPage, offset, 3);
                        offset += 3;
                    }
                    _excelWriter.Write("\r");
                }
            }
            else
            {
                // Plain "DVM S" and every key not matched above land here, with the four-outdoor,
                // 64-indoor, 16-MCU layout.
                for (int i = 0; i < dataList.Count; i++)
                {
                    thisPage = dataList[i];
                    offset = 0;
                    WriteCommonData(thisPage, offset, 8);
                    offset += 8;
                    for (int j = 0; j < 4; j++)
                    {
                        WriteOutdoorData(thisPage, offset, 44);
                        offset += 44;
                    }
                    for (int indoorNo = 0; indoorNo < 64; indoorNo++)
                    {
                        WriteIndoorData(thisPage, offset, 4);
                        offset += 4;
                    }
                    for (int mcuNo = 0; mcuNo < 16; mcuNo++)
                    {
                        WriteMCUData(thisPage, offset, 3);
                        offset += 3;
                    }
                    // "\r" ends the row, the same terminator the header rows use.
                    _excelWriter.Write("\r");
                }
            }
            // The flush writes any buffered rows. CloseExcelFile then closes both writers, so the
            // raw log ends with this call too.
            _excelWriter.Flush();
            CloseExcelFile();
        }

        /// <summary>
        /// Decodes one 16-byte EHS TDM indoor block. Bytes 12 and 13 are skipped. Bytes 14 and 15
        /// are bit fields written as eight and then four On/Off columns.
        /// </summary>
        private void WriteEHSTDMIndoorData(byte[] thisPage, int offset, int count)
        {
            string str;
            int temp;

            // Bytes 0 to 2 are room, evaporator in and evaporator out. All three are signed
            // temperatures converted through the temperature setting.
            if (thisPage[offset] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                // Temperatures are stored as signed bytes. Values above 127 wrap to negative, so
                // 200 becomes -56. 255 is kept back as the "no value" marker, so -1 cannot be
                // stored.
                temp = thisPage[offset];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 1] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 1];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 2] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 2];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 3] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                // This byte is stored in units of ten, so 45 is written as 450.
                temp = thisPage[offset + 3] * 10;
                _excelWriter.Write(temp.ToString() + "\t");
            }
            // Byte 4 holds mode bits, not a mode code.
            if (thisPage[offset + 4] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                // The mode bits are tested in order, so heat (bit 1) wins over cool (bit 2) when
                // both are set. When no tested bit is set, the cell stays "-".
                temp = thisPage[offset + 4];
                str = "-";
                // The tests run in order. A value of 3 reads heat and 6 reads dry. A value of 10
                // reads cool, because 10 & 6 is 2. A value of 8 reads fan, and 4 alone matches no
                // test and stays "-".
                if ((temp & 1) == 1)
                {
                    str = LocalText.GetInstance().GetDomainText("Idiom_OpHeat");
                }
                else if ((temp & 6) == 6)
                {
                    str = LocalText.GetInstance().GetDomainText("Idiom_OpDry");
                }
                else if ((temp & 2) == 2)
                {
                    str = LocalText.GetInstance().GetDomainText("Idiom_OpCool");
                }
                else if ((temp & 8) == 8)
                {
                    str = LocalText.GetInstance().GetDomainText("Idiom_OpFan");
                }
                _excelWriter.Write(str + "\t");
            }
            // Bytes 5 to 8 are Tw1 to Tw4, byte 9 the water tank and byte 10 the set temperature.
            // All are signed.
            if (thisPage[offset + 5] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 5];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 6] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 6];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 7] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 7];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 8] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 8];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 9] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 9];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 10] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 10];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            // Byte 11, the inverter pump, is written as a plain number.
            if (thisPage[offset + 11] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 11].ToString() + "\t");
            }

            // Each flag is one bit. A bit masked with a single bit can only be set or clear, so
            // these columns always read On or Off.
            if ((thisPage[offset + 14] & 1) == 1) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 14] & 1) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            // Bits 2 to 128 of byte 14 follow bit 1 in ascending order, one On/Off cell each,
            // under the labels from 2-way valve 2 to solar pump.
            if ((thisPage[offset + 14] & 2) == 2) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 14] & 2) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 14] & 4) == 4) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 14] & 4) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 14] & 8) == 8) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 14] & 8) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 14] & 16) == 16) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 14] & 16) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 14] & 32) == 32) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 14] & 32) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 14] & 64) == 64) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 14] & 64) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 14] & 128) == 128) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 14] & 128) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");

            // Only the low four bits of byte 15 are read, so bits 16 to 128 of that byte have no
            // column.
            if ((thisPage[offset + 15] & 1) == 1) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 15] & 1) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 15] & 2) == 2) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 15] & 2) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 15] & 4) == 4) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 15] & 4) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 15] & 8) == 8) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 15] & 8) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
        }

        /// <summary>
        /// Decodes one 44-byte EHS TDM outdoor block. Only some bytes are written, so the columns
        /// must follow the TDM header row.
        /// </summary>
        private void WriteEHSTDMOutdoorData(byte[] thisPage, int offset, int count)
        {
            int temp;
            string str;

            // Operation state codes 0 to 22. Anything else is written as "-". The same table
            // appears in every outdoor decoder and in WriteTestRunOutdoorData.
            switch (thisPage[offset])
            {
                case 0:
                    str = "Stop"; break;
                case 1:
                    str = "Safety"; break;
                case 2:
                    str = "Normal"; break;
                case 3:
                    str = "Balance"; break;
                case 4:
                    str = "Recovery"; break;
                case 5:
                    str = "Deice"; break;
                case 6:
                    str = "CompDown"; break;
                case 7:
                    str = "Prohibit"; break;
                case 8:
                    str = "Line Jig"; break;
                case 9:
                    str = "PCB Jig"; break;
                case 10:
                    str = "Test"; break;
                case 11:
                    str = "Charge"; break;
                case 12:
                    str = "PumpDown"; break;
                case 13:
                    str = "PumpOut"; break;
                case 14:
                    str = "Vaccum"; break;
                case 15:
                    str = "CaloyJig"; break;
                case 16:
                    str = "PumpDownStop"; break;
                case 17:
                    str = "Sub Stop"; break;
                case 18:
                    str = "CheckPipe"; break;
                case 19:
                    str = "CheckRef"; break;
                case 20:
                    str = "FTP Jig"; break;
                case 21:
                    str = "NonStopHeatCoolChange"; break;
                case 22:
                    str = "AutoInspect"; break;
                default:
                    str = "-"; break;
            }
            _excelWriter.Write(str + "\t");

            if (thisPage[offset + 1] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                // Power is passed to changeUnitToString as stored and is converted only when the
                // current power setting asks for it.
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Power, thisPage[offset + 1]);
                _excelWriter.Write(str + "\t");
            }

            // Byte 2 is skipped, and total comp comes from byte 3.
            if (thisPage[offset + 3] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 3].ToString() + "\t");
            }

            // The outdoor fan byte is stored in units of ten, so 45 is written as 450.
            if (thisPage[offset + 4] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 4] * 10;
                _excelWriter.Write(temp.ToString() + "\t");
            }

            if (thisPage[offset + 5] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 5].ToString() + "\t");
            }

            if (thisPage[offset + 6] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 6].ToString() + "\t");
            }
            if (thisPage[offset + 7] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 7].ToString() + "\t");
            }
            // Only both bytes at 255 count as no value. A single 255 byte is still decoded as part
            // of the number.
            if (thisPage[offset + 14] == 255 && thisPage[offset + 15] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                // Pressure is a little-endian value in tenths. For example, bytes 0xC4,0x09 give
                // 2500, which is written as 250 before any unit conversion.
                temp = thisPage[offset + 14] + thisPage[offset + 15] * 256;
                double presHigh = (double)temp / 10;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Pressure, presHigh);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 16] == 255 && thisPage[offset + 17] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 16] + thisPage[offset + 17] * 256;
                double presLow = (double)temp / 10;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Pressure, presLow);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 18] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                // These temperatures are read as unsigned bytes, so a stored 200 shows as 200, not
                // -56. The signed fields start at byte 30.
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 18]);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 21] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 21]);
                _excelWriter.Write(str + "\t");
            }

            // Byte 24, under the compressor current label, is written as a plain number without
            // conversion.
            if (thisPage[offset + 24] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 24].ToString() + "\t");
            }

            if (thisPage[offset + 27] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 27]);
                _excelWriter.Write(str + "\t");
            }

            // From byte 30 on, the four temperatures are signed, so 250 is passed on as −6.
            if (thisPage[offset + 30] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 30];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 31] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 31];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 32] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 32];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 33] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 33];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            // Bytes 36 and 37, main and EVI EEV, are written times ten.
            if (thisPage[offset + 36] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 36] * 10;
                _excelWriter.Write(temp.ToString() + "\t");
            }

            if (thisPage[offset + 37] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 37] * 10;
                _excelWriter.Write(temp.ToString() + "\t");
            }
            // Only the listed bits of bytes 40 to 42 become columns. Any other bits in those bytes
            // are ignored.
            if ((thisPage[offset + 40] & 2) == 2) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 41] & 1) == 1) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 41] & 16) == 16) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 42] & 1) == 1) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 42] & 128) == 128) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
        }

        /// <summary>
        /// Decodes one 3-byte MCU block: two signed temperatures, then one value stored in units of
        /// ten.
        /// </summary>
        private void WriteMCUData(byte[] thisPage, int offset, int count)
        {
            string str;
            int temp;

            // By the header labels, byte 0 is sub-cooler in and byte 1 sub-cooler out. Both are
            // signed temperatures.
            if (thisPage[offset] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset];
                if (temp > 127)
                    temp -= 256;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 1] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 1];
                if (temp > 127)
                    temp -= 256;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 2] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                // The EEV is stored in units of ten, so 20 is written as 200.
                temp = thisPage[offset + 2] * 10;
                _excelWriter.Write(temp.ToString() + "\t");
            }
        }

        /// <summary>
        /// Decodes one 4-byte indoor block: three signed temperatures, then one value stored in
        /// units of ten (for example, 30 → 300).
        /// </summary>
        private void WriteIndoorData(byte[] thisPage, int offset, int count)
        {
            string str;
            int temp;

            // This runs 64 times per record while the offset moves by four. Unit n starts at 184 +
            // 4(n − 1) in the 488-byte layouts and at 52 + 4(n − 1) for Eco 789HP.
            if (thisPage[offset] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset];
                if (temp > 127)
                    temp -= 256;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 1] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 1];
                if (temp > 127)
                    temp -= 256;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 2] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 2];
                if (temp > 127)
                    temp -= 256;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 3] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 3] * 10;
                _excelWriter.Write(temp.ToString() + "\t");
            }
        }

        /// <summary>
        /// Decodes one 44-byte outdoor block for the DVM S Eco and fallback layouts. It writes a
        /// value for every byte from 0 to 39, then the selected bits of bytes 40 to 42, then byte
        /// 43. This gives the 52 columns labeled in the header.
        /// </summary>
        private void WriteOutdoorData(byte[] thisPage, int offset, int count)
        {
            int temp;
            string str;
            // The state code table is the same in every outdoor decoder. Codes 23 and above,
            // including 255, give "-".
            switch (thisPage[offset])
            {
                case 0:
                    str = "Stop"; break;
                case 1:
                    str = "Safety"; break;
                case 2:
                    str = "Normal"; break;
                case 3:
                    str = "Balance"; break;
                case 4:
                    str = "Recovery"; break;
                case 5:
                    str = "Deice"; break;
                case 6:
                    str = "CompDown"; break;
                case 7:
                    str = "Prohibit"; break;
                case 8:
                    str = "Line Jig"; break;
                case 9:
                    str = "PCB Jig"; break;
                case 10:
                    str = "Test"; break;
                case 11:
                    str = "Charge"; break;
                case 12:
                    str = "PumpDown"; break;
                case 13:
                    str = "PumpOut"; break;
                case 14:
                    str = "Vaccum"; break;
                case 15:
                    str = "CaloyJig"; break;
                case 16:
                    str = "PumpDownStop"; break;
                case 17:
                    str = "Sub Stop"; break;
                case 18:
                    str = "CheckPipe"; break;
                case 19:
                    str = "CheckRef"; break;
                case 20:
                    str = "FTP Jig"; break;
                case 21:
                    str = "NonStopHeatCoolChange"; break;
                case 22:
                    str = "AutoInspect"; break;
                default:
                    str = "-"; break;
            }
            _excelWriter.Write(str + "\t");

            // Byte 1 goes through the power setting. With kW or HP chosen it is converted from
            // kBtu/h; otherwise it is written as stored.
            if (thisPage[offset + 1] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Power, thisPage[offset + 1]);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 2] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                // Byte 2 goes through the cooling capacity setting, unlike byte 1, which uses the
                // power setting.
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.CoolingCapa, thisPage[offset + 2]);
                _excelWriter.Write(str + "\t");
            }
            // Bytes 3 to 13 are written as plain numbers, with only the 255 check: total comp,
            // fan, and the nine frequency fields.
            if (thisPage[offset + 3] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 3].ToString() + "\t");
            }

            if (thisPage[offset + 4] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 4].ToString() + "\t");
            }

            if (thisPage[offset + 5] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 5].ToString() + "\t");
            }
            if (thisPage[offset + 6] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 6].ToString() + "\t");
            }
            if (thisPage[offset + 7] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 7].ToString() + "\t");
            }
            if (thisPage[offset + 8] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 8].ToString() + "\t");
            }
            if (thisPage[offset + 9] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 9].ToString() + "\t");
            }
            if (thisPage[offset + 10] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 10].ToString() + "\t");
            }
            if (thisPage[offset + 11] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 11].ToString() + "\t");
            }
            if (thisPage[offset + 12] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 12].ToString() + "\t");
            }
            if (thisPage[offset + 13] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 13].ToString() + "\t");
            }
            // High pressure in tenths: bytes 0x0C and 0x01 give 268, and 26.8 then goes through
            // the pressure setting.
            if (thisPage[offset + 14] == 255 && thisPage[offset + 15] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 14] + thisPage[offset + 15] * 256;
                double presHigh = (double)temp / 10;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Pressure, presHigh);
                _excelWriter.Write(str + "\t");
            }

            // Low pressure uses the same encoding: bytes 0xE8 and 0x03 give 1000, passed on as
            // 100.
            if (thisPage[offset + 16] == 255 && thisPage[offset + 17] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 16] + thisPage[offset + 17] * 256;
                double presLow = (double)temp / 10;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Pressure, presLow);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 18] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                // Bytes 18 to 29 are treated as unsigned temperatures. Signed handling starts at
                // byte 30.
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 18]);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 19] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 19]);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 20] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 20]);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 21] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 21]);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 22] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 22]);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 23] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 23]);
                _excelWriter.Write(str + "\t");
            }

            // Bytes 24 to 26, the compressor currents by column order, are plain numbers. They sit
            // between the converted temperature groups at 18 to 23 and 27 to 29.
            if (thisPage[offset + 24] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 24].ToString() + "\t");
            }

            if (thisPage[offset + 25] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 25].ToString() + "\t");
            }

            if (thisPage[offset + 26] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 26].ToString() + "\t");
            }

            if (thisPage[offset + 27] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 27]);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 28] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 28]);

                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 29] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 29]);
                _excelWriter.Write(str + "\t");
            }

            // From here the values are signed, so 250 becomes −6 before conversion.
            if (thisPage[offset + 30] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 30];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 31] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 31];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 32] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 32];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 33] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 33];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 34] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 34];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 35] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 35];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 36] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                // Bytes 36 and 37 are stored in units of ten.
                temp = thisPage[offset + 36] * 10;
                _excelWriter.Write(temp.ToString() + "\t");
            }

            if (thisPage[offset + 37] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 37] * 10;
                _excelWriter.Write(temp.ToString() + "\t");
            }
            // Bytes 38 and 39 are written as plain numbers in this layout.
            if (thisPage[offset + 38] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 38].ToString() + "\t");
            }

            if (thisPage[offset + 39] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 39].ToString() + "\t");
            }

            //testrun factor2
            if ((thisPage[offset + 40] & 2) == 2) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            // Byte 40 gives four columns, from bits 2, 4, 32 and 64. Bits 1, 8, 16 and 128 of that
            // byte are not read.
            if ((thisPage[offset + 40] & 4) == 4) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 40] & 32) == 32) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 40] & 64) == 64) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");

            // Bits 1 to 16 of byte 41 give five columns. Bits 32 to 128 are not read.
            if ((thisPage[offset + 41] & 1) == 1) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 41] & 2) == 2) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 41] & 4) == 4) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 41] & 8) == 8) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 41] & 16) == 16) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            
            //testrun factor3
            if ((thisPage[offset + 42] & 1) == 1) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            // Byte 42 gives four columns, from bits 1, 8, 16 and 128. Bits 2, 4, 32 and 64 are not
            // read.
            if ((thisPage[offset + 42] & 8) == 8) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 42] & 16) == 16) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 42] & 128) == 128) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");

            // The last byte is signed, like bytes 30 to 35.
            if (thisPage[offset + 43] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 43];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
        }

        /// <summary>
        /// Writes the five common columns for the sheet. The count argument is not read; the field
        /// positions are fixed.
        /// </summary>
        private void WriteCommonData(byte[] thisPage, int offset, int count)
        {
            string str;
            int temp;
            // The time is little-endian: bytes 0x2C and 0x01 are written as "300Sec".
            if (thisPage[offset] == 255 && thisPage[offset + 1] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset] + thisPage[offset + 1] * 256;
                // The time is written with a "Sec" suffix. 255,255 becomes "-", and zero prints as
                // "0Sec" (ExtractCommonData would show this as "Ref").
                _excelWriter.Write(temp.ToString() + "Sec" + "\t");
            }

            if (thisPage[offset + 2] == 255 && thisPage[offset + 3] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 2] + thisPage[offset + 3] * 256;
                // The two-byte value at bytes 2 and 3 goes through the power conversion.
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Power, temp);
                _excelWriter.Write(str + "\t");
            }

            // The error code is written as a plain little-endian number, with no conversion.
            if (thisPage[offset + 4] == 255 && thisPage[offset + 5] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 4] + thisPage[offset + 5] * 256;
                _excelWriter.Write(temp.ToString() + "\t");
            }

            // The error unit is a single byte.
            if (thisPage[offset + 6] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 6].ToString() + "\t");
            }
            // Same mode table as ExtractCommonData, so codes 33 and 34 give MainCool and MainHeat,
            // and any other unlisted code gives "-".
            switch (thisPage[offset + 7])
            {
                case 0:
                    str = "Stop"; break;
                case 1:
                    str = "Cool"; break;
                case 2:
                    str = "Heat"; break;
                case 33:
                    str = "MainCool"; break;
                case 34:
                    str = "MainHeat"; break;
                default:
                    str = "-"; break;
            }
            _excelWriter.Write(str + "\t");
        }

        /// <summary>
        /// Decodes the 12-byte EHS Mono Split indoor block: seven signed temperatures, then a
        /// value, an On/Off byte, another value, and then two bit-field bytes.
        /// </summary>
        private void WriteEHSMonoSplitIndoorData(byte[] thisPage, int offset, int count)
        {
            string str;
            int temp;

            // Bytes 0 to 6 are evaporator in, Tw1 to Tw4, water tank and set temperature. All are
            // signed.
            if (thisPage[offset] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset];
                if (temp > 127)
                    temp -= 256;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 1] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 1];
                if (temp > 127)
                    temp -= 256;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 2] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 2];
                if (temp > 127)
                    temp -= 256;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 3] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 3];
                if (temp > 127)
                    temp -= 256;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 4] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 4];
                if (temp > 127)
                    temp -= 256;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 5] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 5];
                if (temp > 127)
                    temp -= 256;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 6] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 6];
                if (temp > 127)
                    temp -= 256;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            // Byte 7, the inverter pump, is written plain.
            if (thisPage[offset + 7] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 7].ToString() + "\t");
            }
            // Only the exact values 1 and 0 map to On and Off. Any other value, 255 included, is
            // written as "-".
            if (thisPage[offset + 8] == 1) _excelWriter.Write("On" + "\t");
            else if (thisPage[offset + 8] == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("-" + "\t");
            // Byte 9, FR control, is written plain.
            if (thisPage[offset + 9] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 9].ToString() + "\t");
            }

            // Bits 1 to 128 of byte 10 run in ascending order, one On/Off cell each, under the
            // eight labels from 2-way valve to solar pump. A masked bit is either set or clear, so
            // these cells always read On or Off.
            if ((thisPage[offset + 10] & 1) == 1) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 10] & 1) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 10] & 2) == 2) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 10] & 2) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 10] & 4) == 4) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 10] & 4) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 10] & 8) == 8) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 10] & 8) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 10] & 16) == 16) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 10] & 16) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 10] & 32) == 32) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 10] & 32) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 10] & 64) == 64) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 10] & 64) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 10] & 128) == 128) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 10] & 128) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");

            // Only bits 1 to 8 of byte 11 are read.
            if ((thisPage[offset + 11] & 1) == 1) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 11] & 1) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 11] & 2) == 2) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 11] & 2) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 11] & 4) == 4) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 11] & 4) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
            if ((thisPage[offset + 11] & 8) == 8) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 11] & 8) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("" + "\t");
        }

        /// <summary>
        /// Decodes the 20-byte EHS Mono Split outdoor block.
        /// </summary>
        private void WriteEHSMonoSplitOutdoorData(byte[] thisPage, int offset, int count)
        {
            int temp;
            string str;

            switch (thisPage[offset])
            {
                case 0:
                    str = "Stop"; break;
                case 1:
                    str = "Safety"; break;
                case 2:
                    str = "Normal"; break;
                case 3:
                    str = "Balance"; break;
                case 4:
                    str = "Recovery"; break;
                case 5:
                    str = "Deice"; break;
                case 6:
                    str = "CompDown"; break;
                case 7:
                    str = "Prohibit"; break;
                case 8:
                    str = "Line Jig"; break;
                case 9:
                    str = "PCB Jig"; break;
                case 10:
                    str = "Test"; break;
                case 11:
                    str = "Charge"; break;
                case 12:
                    str = "PumpDown"; break;
                case 13:
                    str = "PumpOut"; break;
                case 14:
                    str = "Vaccum"; break;
                case 15:
                    str = "CaloyJig"; break;
                case 16:
                    str = "PumpDownStop"; break;
                case 17:
                    str = "Sub Stop"; break;
                case 18:
                    str = "CheckPipe"; break;
                case 19:
                    str = "CheckRef"; break;
                case 20:
                    str = "FTP Jig"; break;
                case 21:
                    str = "NonStopHeatCoolChange"; break;
                case 22:
                    str = "AutoInspect"; break;
                default:
                    str = "-"; break;
            }
            _excelWriter.Write(str + "\t");

            // Capacity is a single byte passed through the power setting.
            if (thisPage[offset + 1] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Power, thisPage[offset + 1]);
                _excelWriter.Write(str + "\t");
            }

            // Byte 2, current comp 1, is written plain.
            if (thisPage[offset + 2] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 2].ToString() + "\t");
            }

            // Byte 3, target discharge, is converted as an unsigned temperature, without the
            // offset of 55.
            if (thisPage[offset + 3] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 3]);
                _excelWriter.Write(str + "\t");
            }

            // The outdoor fan is stored in units of ten.
            if (thisPage[offset + 4] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 4] * 10;
                _excelWriter.Write(temp.ToString() + "\t");
            }
            if (thisPage[offset + 5] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 5].ToString() + "\t");
            }

            if (thisPage[offset + 6] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 6].ToString() + "\t");
            }
            if (thisPage[offset + 7] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 7].ToString() + "\t");
            }

            if (thisPage[offset + 8] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                // These bytes are stored with an offset of 55, so 80 means 25 and 0 means -55.
                // This field is written without unit conversion, unlike bytes 9 to 15.
                temp = thisPage[offset + 8] - 55;
                _excelWriter.Write(temp.ToString() + "\t");
            }
            // Bytes 9 to 15 subtract 55 and then go through the temperature setting, so a stored
            // 80 is passed on as 25.
            if (thisPage[offset + 9] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 9] - 55;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 10] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 10] - 55;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 11] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 11] - 55;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 12] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 12] - 55;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 13] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 13] - 55;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 14] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 14] - 55;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 15] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 15] - 55;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            // A split/mono flag: 0 means split, 1 means mono, and anything else is "-".
            switch (thisPage[offset + 16])
            {
                case 0:
                    str = "SPLIT"; break;
                case 1:
                    str = "MONO"; break;
                default:
                    str = "-"; break;
            }
            _excelWriter.Write(str + "\t");

            // Bits 2, 8 and 16 of byte 17 fall under Comp1, base heater and 4-way valve. A masked
            // bit is either set or clear, so these cells always read On or Off.
            if ((thisPage[offset + 17] & 2) == 2) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 17] & 2) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("-" + "\t");
            if ((thisPage[offset + 17] & 8) == 8) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 17] & 8) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("-" + "\t");
            if ((thisPage[offset + 17] & 16) == 16) _excelWriter.Write("On" + "\t");
            else if ((thisPage[offset + 17] & 16) == 0) _excelWriter.Write("Off" + "\t");
            else _excelWriter.Write("-" + "\t");

            // For the main EEV, bytes 0x2C and 0x01 give 300.
            if (thisPage[offset + 18] == 255 && thisPage[offset + 19] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                // Little-endian value from bytes 18 and 19, written without scaling.
                temp = thisPage[offset + 18] + thisPage[offset + 19] * 256;
                _excelWriter.Write(temp.ToString() + "\t");
            }
        }

        /// <summary>
        /// Decodes one 8-byte CAC indoor block. Byte 3 is skipped. The fan speed and mode codes are
        /// mapped to names, and byte 7 is stored in units of ten.
        /// </summary>
        private void WriteCACInverterIndoorData(byte[] thisPage, int offset, int count)
        {
            string str;
            int temp;

            // Bytes 0 to 2, room and evaporator in and out, are signed temperatures. Byte 3 is not
            // read.
            if (thisPage[offset] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 1] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 1];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 2] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 2];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            // The fan speed code is byte 4. Here 0 means Auto, not no value.
            switch (thisPage[offset + 4])
            {
                case 0:
                    str = "Auto"; break;
                case 1:
                    str = "Low"; break;
                case 2:
                    str = "Mid"; break;
                case 3:
                    str = "High"; break;
                case 4:
                    str = "Turbo"; break;
                // 254 stands for fan stop. 255 and any other unlisted code fall to "-".
                case 254:
                    str = "Fan Stop"; break;
                default:
                    str = "-"; break;
            }
            _excelWriter.Write(str + "\t");

            if (thisPage[offset + 5] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 5];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            // The mode code is byte 6. Codes 5 to 10 and 15 and above, including 255, give "-".
            switch (thisPage[offset + 6])
            {
                case 0:
                    str = "Unknown"; break;
                case 1:
                    str = "Cool"; break;
                case 2:
                    str = "Dry"; break;
                case 3:
                    str = "Fan"; break;
                case 4:
                    str = "Heat"; break;
                case 11:
                    str = "Auto Cool"; break;
                case 12:
                    str = "Auto Dry"; break;
                case 13:
                    str = "Auto Fan"; break;
                case 14:
                    str = "Auto Heat"; break;
                default:
                    str = "-"; break;
            }
            _excelWriter.Write(str + "\t");

            // Fan rpm is stored in units of ten, so 120 is written as 1200.
            if (thisPage[offset + 7] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 7] * 10;
                _excelWriter.Write(temp.ToString() + "\t");
            }
        }

        /// <summary>
        /// Decodes the CAC outdoor block. Only selected bytes are read, so the columns follow the
        /// CAC header row, not the 44-byte DVM order.
        /// </summary>
        private void WriteCACInverterOutdoorData(byte[] thisPage, int offset, int count)
        {
            int temp;
            string str;
            switch (thisPage[offset])
            {
                case 0:
                    str = "Stop"; break;
                case 1:
                    str = "Safety"; break;
                case 2:
                    str = "Normal"; break;
                case 3:
                    str = "Balance"; break;
                case 4:
                    str = "Recovery"; break;
                case 5:
                    str = "Deice"; break;
                case 6:
                    str = "CompDown"; break;
                case 7:
                    str = "Prohibit"; break;
                case 8:
                    str = "Line Jig"; break;
                case 9:
                    str = "PCB Jig"; break;
                case 10:
                    str = "Test"; break;
                case 11:
                    str = "Charge"; break;
                case 12:
                    str = "PumpDown"; break;
                case 13:
                    str = "PumpOut"; break;
                case 14:
                    str = "Vaccum"; break;
                case 15:
                    str = "CaloyJig"; break;
                case 16:
                    str = "PumpDownStop"; break;
                case 17:
                    str = "Sub Stop"; break;
                case 18:
                    str = "CheckPipe"; break;
                case 19:
                    str = "CheckRef"; break;
                case 20:
                    str = "FTP Jig"; break;
                case 21:
                    str = "NonStopHeatCoolChange"; break;
                case 22:
                    str = "AutoInspect"; break;
                default:
                    str = "-"; break;
            }
            _excelWriter.Write(str + "\t");

            // Bytes 0x2C and 0x01 give 300, which then goes through the power setting.
            if (thisPage[offset + 1] == 255 && thisPage[offset + 2] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                // In this layout power takes two little-endian bytes, 1 and 2, where the DVM
                // layouts use one.
                temp = thisPage[offset + 1] + thisPage[offset + 2] * 256;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Power, temp);
                _excelWriter.Write(str.ToString() + "\t");
            }

            // Bytes 3 and 4 are outdoor fan 1 and 2, each written times ten.
            if (thisPage[offset + 3] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 3] * 10;
                _excelWriter.Write(temp.ToString() + "\t");
            }
            if (thisPage[offset + 4] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 4] * 10;
                _excelWriter.Write(temp.ToString() + "\t");
            }

            // Frequencies come from bytes 5 to 7. Bytes 8 to 17 are not read in this layout.
            if (thisPage[offset + 5] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 5].ToString() + "\t");
            }
            if (thisPage[offset + 6] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 6].ToString() + "\t");
            }
            if (thisPage[offset + 7] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 7].ToString() + "\t");
            }
            // Here bytes 18, 19 and 21 are signed, while the DVM and TDM decoders read the same
            // positions as unsigned.
            if (thisPage[offset + 18] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 18];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 19] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 19];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 21] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 21];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            // By column order, the value of bytes 24 and 25 sits under the current comp 1 label.
            // Bytes 0x0C and 0x01 give 268, shown as 26.8 in the current culture.
            if (thisPage[offset + 24] == 255 && thisPage[offset + 25] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 24] + thisPage[offset + 25] * 256;
                double presHigh = (double)temp / 10;
                // This pressure is written in tenths without unit conversion, so 2500 shows as 250
                // whatever the pressure setting is.
                _excelWriter.Write(presHigh.ToString() + "\t");
            }

            // IPM comes from byte 27, and the outdoor and condenser out temperatures from bytes 30
            // and 31. All three are signed.
            if (thisPage[offset + 27] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 27];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 30] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 30];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            if (thisPage[offset + 31] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 31];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            // The main EEV is the raw little-endian value of bytes 36 and 37, with no times-ten
            // scaling.
            if (thisPage[offset + 36] == 255 && thisPage[offset + 37] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 36] + thisPage[offset + 37] * 256;
                _excelWriter.Write(temp.ToString() + "\t");
            }

            //testrun factor2
            if ((thisPage[offset + 40] & 2) == 2) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");

            //testrun factor3
            if ((thisPage[offset + 41] & 8) == 8) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            // Bits 8 and 16 of byte 41 fall under the base heater and the 4-way valve.
            if ((thisPage[offset + 41] & 16) == 16) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");

            // Byte 43 is a bit field here, not a temperature. Bits 2, 4, 8 and 16 fill the four
            // protection columns.
            if ((thisPage[offset + 43] & 2) == 2) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 43] & 4) == 4) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 43] & 8) == 8) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 43] & 16) == 16) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
        }

        /// <summary>
        /// Decodes one 44-byte DVM S Water outdoor block. Some bytes are skipped, and more flag
        /// bits are read than in WriteOutdoorData, to match the water header labels.
        /// </summary>
        private void WriteWaterOutdoorData(byte[] thisPage, int offset, int count)
        {
            int temp;
            string str;
            switch (thisPage[offset])
            {
                case 0:
                    str = "Stop"; break;
                case 1:
                    str = "Safety"; break;
                case 2:
                    str = "Normal"; break;
                case 3:
                    str = "Balance"; break;
                case 4:
                    str = "Recovery"; break;
                case 5:
                    str = "Deice"; break;
                case 6:
                    str = "CompDown"; break;
                case 7:
                    str = "Prohibit"; break;
                case 8:
                    str = "Line Jig"; break;
                case 9:
                    str = "PCB Jig"; break;
                case 10:
                    str = "Test"; break;
                case 11:
                    str = "Charge"; break;
                case 12:
                    str = "PumpDown"; break;
                case 13:
                    str = "PumpOut"; break;
                case 14:
                    str = "Vaccum"; break;
                case 15:
                    str = "CaloyJig"; break;
                case 16:
                    str = "PumpDownStop"; break;
                case 17:
                    str = "Sub Stop"; break;
                case 18:
                    str = "CheckPipe"; break;
                case 19:
                    str = "CheckRef"; break;
                case 20:
                    str = "FTP Jig"; break;
                case 21:
                    str = "NonStopHeatCoolChange"; break;
                case 22:
                    str = "AutoInspect"; break;
                default:
                    str = "-"; break;
            }
            _excelWriter.Write(str + "\t");

            // Byte 1 goes through the power setting and byte 2 through the cooling capacity
            // setting, as in WriteOutdoorData.
            if (thisPage[offset + 1] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Power, thisPage[offset + 1]);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 2] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.CoolingCapa, thisPage[offset + 2]);
                _excelWriter.Write(str + "\t");
            }

            // Bytes 3 to 10 are plain: total comp, fan, and the frequencies of two compressors.
            // Bytes 11 to 13 are not read.
            if (thisPage[offset + 3] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 3].ToString() + "\t");
            }
            if (thisPage[offset + 4] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 4].ToString() + "\t");
            }
            if (thisPage[offset + 5] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 5].ToString() + "\t");
            }
            if (thisPage[offset + 6] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 6].ToString() + "\t");
            }
            if (thisPage[offset + 7] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 7].ToString() + "\t");
            }
            if (thisPage[offset + 8] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 8].ToString() + "\t");
            }
            if (thisPage[offset + 9] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 9].ToString() + "\t");
            }
            if (thisPage[offset + 10] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 10].ToString() + "\t");
            }
            if (thisPage[offset + 14] == 255 && thisPage[offset + 15] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 14] + thisPage[offset + 15] * 256;
                double presHigh = (double)temp / 10;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Pressure, presHigh);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 16] == 255 && thisPage[offset + 17] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 16] + thisPage[offset + 17] * 256;
                double presLow = (double)temp / 10;
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Pressure, presLow);
                _excelWriter.Write(str + "\t");
            }

            // Discharge 1 and 2 come from bytes 18 and 19 as unsigned temperatures. Byte 20 is
            // skipped.
            if (thisPage[offset + 18] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 18]);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 19] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 19]);
                _excelWriter.Write(str + "\t");
            }

            // Comp top 1 and 2 come from bytes 21 and 22. Byte 23 is skipped.
            if (thisPage[offset + 21] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 21]);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 22] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 22]);
                _excelWriter.Write(str + "\t");
            }

            // Compressor currents come from bytes 24 and 25, written plain. Byte 26 is skipped.
            if (thisPage[offset + 24] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 24].ToString() + "\t");
            }

            if (thisPage[offset + 25] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 25].ToString() + "\t");
            }

            // IPM 1 and 2 come from bytes 27 and 28, converted as temperatures. Byte 29 is
            // skipped.
            if (thisPage[offset + 27] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 27]);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 28] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, thisPage[offset + 28]);
                _excelWriter.Write(str + "\t");
            }

            // Bytes 30 to 35 are signed, with the water temperature first.
            if (thisPage[offset + 30] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 30];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 31] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 31];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 32] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 32];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 33] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 33];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 34] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 34];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            if (thisPage[offset + 35] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 35];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }

            // Main and EVI EEV are bytes 36 and 37, each written times ten.
            if (thisPage[offset + 36] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 36] * 10;
                _excelWriter.Write(temp.ToString() + "\t");
            }

            if (thisPage[offset + 37] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 37] * 10;
                _excelWriter.Write(temp.ToString() + "\t");
            }

            if (thisPage[offset + 38] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                // In this layout byte 38 is a signed temperature, while WriteOutdoorData writes it
                // as a plain number.
                temp = thisPage[offset + 38];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);
                _excelWriter.Write(str + "\t");
            }
            // Byte 39, Refri, is written plain.
            if (thisPage[offset + 39] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                _excelWriter.Write(thisPage[offset + 39].ToString() + "\t");
            }
            // Byte 40 gives six columns, from bits 1, 2, 4, 16, 32 and 64. Bits 8 and 128 are not
            // read.
            if ((thisPage[offset + 40] & 1) == 1) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 40] & 2) == 2) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 40] & 4) == 4) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 40] & 16) == 16) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 40] & 32) == 32) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 40] & 64) == 64) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");

            // All eight bits of byte 41 are written, lowest first.
            if ((thisPage[offset + 41] & 1) == 1) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 41] & 2) == 2) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 41] & 4) == 4) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 41] & 8) == 8) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 41] & 16) == 16) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 41] & 32) == 32) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 41] & 64) == 64) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 41] & 128) == 128) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");

            // Byte 42 gives bits 1, 2, 8 and 16 here, and 64 and 128 below. Bits 4 and 32 are not
            // read.
            if ((thisPage[offset + 42] & 1) == 1) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 42] & 2) == 2) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 42] & 8) == 8) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 42] & 16) == 16) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");

            if ((thisPage[offset + 42] & 64) == 64) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");
            if ((thisPage[offset + 42] & 128) == 128) _excelWriter.Write("On" + "\t");
            else _excelWriter.Write("Off" + "\t");


            // Byte 43, suction 2, is signed like bytes 30 to 35.
            if (thisPage[offset + 43] == 255)
            {
                _excelWriter.Write("-" + "\t");
            }
            else
            {
                temp = thisPage[offset + 43];
                if (temp > 127)
                {
                    temp -= 256;
                }
                str = changeUnitToString(ServiceManager.ConfigService.CurrentMetric.Temperature, temp);

                _excelWriter.Write(str + "\t");
            }
        }

        /// <summary>
        /// Appends one received frame to the raw log as "RCV/HH:mm:ss.ff/", a tab, and the bytes
        /// joined by spaces. It flushes every line so the log is complete even if the program
        /// stops. It must not run after the writers are closed, because _rawdataWriter is then
        /// null.
        /// </summary>
        public void SaveRawdataToTxt(BytesReceiveEventArgs e)
        {
            // The "ff" specifier gives hundredths of a second, so a frame at 13:05:07.420 is
            // stamped "RCV/13:05:07.42/".
            string tempTimeString = String.Format("RCV/" + e.TimeStamp.ToString("HH:mm:ss.ff") + "/\t");
            // The whole of e.Data is written, joined by single spaces.
            string dataByteString = ByteUtility.ToString(e.Data, e.Data.Length, " ");
            _rawdataWriter.WriteLine(tempTimeString + dataByteString);
            _rawdataWriter.Flush();
        }

        /// <summary>
        /// Builds "&lt;model&gt;_EEPROM_&lt;yyyyMMdd&gt;_&lt;HHmmss&gt;" followed by the extension,
        /// which must include its own dot. Initialize uses IOPath.GenerateFileName instead.
        /// </summary>
        private string GenerateFileName(string extension)
        {
            // The year is not padded. Month, day, hour, minute and second are two digits each, so
            // the time part is always six characters.
            string year = string.Format("{0}", DateTime.Now.Year);
            string month = string.Format("{0,2:D2}", DateTime.Now.Month);
            string day = string.Format("{0,2:D2}", DateTime.Now.Day);
            string date = year + month + day;
            string time = string.Format("{0,2:D2}{1,2:D2}{2,2:D2}", DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

            // _modelKey must be set by Initialize first. Otherwise string concatenation treats
            // null as empty and the name starts with "_EEPROM_".
            return string.Format(_modelKey + "_EEPROM_" + date + "_" + time + extension);
        }

        /// <summary>
        /// Maps a project key to the outdoor model enum. Keys not listed leave _modelType
        /// unchanged, and "DVM+4" and "DVM+4 Up" map to the same value.
        /// </summary>
        private void SetModelType(string modelName)
        {
            // Matching is exact and case-sensitive. "DVM S Water" and "DVM S Eco 789HP" therefore
            // do not match "DVM S" and leave the field unchanged.
            switch (modelName)
            {
                case "DVM Geo":
                    _modelType = OutdoorModelType.DVM_Geo;
                    break;

                case "Mini DVM(Inverter 3HP)":
                    _modelType = OutdoorModelType.Mini_DVM3HP;
                    break;

                case "Mini DVM(Inverter 4,5,6HP)":
                    _modelType = OutdoorModelType.Mini_DVM4HP;
                    break;

                case "Mini DVM(Digital)":
                    _modelType = OutdoorModelType.Mini_DVM_Old;
                    break;

                case "DVM Slim(10HP)":
                    _modelType = OutdoorModelType.DVM_1056HP;
                    break;

                case "DVM Slim(5,6,8HP)":
                    _modelType = OutdoorModelType.SLIM_568HP;
                    break;

                case "DVM Water(20HP)":
                    _modelType = OutdoorModelType.SLIM_10HP;
                    break;

                case "DVM Water(6,8,10HP)":
                    _modelType = OutdoorModelType.SLIM_WaterModel;
                    break;

                case "DVM+":
                    _modelType = OutdoorModelType.DVMPlus;
                    break;

                case "DVM+2":
                    _modelType = OutdoorModelType.DVMPlus_II;
                    break;

                case "DVM+3 High Ambient":
                    _modelType = OutdoorModelType.Mini_DVM_High_Ambient;
                    break;

                case "DVM+3":
                    _modelType = OutdoorModelType.DVM_III;
                    break;

                case "DVM+4 Up":
                    _modelType = OutdoorModelType.DVMPlusIV_UP;
                    break;

                case "DVM+4":
                    _modelType = OutdoorModelType.DVMPlusIV_UP;
                    break;

                case "DVM":
                    _modelType = OutdoorModelType.OldModel;
                    break;

                case "EHS":
                    _modelType = OutdoorModelType.EHS;
                    break;

                case "FJM+":
                    _modelType = OutdoorModelType.FJMPlus;
                    break;

                case "FJM":
                    _modelType = OutdoorModelType.FJM;
                    break;

                case "GHP-R410A-E":
                    _modelType = OutdoorModelType.GHP_R410A;
                    break;

                case "GHP D Series":
                    _modelType = OutdoorModelType.GHPPlus;
                    break;

                case "Home DVM(2.5,3.5HP)":
                    _modelType = OutdoorModelType.Home_DVM_268;
                    break;

                case "Home DVM(5HP)":
                    _modelType = OutdoorModelType.Home_DVM_5HP;
                    break;

                case "DVM HR":
                    _modelType = OutdoorModelType.DVM_HR;
                    break;

                case "DVM+2 HR":
                    _modelType = OutdoorModelType.DVMPlus_II_HR;
                    break;

                case "RAC Inverter 485":
                    _modelType = OutdoorModelType.RAC_Inverter_485;
                    break;

                case "RAC Inverter AC":
                    _modelType = OutdoorModelType.RAC_Inverter_AC;
                    break;

                case "CAC Inverter(2011)":
                    _modelType = OutdoorModelType.CAC_Inverter_2011;
                    break;

                case "CAC Inverter":
                    _modelType = OutdoorModelType.CAC_Inverter;
                    break;

                case "CAC(Non-Inverter)":
                    _modelType = OutdoorModelType.CAC_NonInverter;
                    break;

                case "Super FJM(3HP)":
                    _modelType = OutdoorModelType.Super_FJM_3HP;
                    break;

                case "Super FJM(4,5,6HP)":
                    _modelType = OutdoorModelType.Super_FJM_4HP;
                    break;

                case "DVM S":
                    _modelType = OutdoorModelType.DVM_S;
                    break;
            }
        }

        /// <summary>
        /// Builds four outdoor tables, one for each outdoor block position, with one row per
        /// record. Values are stored raw apart from decoding: no unit conversion and no "Sec"
        /// suffix. Each record needs at least 8 + 3×44 + 51 = 191 bytes, because the last block
        /// copies 51 bytes from its start.
        /// </summary>
        public List<EepromHistoryDataSet.EepromOutdoorDataTable> ExtractOutdoorTables(List<byte[]> eepromData)
        {
            // Table i holds outdoor block i of every record, so a record's four blocks go to four
            // different tables at the same row index.
            List<EepromHistoryDataSet.EepromOutdoorDataTable> tables = new List<EepromHistoryDataSet.EepromOutdoorDataTable>();

            tables.Add(new EepromHistoryDataSet.EepromOutdoorDataTable());
            tables.Add(new EepromHistoryDataSet.EepromOutdoorDataTable());
            tables.Add(new EepromHistoryDataSet.EepromOutdoorDataTable());
            tables.Add(new EepromHistoryDataSet.EepromOutdoorDataTable());

            int offset = 0;
            string[] commonData;
            // Records are processed in list order, so row n of each table comes from record n. An
            // empty list gives four empty tables.
            foreach (byte[] byteData in eepromData)
            {
                // Reset for every record, so each record's blocks are read from byte 8 onward.
                offset = 8;
                // The common cells are decoded once per record and shared by that record's four
                // rows.
                commonData = ExtractCommonData(byteData);
                for (int i = 0; i < 4; i++)
                {
                    WriteTestRunOutdoorData(tables[i], commonData, byteData, offset);
                    // The four blocks start at bytes 8, 52, 96 and 140.
                    offset += 44;
                }
            }
            return tables;
        }

        /// <summary>
        /// Builds 64 indoor tables, one for each indoor position, with one row per record. The
        /// indoor area starts after the 8 common bytes and the four 44-byte outdoor blocks.
        /// </summary>
        public List<EepromHistoryDataSet.EepromIndoorDataTable> ExtractIndoorTables(List<byte[]> eepromData)
        {
            List<EepromHistoryDataSet.EepromIndoorDataTable> tables = new List<EepromHistoryDataSet.EepromIndoorDataTable>();

            // Table n holds indoor position n of every record. An empty input gives 64 empty
            // tables.
            for (int i = 0; i < 64; i++)
            {
                EepromHistoryDataSet.EepromIndoorDataTable thisTable = new EepromHistoryDataSet.EepromIndoorDataTable();
                tables.Add(thisTable);
            }

            int offset;
            string[] commonData;
            int index;

            foreach (byte[] byteData in eepromData)
            {
                // 8 + 44×4 = 184, the first indoor byte.
                offset = 8 + (44 * 4);
                commonData = ExtractCommonData(byteData);
                // Unit n starts at 184 + 4n, so the last block reads bytes 436 to 439 and each
                // record needs at least 440 bytes.
                for (index = 0; index < 64; index++)
                {
                    WriteTestRunIndoorData(tables[index], commonData, byteData, offset);
                    offset += 4;
                }
            }

            return tables;
        }

        /// <summary>
        /// Adds one row of 5 common strings followed by 52 block strings, 57 cells in all, which
        /// must match the table's column order. From byte 16 onward cell n holds byte n + 2, and
        /// cell 51 byte 43: for example, byte 18 → cell 16. Each cell first holds its raw byte;
        /// the decoded fields then overwrite their cells.
        /// </summary>
        private void WriteTestRunOutdoorData(EepromHistoryDataSet.EepromOutdoorDataTable eepromOutdoorDataTable,
            string[] commonData, byte[] thisPage, int offset)
        {
            int temp;
            string str;
            // 52 block cells, the same count as a sheet outdoor block.
            string[] indata = new string[52];

            // Raw bytes go in first so any cell a decoder does not fill, including fields equal to
            // 255, keeps the byte's number rather than staying null.
            for (int i = 0; i < 52; i++)
            {
                // Cells 0 to 15 take bytes 0 to 15. Cell 16 takes byte 18 and cell 41 takes byte
                // 43. Because of the Math.Min cap, cells 42 to 51 also take byte 43.
                indata[i] = thisPage[offset + (i < 16 ? i : Math.Min(i + 2, 43))].ToString();
            }

            switch (thisPage[offset])
            {
                case 0:
                    str = "Stop"; break;
                case 1:
                    str = "Safety"; break;
                case 2:
                    str = "Normal"; break;
                case 3:
                    str = "Balance"; break;
                case 4:
                    str = "Recovery"; break;
                case 5:
                    str = "Deice"; break;
                case 6:
                    str = "CompDown"; break;
                case 7:
                    str = "Prohibit"; break;
                case 8:
                    str = "Line Jig"; break;
                case 9:
                    str = "PCB Jig"; break;
                case 10:
                    str = "Test"; break;
                case 11:
                    str = "Charge"; break;
                case 12:
                    str = "PumpDown"; break;
                case 13:
                    str = "PumpOut"; break;
                case 14:
                    str = "Vaccum"; break;
                case 15:
                    str = "CaloyJig"; break;
                case 16:
                    str = "PumpDownStop"; break;
                case 17:
                    str = "Sub Stop"; break;
                case 18:
                    str = "CheckPipe"; break;
                case 19:
                    str = "CheckRef"; break;
                case 20:
                    str = "FTP Jig"; break;
                case 21:
                    str = "NonStopHeatCoolChange"; break;
                case 22:
                    str = "AutoInspect"; break;
                default:
                    str = "-"; break;
            }
            // The state name replaces cell 0, and an unlisted code gives "-".
            indata[0] = str;

            double value;
            // Either byte not being 255 counts as present here. This is the opposite test of the
            // "both are 255" check used in the sheet writers.
            if (thisPage[offset + 14] != 255 || thisPage[offset + 15] != 255)
            {
                // Cell 14 gets high pressure in tenths, formatted with the current culture: bytes
                // 0x0C and 0x01 give "26.8".
                temp = thisPage[offset + 14] + thisPage[offset + 15] * 256;
                value = (double)temp / 10;
                indata[14] = value.ToString();
            }

            // Cell 15 gets low pressure from bytes 16 and 17, because the table has one cell per
            // pressure.
            if (thisPage[offset + 16] != 255 || thisPage[offset + 17] != 255)
            {
                temp = thisPage[offset + 16] + thisPage[offset + 17] * 256;
                value = (double)temp / 10;
                indata[15] = value.ToString();
            }

            // Cells 16 to 27 take bytes 18 to 29 unsigned. A byte of 255 leaves the prefilled
            // "255".
            if (thisPage[offset + 18] != 255)
            {
                indata[16] = thisPage[offset + 18].ToString();
            }

            if (thisPage[offset + 19] != 255)
            {
                indata[17] = thisPage[offset + 19].ToString();
            }

            if (thisPage[offset + 20] != 255)
            {
                indata[18] = thisPage[offset + 20].ToString();
            }

            if (thisPage[offset + 21] != 255)
            {
                indata[19] = thisPage[offset + 21].ToString();
            }

            if (thisPage[offset + 22] != 255)
            {
                indata[20] = thisPage[offset + 22].ToString();
            }
            if (thisPage[offset + 23] != 255)
            {
                indata[21] = thisPage[offset + 23].ToString();
            }

            if (thisPage[offset + 24] != 255)
            {
                indata[22] = thisPage[offset + 24].ToString();
            }

            if (thisPage[offset + 25] != 255)
            {
                indata[23] = thisPage[offset + 25].ToString();
            }

            if (thisPage[offset + 26] != 255)
            {
                indata[24] = thisPage[offset + 26].ToString();
            }

            if (thisPage[offset + 27] != 255)
            {
                indata[25] = thisPage[offset + 27].ToString();
            }

            if (thisPage[offset + 28] != 255)
            {
                indata[26] = thisPage[offset + 28].ToString();
            }

            if (thisPage[offset + 29] != 255)
            {
                indata[27] = thisPage[offset + 29].ToString();
            }

            // Cells 28 to 33 take bytes 30 to 35 as signed numbers, so 250 gives "-6". A byte of
            // 255 keeps "255".
            if (thisPage[offset + 30] != 255)
            {
                temp = thisPage[offset + 30];
                if (temp > 127)
                {
                    temp -= 256;
                }
                indata[28] = temp.ToString();
            }

            if (thisPage[offset + 31] != 255)
            {
                temp = thisPage[offset + 31];
                if (temp > 127)
                {
                    temp -= 256;
                }
                indata[29] = temp.ToString();
            }

            if (thisPage[offset + 32] != 255)
            {
                temp = thisPage[offset + 32];
                if (temp > 127)
                {
                    temp -= 256;
                }
                indata[30] = temp.ToString();
            }

            if (thisPage[offset + 33] != 255)
            {
                temp = thisPage[offset + 33];
                if (temp > 127)
                {
                    temp -= 256;
                }
                indata[31] = temp.ToString();
            }

            if (thisPage[offset + 34] != 255)
            {
                temp = thisPage[offset + 34];
                if (temp > 127)
                {
                    temp -= 256;
                }
                indata[32] = temp.ToString();
            }

            if (thisPage[offset + 35] != 255)
            {
                temp = thisPage[offset + 35];
                if (temp > 127)
                {
                    temp -= 256;
                }
                indata[33] = temp.ToString();
            }

            // Cells 34 and 35 take bytes 36 and 37 times ten, as the sheet does.
            if (thisPage[offset + 36] != 255)
            {
                indata[34] = (thisPage[offset + 36] * 10).ToString();
            }

            if (thisPage[offset + 37] != 255)
            {
                indata[35] = (thisPage[offset + 37] * 10).ToString();
            }

            // Cells 36 and 37 hold bytes 38 and 39 unchanged.
            if (thisPage[offset + 38] != 255)
            {
                indata[36] = thisPage[offset + 38].ToString();
            }

            if (thisPage[offset + 39] != 255)
            {
                indata[37] = thisPage[offset + 39].ToString();
            }

            //testrun factor2
            if ((thisPage[offset + 40] & 2) == 2) indata[38] = "On";
            else indata[38] = "Off";
            // Cells 38 to 50 hold the same 13 flag bits, in the same order, as WriteOutdoorData's
            // sheet columns.
            if ((thisPage[offset + 40] & 4) == 4) indata[39] = "On";
            else indata[39] = "Off";
            if ((thisPage[offset + 40] & 32) == 32) indata[40] = "On";
            else indata[40] = "Off";
            if ((thisPage[offset + 40] & 64) == 64) indata[41] = "On";
            else indata[41] = "Off";

            if ((thisPage[offset + 41] & 1) == 1) indata[42] = "On";
            else indata[42] = "Off";
            if ((thisPage[offset + 41] & 2) == 2) indata[43] = "On";
            else indata[43] = "Off";
            if ((thisPage[offset + 41] & 4) == 4) indata[44] = "On";
            else indata[44] = "Off";
            if ((thisPage[offset + 41] & 8) == 8) indata[45] = "On";
            else indata[45] = "Off";
            if ((thisPage[offset + 41] & 16) == 16) indata[46] = "On";
            else indata[46] = "Off";


            //testrun factor3
            if ((thisPage[offset + 42] & 1) == 1) indata[47] = "On";
            else indata[47] = "Off";
            if ((thisPage[offset + 42] & 8) == 8) indata[48] = "On";
            else indata[48] = "Off";
            if ((thisPage[offset + 42] & 16) == 16) indata[49] = "On";
            else indata[49] = "Off";
            if ((thisPage[offset + 42] & 128) == 128) indata[50] = "On";
            else indata[50] = "Off";

            // Cell 51 takes byte 43 as a signed number. A byte of 255 keeps the prefilled "255".
            if (thisPage[offset + 43] != 255)
            {
                temp = thisPage[offset + 43];
                if (temp > 127)
                {
                    temp -= 256;
                }
                indata[51] = temp.ToString();
            }

            // Common strings come first, then the block's 52, matching the column order of
            // EepromOutdoorDataTable.
            List<string> list = new List<string>();
            list.AddRange(commonData);
            list.AddRange(indata);
            // Rows.Add with an array fills the columns by position, so the table's columns must be
            // the 5 common cells and then these 52, in order.
            eepromOutdoorDataTable.Rows.Add(list.ToArray());
        }

        /// <summary>
        /// Adds one indoor row: the time as an integer, three signed temperatures, and the raw
        /// fourth byte. Byte 3 is not multiplied by ten here.
        /// </summary>
        private void WriteTestRunIndoorData(EepromHistoryDataSet.EepromIndoorDataTable thisTable,
            string[] commonData, byte[] thisPage, int offset)
        {
            // Common Data should be Integer
            int[] indata = new int[5];
            try
            {
                // "-" (no time) and "Ref" (zero time) do not parse, so the row keeps 0 for the
                // time and only a debug line is written.
                indata[0] = int.Parse(commonData[0]);
            }
            catch
            {
                Debug.WriteLine("ERROR NOT STRING : " + commonData[0]);
            }

            // Bytes 0 to 2 become signed ints, so 250 gives −6. Unlike the sheet, this code does
            // not treat 255 as no value; it becomes −1.
            for (int i = 0; i < 3; i++)
            {
                indata[i + 1] = thisPage[offset + i];
                if (indata[i + 1] > 127)
                {
                    indata[i + 1] -= 256;
                }
            }

            // Byte 3 is stored as is, from 0 to 255, with no no-value check.
            indata[4] = thisPage[offset + 3];

            // The arguments are passed in order: time first, then the four block fields.
            thisTable.AddEepromIndoorRow(indata[0], indata[1], indata[2], indata[3], indata[4]);
        }

        /// <summary>
        /// Builds one 488-byte record whose outdoor blocks hold per-byte averages across all
        /// records. The result has the same layout as a device record. Non-averaged bytes are
        /// copied from record index 5, so the list needs at least six records. Each record must
        /// cover bytes 0 to 183. A byte that is 255 (no value) in every record stays 255.
        /// </summary>
        public byte[] CalculateRefAvgEepromData(List<byte[]> eepromData)
        {
            // A new array starts all zero, and every byte is then set explicitly below.
            byte[] packData = new byte[488];

            int offset = 8;
            int presLowSum = 0;
            int presHighSum = 0;
            int presLowMissing = 0;
            int presHighMissing = 0;
            int eevSum = 0;
            int eevMissing = 0;

            // The first two bytes, the time, come from the first record. Bytes 2 to 7 come from
            // record 5.
            packData[0] = eepromData[0][0];
            packData[1] = eepromData[0][1];


            // Bytes 2 to 7 (the value, error code, error unit and mode) are copied whole from
            // record index 5, not averaged.
            for (int i = 2; i < 8; i++)            //Day, time 데이터 넣음 
            {
                packData[i] = eepromData[5][i];
            }
            // The loop runs four times, with offset 8, 52, 96 and 140, once per outdoor block.
            while (offset < 184)
            {
                presHighSum = 0;
                presLowSum = 0;
                presHighMissing = 0;
                presLowMissing = 0;
                eevSum = 0;
                eevMissing = 0;

                // By the sheet's column order, bytes 0 to 4 of each block are state, capacity, HP,
                // total comp and fan. They are copied from record 5.
                packData[offset] = eepromData[5][offset];            //Frame 회사타입
                packData[offset + 1] = eepromData[5][offset + 1];
                packData[offset + 2] = eepromData[5][offset + 2];        //OP, capacity ,  Total comp
                packData[offset + 3] = eepromData[5][offset + 3];
                packData[offset + 4] = eepromData[5][offset + 4];        //Target freq, order freq, current freq
                                                                //fan1, Tdis, TE , Ia, Thi, Tlow
                for (int j = 5; j < 14; j++)           //평균 내기
                {
                    // Bytes 5 to 13, the nine frequency fields, are averaged with integer
                    // division. Values 10, 11 and 255 give a sum of 21 over 2 present records,
                    // stored as 10.
                    int sum = 0, missing = 0, k;
                    for (k = 0; k < eepromData.Count; k++)
                    {
                        if (eepromData[k][offset + j] != 255)
                        {
                            sum += eepromData[k][offset + j];
                        }
                        else
                        {
                            missing++;
                        }
                    }
                    // If every record has 255 the byte stays 255. Otherwise each value is at most
                    // 254, so the quotient fits in a byte.
                    packData[offset + j] = (byte)(missing == eepromData.Count ? 255 : sum / (eepromData.Count - missing));
                }
                // Pressure is averaged as the whole two-byte value, not byte by byte, so a carry
                // between bytes is kept. Records with either byte at 255 are skipped.
                for (int j = 0; j < eepromData.Count; j++)
                {
                    if (eepromData[j][offset + 14] != 255 && eepromData[j][offset + 15] != 255)
                    {
                        presHighSum += (eepromData[j][offset + 14] + eepromData[j][offset + 15] * 256);
                    }
                    else
                    {
                        presHighMissing++;
                    }
                }

                // If every record is missing, 0xFFFF splits into 255 and 255, the no-value pair.
                // Readings of 2500 and 2600 average to 2550, stored as 0xF6 and 0x09.
                int presHighAvg = presHighMissing == eepromData.Count ? 0xFFFF : presHighSum / (eepromData.Count - presHighMissing);
                // Split back into little-endian bytes. For example, 2500 becomes 0xC4 (low) and
                // 0x09 (high).
                packData[offset + 14] = (byte)(presHighAvg & 0x00ff);
                packData[offset + 15] = (byte)(presHighAvg >> 8);

                for (int j = 0; j < eepromData.Count; j++)
                {
                    if (eepromData[j][offset + 16] != 255 && eepromData[j][offset + 17] != 255)
                    {
                        presLowSum += (eepromData[j][offset + 16] + eepromData[j][offset + 17] * 256);
                    }
                    else
                    {
                        presLowMissing++;
                    }
                }
                // Low pressure is averaged the same way from bytes 16 and 17, with its own sum and
                // missing count.
                int presLowAvg = presLowMissing == eepromData.Count ? 0xFFFF : (presLowSum) / (eepromData.Count - presLowMissing);
                packData[offset + 16] = (byte)(presLowAvg & 0x00ff);
                packData[offset + 17] = (byte)(presLowAvg >> 8);

                // Signed temperature bytes (30 to 35) are averaged as signed values.
                for (int j = 18; j < 40; j++)           //평균 내기
                {
                    int sum = 0, missing = 0, k;
                    for (k = 0; k < eepromData.Count; k++)
                    {
                        if (eepromData[k][offset + j] != 255)
                        {
                            // Bytes 30 to 35 are summed as sbyte, so 250 counts as −6. Readings
                            // 250 and 2 sum to −4 and average −2, which the byte cast in the
                            // default unchecked context stores as 254.
                            sum += j >= 30 && j <= 35 ? (sbyte)eepromData[k][offset + j] : eepromData[k][offset + j];
                        }
                        else
                        {
                            missing++;
                        }
                    }
                    // Integer division truncates toward zero, so −5 over 2 records gives −2.
                    packData[offset + j] = (byte)(missing == eepromData.Count ? 255 : sum / (eepromData.Count - missing));
                }
                // The flag bytes are copied, not averaged, because averaging bit fields would
                // produce meaningless values.
                packData[offset + 40] = eepromData[5][offset + 40];             //testrun factor2
                packData[offset + 41] = eepromData[5][offset + 41];             //testrun factor3
                packData[offset + 42] = eepromData[5][offset + 42];             //Spare byte2 t
                // Byte 43 gets its own loop with counters that are reset per block. Like bytes 30
                // to 35, it is summed as sbyte.
                for (int j = 0; j < eepromData.Count; j++)
                {
                    if (eepromData[j][offset + 43] != 255)
                    {
                        eevSum += (sbyte)eepromData[j][offset + 43];
                    }
                    else
                    {
                        eevMissing++;
                    }
                }
                // The same all-missing rule applies: if every record has 255, the byte keeps 255.
                packData[offset + 43] = (byte)(eevMissing == eepromData.Count ? 255 : eevSum / (eepromData.Count - eevMissing));       //TM EVI EEV step

                // Moves to the next block. The loop stops once offset reaches 184.
                offset += 44;
            }
            // The indoor and MCU areas are zeroed, so only the outdoor part of the average carries
            // data.
            for (int i = 184; i < 488; i++)                           //Indoor 버림
            {
                packData[i] = 0;
            }
            return packData;
        }

        /// <summary>
        /// Device values are stored as SI temperature and pressure, kBtu/h power, and kW capacity.
        /// Conversion happens only when the chosen metric is one of the cases below. Any other
        /// metric, including the SI ones, returns the number unchanged, formatted with the current
        /// culture.
        /// </summary>
        private string changeUnitToString(MeasureType thisMetric, double value)
        {
            double temp;
            switch (thisMetric)
            {
                //temperature
                case MeasureType.IP_TEMP:
                    // Temperature is converted only from SI to IP. An int argument such as −6 is
                    // widened to double first.
                    temp = Metric.Convert(MeasureType.SI_TEMP, MeasureType.IP_TEMP, value);
                    return temp.ToString();

                //pressure
                case MeasureType.IP_PRES:
                    // Pressure converts only for the IP setting. The callers pass values already
                    // divided by ten.
                    temp = Metric.Convert(MeasureType.SI_PRES, MeasureType.IP_PRES, value);
                    return temp.ToString();

                //power
                case MeasureType.SI_POWER_KW:
                    // Power is stored in kBtu/h, so even the SI kW setting needs a conversion.
                    temp = Metric.Convert(MeasureType.IP_POWER_KBTUH, MeasureType.SI_POWER_KW, value);
                    return temp.ToString();

                case MeasureType.IP_POWER_HP:
                    // HP is the second power setting that converts. The kBtu/h setting itself
                    // falls to the default case and is written as stored.
                    temp = Metric.Convert(MeasureType.IP_POWER_KBTUH, MeasureType.IP_POWER_HP, value);
                    return temp.ToString();

                //capacity
                case MeasureType.IP_CAPA_KBTUH:
                    // Capacity converts only for the kBtu/h setting, starting from the stored kW.
                    temp = Metric.Convert(MeasureType.SI_CAPA_KW, MeasureType.IP_CAPA_KBTUH, value);
                    return temp.ToString();

                //default
                default:
                    // Every other setting returns value.ToString(), so a whole-number double such
                    // as 25.0 prints as "25".
                    return value.ToString();
            }
        }
    }
}
