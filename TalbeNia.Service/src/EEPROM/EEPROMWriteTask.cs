using System;
using TalbeNia.Shared.NASA;

namespace TalbeNia.Service.EEPROM
{
    /// <summary>What an EEPROM download writes; the value is the lead digit of the option's first page.</summary>
    public enum EepromContentType : byte
    {
        ProductOption = 1, InstallationOption = 2, CycleOption = 3, InstallationOption2 = 5
    }

    public enum TaskStatus
    {
        Initial, NoAckFailed
    }

    public enum UserChoiceInException
    {
        Initial, Retry, Cancel
    }

    /// <summary>Asks the user what to do when a unit did not answer; the handler sets UserChoice.</summary>
    public class NotifyMessageEventArgs : EventArgs
    {
        public TaskStatus Status { get; private set; }
        public bool IsQuestion { get; private set; }
        public string UserMessage { get; private set; }
        public UserChoiceInException UserChoice { get; set; }

        public NotifyMessageEventArgs(TaskStatus status, bool isQuestion, string userMessage)
        {
            Status = status;
            IsQuestion = isQuestion;
            UserMessage = userMessage;
        }
    }

    /// <summary>One option block to download into a unit's EEPROM.</summary>
    public class EEPROMWriteTask
    {
        public NAddress Destination { get; private set; }
        public EepromContentType ContentType { get; private set; }
        public byte[] Data { get; private set; }
        public TaskStatus Status { get; set; }
        /// <summary>Reset the unit after this download.</summary>
        public bool ShouldReset { get; set; }
        public bool IsDirectComm { get; set; }
        public bool IsFirstDirectRequest { get; set; }

        public EEPROMWriteTask(NAddress destination, EepromContentType contentType, byte[] data)
        {
            Destination = destination;
            ContentType = contentType;
            Data = data;
        }
    }

    /// <summary>Gives a unit a new address: an indoor unit's, a remote controller's or an MCU port's.</summary>
    public class AddressChangeTask
    {
        public NAddress Destination { get; set; }
        public int AddressToChange { get; set; }
        public bool IsRMCAddressChangeTask { get; set; }
        public bool IsMCUAddressChangeTask { get; set; }
        public NotifyMessageEventArgs NotifyMessage { get; set; }

        public event EventHandler<NotifyMessageEventArgs> NotifyMessageSending;

        public void SendNotify()
        {
            if (NotifyMessageSending != null)
                NotifyMessageSending(this, NotifyMessage);
        }
    }

    /// <summary>One line of an EEPROM data file: index, name, value, comment.</summary>
    public class EEPROMDataItem
    {
        public int Index { get; private set; }
        public string Name { get; private set; }
        public string Value { get; private set; }
        public string Comment { get; private set; }

        public static EEPROMDataItem Parse(string[] fields)
        {
            return new EEPROMDataItem
            {
                Index = int.Parse(fields[0].Trim()),
                Name = fields.Length > 1 ? fields[1].Trim() : "",
                Value = fields.Length > 2 ? fields[2].Trim() : "",
                Comment = fields.Length > 3 ? fields[3].Trim() : ""
            };
        }
    }
}
