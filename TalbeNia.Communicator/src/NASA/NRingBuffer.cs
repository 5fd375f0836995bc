using System;

namespace TalbeNia.Communicator.NASA
{
    /// <summary>
    /// Ring Buffer. 임의의 byte가 바인딩 되어 있다.
    /// </summary>
    public class NRingBuffer
    {
        /// <summary>
        /// Positions grow without wrapping; the physical slot is position % Size. For example, with
        /// Size 8, position 10 is stored in slot 2.
        /// </summary>
        private byte[] _buffer;
        private int _position;
        private int _base;

        public int Size
        {
            get { return _buffer.Length; }
        }

        public int Count
        {
            get
            {
               // Position starts at -1 and base at 0, so an empty buffer gives a Count of 0 and
               // the first write gives 1.
               return _position - _base + 1;
            }
        }

        public int Position
        {
            get { return _position; }
        }

        public int Base
        {
            get { return _base; }
        }

        public NRingBuffer(int size)
        {
            _buffer = new byte[size];
            Clear();
        }

        public void Write(byte item)
        {
            // Clearing before position overflows drops all buffered data, so positions held by
            // callers become invalid after this point.
            if (_position == int.MaxValue)
            {
                Clear();
            }

            // When the buffer is full, the oldest byte is overwritten and base moves past it, so
            // Count stays equal to Size.
            if (Count == Size)
            {
                _base++;
            }

            _position++;
            _buffer[_position % Size] = item;
        }

        public void Clear()
        {
            _position = -1;
            _base = 0;
        }

        /// <summary>
        /// 입력 startPosition 부터 마지막 입력까지 입력된 item이 처음 입력된 position값을 리턴
        /// </summary>
        /// <param name="startPosition"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public int FindIndex(int startPosition, byte item)
        {
            if (startPosition > _position)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Slots older than base hold overwritten bytes, so a search from below base starts at
            // base.
            if (startPosition < _base)
            {
                startPosition = _base;
            }
            int size = _position - startPosition + 1;
            for (int i = 0; i < size; i++)
            {
                int position = startPosition + i;
                if (_buffer[position % Size] == item)
                {
                    return startPosition + i;
                }
            }
            return -1;
        }

        /// <summary>
        /// startPostion 부터 endPosition을 읽는다.
        /// </summary>
        /// <param name="startPosition"></param>
        /// <param name="endPosition"></param>
        /// <returns></returns>
        public byte[] Read(int startPosition, int endPosition)
        {
            // Both ends are inclusive and must lie within [base, position]; otherwise the slots
            // may already have been reused.
            if (startPosition < _base ||
                startPosition > _position ||
                endPosition < _base ||
                endPosition > _position ||
                startPosition > endPosition)
            {
                throw new ArgumentOutOfRangeException();
            }

            int head = startPosition % Size;
            int count = endPosition - startPosition + 1;

            byte[] retBuffer = new byte[count];
            for (int i = 0; i < count; i++)
            {
                retBuffer[i] = _buffer[(head + i) % Size];
            }

            return retBuffer;
        }

        /// <summary>
        /// 입력 buffer 크기만큼 Buffer를 지우고 해당 Buffer를 리턴한다.
        /// </summary>
        public byte[] Remove(int count)
        {
            // Count is not checked against Count or Size. Removing more than is buffered moves
            // base past position and makes Count negative.
            byte[] retBuffer = new byte[count];

            for (int i = 0; i < count; i++)
            {
                retBuffer[i] = _buffer[(_base + i) % Size];
            }
            _base += count;

            return retBuffer;
        }
    }
}
