using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TalbeNia.Communicator.NASA;
using TalbeNia.Shared;
using TalbeNia.Shared.NASA;

namespace TalbeNia.Service
{
    public enum EepromHistoryOperation
    {
        RequestHistory
    }

    /// <summary>
    /// Reads the outdoor unit's stored abnormal-data (error history) records over the live link and
    /// saves them with ErrorHistoryBackup. Each record is asked for by index with message 0x0620
    /// (structure [index]); the reply is [index, record count, record bytes], without the record
    /// when the index is past the count. Progress reports carry their text; -1 means finished. No answer
    /// ends the backup; with none to the first request nothing is saved.
    /// </summary>
    public class OutdoorEepromHistoryService
    {
        public const ushort HistoryMessage = 0x0620;
        private readonly BackgroundWorker _worker = new BackgroundWorker { WorkerReportsProgress = true };

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public OutdoorEepromHistoryService()
        {
            _worker.DoWork += (s, e) => RequestHistory();
            _worker.ProgressChanged += (s, e) =>
            {
                if (ProgressChanged != null) ProgressChanged(this, e);
            };
            // A write error ends the worker: its message is the last report before -1.
            _worker.RunWorkerCompleted += (s, e) =>
            {
                if (ProgressChanged != null && e.Error != null) ProgressChanged(this, new ProgressChangedEventArgs(0, e.Error.Message));
                if (ProgressChanged != null) ProgressChanged(this, new ProgressChangedEventArgs(-1, null));
            };
        }

        public void RequestAdbormalDataHistory(EepromHistoryOperation operation)
        {
            _worker.RunWorkerAsync();
        }

        private void RequestHistory()
        {
            NAddress outdoor = ServiceManager.ControlLayerService.SelectedControlUnit.Address;
            ErrorHistoryBackup backup = new ErrorHistoryBackup();
            List<byte[]> records = new List<byte[]>();
            for (int index = 0, count = 1; index < count; index++)
            {
                _worker.ReportProgress(index * 100 / count, "Requesting record " + (index + 1) + " of " + count);
                CrpResult result = ServiceManager.CommunicationService.NSend(
                    NPacket.Create(outdoor, NPacketType.Command, NDataType.Read, HistoryMessage, new[] { (byte)index }));
                if (result.State != CrpState.Success)
                {
                    backup.CloseExcelFile();
                    _worker.ReportProgress(0, "No answer from the outdoor unit");
                    return;
                }
                if (index == 0) backup.Initialize();
                byte[] reply = result.ResponsePacket.MessageSetList[0].Structure;
                count = reply[1];
                if (reply.Length > 2)
                {
                    records.Add(reply.Skip(2).ToArray());
                    backup.SaveRawdataToTxt(new BytesReceiveEventArgs(result.ResponsePacket.Encode(), DateTime.Now));
                }
            }
            backup.SaveEEPROMToExcel(records);
            _worker.ReportProgress(100, records.Count + " records saved to " + backup.fullPath);
        }
    }
}
