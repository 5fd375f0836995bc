/*
 * Accumulates bytes in a fixed-size array, appending one at a time, and hands out copies taken
 * from the start, from an offset, or from the last bytes written. _position is the index of the
 * last written byte, so -1 means empty and UsedLength is the count. Write reports a full buffer by
 * returning false; the buffer neither grows nor wraps.
 */
using System;
using TalbeNia.Shared;

namespace TalbeNia.Communicator
{
    internal class DataBuffer
    {
        #region 멤버 변수
        private byte[] _buffer;
        /// <summary>
        /// Index of the last written byte, not of the next free slot: after three writes it is 2
        /// and UsedLength is 3.
        /// </summary>
        private int _position;
        #endregion

        #region 프로퍼티
        public int UsedLength
        {
            get { return _position + 1; }
        }

        public int Size
        {
            get { return _buffer.Length; }
        }
        #endregion

        #region 생성자
        public DataBuffer(int bufferSize)
        {
            _buffer = new byte [bufferSize];
            _position = -1;
        }
        #endregion

        public void Clear()
        {
            // Only the index resets; the old bytes stay in the array until later writes overwrite
            // them.
            _position = -1;
        }

        public byte[] Read(int length)
        {
            if (length > UsedLength)
            {
                throw new ApplicationException("Fail to try reading more than stored");
            }
            byte[] readData = new byte[length];
            for (int i = 0; i < length; ++i)
            { 
                readData[i] = _buffer[i];
            }
            return readData;
        }

        public byte[] Read(int offset, int length)
        {
            if (offset > UsedLength)
            {
                throw new ApplicationException("Offset is long than length");
            }

            byte[] readData = new byte[length];
            for (int i = 0; i < length; ++i)
            {
                readData[i] = _buffer[offset + i];
            }
            return readData;
        }

        public byte[] ReadUntilPosition(int length)
        {
            if (length > UsedLength)
            {
                throw new ApplicationException("Fail to try reading more than stored");
            }
            // Counts back from the newest byte: with _position 9 and length 4, offset is 6 and
            // indices 6 through 9 are copied.
            int offset = _position - length + 1;

            byte[] readData = new byte[length];
            for (int i = 0; i < length; ++i)
            {
                readData[i] = _buffer[offset + i];
            }
            return readData;
        }

        public bool Write(byte data)
        {
            int nextPosition = _position + 1;
            // At capacity the byte is dropped and _position stays as it was.
            if (nextPosition == _buffer.Length)
            {
                // Buffer overrun
                return false;
            }

            _buffer[nextPosition] = data;

            _position = nextPosition;
            return true;
        }
    }
}
