/*
 * Turns a fixed byte array into a ring buffer that is also a Stream. Header is the read position
 * and Tail the write position; both wrap past the array end, Header equal to Tail means empty, and
 * writes leave one byte free so a full buffer never looks empty. Stream writes, and a BinaryWriter
 * over this stream, append at Tail; Stream reads, and a BinaryReader, consume from Header. The
 * Get* helpers instead peek through a caller-held offset and never move Header themselves.
 */
using System;
using System.IO;

namespace VNetwork.NetCore
{
    class VMemoryStream : MemoryStream
    {
        /// <summary>
        /// Volatile, so each read of a position sees the latest value written by any thread.
        /// </summary>
        protected volatile int m_iHeader = 0;
        protected volatile int m_iTail = 0;
        protected volatile int m_iDealedHeader = 0;

        private byte[] key = null;

        /// <summary>
        /// Set when AddBuffer rejects a write for lack of room; only the Overflow setter clears it.
        /// </summary>
        protected bool m_bOverflow = false;
        /// <summary>
        /// The array passed to the constructor; every copy works on it directly rather than through
        /// the stream's Position.
        /// </summary>
        protected byte[] m_buf;

        /// <summary>
        /// -1 means no limit; at 0 or above, Read and ReadByte stop there instead of at Tail.
        /// </summary>
        protected int m_iDeserializeTail = -1;
        
        protected BinaryWriter mWriter;
        protected BinaryReader mReader;
        /// <summary>
        /// Scratch stream and writer that turn a value into its little-endian bytes for the
        /// NotMoveTail writers.
        /// </summary>
        protected MemoryStream mTmpStream;
        protected BinaryWriter mTmpWrite;
        /// <summary>
        /// Separate scratch arrays: the Get* helpers use mTmpReaderBuf, ReadByte uses
        /// mTmpReaderBuf_Thread2, and the write helpers use mTmpWriteBuf.
        /// </summary>
        protected byte[] mTmpReaderBuf;
        protected byte[] mTmpReaderBuf_Thread2;
        protected byte[] mTmpWriteBuf;
        /// <summary>
        /// Position of the four-byte length slot reserved by StartWriteBlob.
        /// </summary>
        protected int mWriteBlobStartTailPos;
        
        /// <summary>
        /// The publicly visible flag lets Init get this same array back from GetBuffer(); the
        /// overrides below copy straight into it and never call the base writers, so Length stays
        /// buffer.Length.
        /// </summary>
        public VMemoryStream(byte[] buffer)
            : base(buffer, 0, buffer.Length, true, true)
        {
            this.Init();
        }

        public byte[] Key
        {
            set
            {
                this.key = value;
            }
            get
            {
                return this.key;
            }
        }

        public int Tail
        {
            get
            {
                return m_iTail;
            }
            set
            {
                m_iTail = value;
                // Only one subtraction, so callers must pass positions below twice the length:
                // with Length 10, 13 becomes 3. Header, DealedHeader and DeserializeTail wrap the
                // same way.
                if (m_iTail >= Length)
                {
                    m_iTail -= (int)Length;
                }
            }
        }
        public int Header
        {
            get
            {
                return this.m_iHeader;
            }
            set
            {
                this.m_iHeader = value;
                if (m_iHeader >= Length)
                {
                    m_iHeader -= (int)Length;
                }
            }
        }
        public int DealedHeader
        {
            get
            {
                return this.m_iDealedHeader;
            }
            set
            {
                this.m_iDealedHeader = value;
                if (m_iDealedHeader >= Length)
                {
                    m_iDealedHeader -= (int)Length;
                }
            }
        }

        public int DeserializeTail
        {
            get
            {
                return m_iDeserializeTail;
            }
            set
            {
                this.m_iDeserializeTail = value;
                // A value of -1 passes through unchanged, which restores the no-limit state.
                if (m_iDeserializeTail >= Length)
                {
                    m_iDeserializeTail -= (int)Length;
                }
            }
        }

        public bool Overflow
        {
            get
            {
                return this.m_bOverflow;
            }
            set
            {
                this.m_bOverflow = value;
            }
        }
        public BinaryReader Reader { get { return mReader; } }
        public BinaryWriter Writer { get { return mWriter; } }
        
        public void Init()
        {
            // Starts empty; DeserializeTail keeps its -1 default and DealedHeader is not touched.
            this.Tail = this.Header = 0;
            m_buf = this.GetBuffer();
            mWriter = new BinaryWriter(this);
            mReader = new BinaryReader(this);
            // 32 bytes is ample for the 1-, 2- and 4-byte values these scratch buffers carry.
            mTmpStream = new MemoryStream(32);
            mTmpWrite = new BinaryWriter(mTmpStream);
            mTmpReaderBuf = new byte[32];
            mTmpReaderBuf_Thread2 = new byte[32];
            mTmpWriteBuf = new byte[32];
            mWriteBlobStartTailPos = 0;
        }

        public void StartWriteBlob()
        {
            // Remember where the four-byte length slot goes, then reserve it; EndWriteBlob fills
            // it after the payload.
            mWriteBlobStartTailPos = Tail;
            AddBlank(4);
        }
        public void EndWriteBlob()
        {
            // Blob length is Tail minus the recorded start minus the four-byte prefix, wrapped
            // below zero; Tail itself does not move.
            var tempOffset = Tail - mWriteBlobStartTailPos - 4;
            // E.g. Length 1024, start 1000, Tail 10: 10 - 1000 - 4 = -994, plus 1024 gives 30,
            // which is the 20 bytes at 1004..1023 plus 10 at the front.
            if (tempOffset < 0) tempOffset += (int)Length;
            // Overwrites the reserved slot in place; the ref start position advances but Tail does
            // not.
            WriteInt32NotMoveTail(tempOffset,ref mWriteBlobStartTailPos);
        }
        
        public override void Write(byte[] buffer, int offset, int count)
        {
            var tail = Tail;
            // When AddBuffer refuses the data for lack of room it leaves tail alone, so nothing is
            // stored and Tail does not move; only Overflow records it.
            AddBuffer(buffer,offset,count,ref tail);
            Tail = tail;
        }
        public override void WriteByte(byte value)
        {
            // BinaryWriter sends single bytes here, so they take the same wrap-aware path as
            // Write.
            mTmpWriteBuf[0] = value;
            Write(mTmpWriteBuf,0,1);
        }
        /// <summary>
        /// Writes i as four little-endian bytes through the scratch buffer.
        /// </summary>
        public void WriteInt32(int i)
        {
            mTmpWriteBuf[0] = (byte)i;
            mTmpWriteBuf[1] = (byte)(i >> 8);
            mTmpWriteBuf[2] = (byte)(i >> 16);
            mTmpWriteBuf[3] = (byte)(i >> 24);
            Write(mTmpWriteBuf,0,4);
        }
        public void WriteString(string strValue)
        {
            // Layout: a four-byte little-endian length, the UTF-8 bytes, then one zero byte; null
            // or empty gives length 0 followed by the zero byte.
            if (string.IsNullOrEmpty(strValue))
                Writer.Write(0);
            else
            {
                var bytesStr = System.Text.Encoding.UTF8.GetBytes(strValue);
                Writer.Write(bytesStr.Length);
                Writer.Write(bytesStr);
            }
            Writer.Write('\0');
        }
        
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (count < 0)
                return 0;
            
            // Reads stop at DeserializeTail when one is set, else at Tail; Header moves past what
            // was copied, which may be fewer bytes than count.
            int endPos = Tail;
            if( DeserializeTail >= 0) endPos = DeserializeTail;

            int tmpStart = Header;
            int readLength = CopyBuffer(buffer, offset, count, ref tmpStart, endPos);
            Header = tmpStart;
            return readLength;
        }
        /// <summary>
        /// Returns -1 when nothing is readable.
        /// </summary>
        public override int ReadByte()
        {
            int endPos = Tail;
            if (DeserializeTail >= 0) endPos = DeserializeTail;

            int tmpStart = Header;
            int readLength = CopyBuffer(mTmpReaderBuf_Thread2, 0, 1, ref tmpStart, endPos);
            // Header moves only after a successful one-byte copy.
            if(readLength != 1) return -1;
            
            Header = tmpStart;
            return mTmpReaderBuf_Thread2[0];
        }

        // 把buf中的数据根据其实位置和总数据长度，拷贝到数据的形式返回
        public int CopyBuffer(byte[] buffer, int destoffset, int count, ref int start , int end)
        {
            int readLength = 0;
            // start may be any non-negative value and is reduced into the array first; end must
            // already be a valid position, and the bytes from start up to but not including end
            // are readable.
            int iStart = start % (int)Length;
            // Returns before start is written back, so the caller's position stays as it was.
            if (end == iStart)
            {
                // this is empty
                return 0;
            }
            else if (end > iStart)
            {
                // Contiguous case: count is clamped to the bytes before end.
                count = Math.Min(count, end - iStart);
                Buffer.BlockCopy(m_buf, iStart, buffer, destoffset, count);
                readLength = count;
                iStart += readLength;
            }
            else
            {
                // Wrapped case: copy up to the array end, then the rest from index 0 up to end.
                // E.g. Length 10, start 8, end 3, count 4: two bytes from 8, two from 0, start
                // becomes 2, returns 4.
                int length_1 = Math.Min(count, (int)Length - iStart);
                Buffer.BlockCopy(m_buf, iStart, buffer, destoffset, length_1);
                readLength = length_1;
                count -= readLength;
                iStart += readLength;
                if (count > 0)
                {
                    destoffset += readLength;
                    int length_2 = Math.Min(count, end);
                    iStart %= (int)Length;
                    Buffer.BlockCopy(m_buf, iStart, buffer, destoffset, length_2);
                    readLength += length_2;
                    iStart += length_2;
                }
            }
            // Wrap once more so a read that ends exactly at the array end gives position 0.
            start = iStart % (int)Length;
            return readLength;
        }

        // 往buf中加空，返回是否成功
        public bool AddBlank(int count)
        {
            // Reserves count bytes at Tail without writing them, for headers filled later through
            // the NotMoveTail writers.
            var tempOffset = Tail;
            var isSuccess = AddBuffer(null, 0, count,ref tempOffset);
            Tail = tempOffset;
            return isSuccess;
        }

        public bool AddBuffer(byte[] buffer, int offset, int count, ref int copyToThisBufOffset)
        {
            // copyToThisBufOffset is where the bytes start; on success it becomes the position
            // just after them, on failure it is left unchanged. A null buffer reserves the space
            // without copying.
            int start = copyToThisBufOffset;
            int countAtFirst = (int)Length - start;
            // countAtFirst is the room left before the array end; an offset at or past the end is
            // rejected.
            if (countAtFirst <= 0)
            {
                return false;
            }
            // Free bytes before reaching Header, counting the wrap: with Length 10 and Header 3,
            // start 8 has 2 + 3 = 5 free, start 1 has 2.
            int end = start < m_iHeader ? m_iHeader - start : countAtFirst + m_iHeader;
            // One byte stays unused so Tail never lands on Header when the buffer is full; in the
            // example above count 4 fits at start 8 but 5 sets Overflow.
            if (end < count + 1)
            {
                m_bOverflow = true;
                return false;
            }
            // Wrapped write: the first countAtFirst bytes go at start, the rest at the front. E.g.
            // Length 10, start 8, count 4: bytes at 8..9 and 0..1, new position 2.
            if (start >= m_iHeader && countAtFirst < count)
            {
                if (buffer != null)
                {
                    if (countAtFirst > 0)
                    {
                        Buffer.BlockCopy(buffer, offset, m_buf, start, countAtFirst);
                    }
                    Buffer.BlockCopy(buffer, offset + countAtFirst, m_buf, 0, count - countAtFirst);
                }
                start = count - countAtFirst;
            }
            else
            {
                if (buffer != null)
                {
                    // When start is below Header the free room ends before the array end, so this
                    // single copy always suffices.
                    Buffer.BlockCopy(buffer, offset, m_buf, start, count);
                }
                start += count;
            }
            // start + count equal to Length wraps to 0 here.
            copyToThisBufOffset = start % (int)Length;
            return true;
        }

        public void WriteUInt16NotMoveTail(ushort value, ref int offset)
        {
            // Rewind the scratch stream so the value's bytes sit at index 0; they are then copied
            // at offset, which advances, while Tail stays where it is.
            mTmpStream.Seek(0, SeekOrigin.Begin);
            mTmpWrite.Write(value);
            AddBuffer(mTmpStream.GetBuffer(), 0, 2, ref offset);
        }
        public void WriteInt32NotMoveTail(int value, ref int offset)
        {
            mTmpStream.Seek(0, SeekOrigin.Begin);
            mTmpWrite.Write(value);
            AddBuffer(mTmpStream.GetBuffer(), 0, 4, ref offset);
        }
        public ushort GetUint16(ref int offset)
        {
            // Peeks at offset up to Tail, ignoring DeserializeTail, and advances offset rather
            // than Header. Fewer than two readable bytes yield 0; BitConverter uses host byte
            // order.
            var readLength = CopyBuffer(mTmpReaderBuf, 0, 2, ref offset, Tail);
            if(readLength != 2) return 0;
            var result = BitConverter.ToUInt16(mTmpReaderBuf, 0);
            return result;
        }
        public sbyte GetInt8(ref int offset)
        {
            var readLength = CopyBuffer(mTmpReaderBuf, 0, 1, ref offset, Tail);
            if(readLength != 1) return 0;
            var result = (sbyte)mTmpReaderBuf[0];
            return result;
        }
        public bool GetBool(ref int offset)
        {
            return (int)this.GetInt8(ref offset) != 0;
        }
        public int GetInt32(ref int offset) {
            var readLength = CopyBuffer(mTmpReaderBuf, 0, 4, ref offset, Tail);
            if(readLength != 4) return 0;
            var result = BitConverter.ToInt32(mTmpReaderBuf, 0);
            return result;
        }
        
        public bool GetBuffer(ref int offset,byte[] buffer, int destoffset, int copylength)
        {
            // Rejects a null or too small destination; otherwise copies at most what lies between
            // offset and Tail, so true can come with fewer bytes than asked.
            if(buffer == null) return false;
            if(destoffset + copylength > buffer.Length) return false;
            
            offset %= (int)this.Length;
            var maxLength = GetLength(offset, Tail);
            copylength = Math.Min(maxLength, copylength);
            // length is the run up to the array end; a longer copy splits into that run plus the
            // rest from index 0.
            int length = (int)Length - offset;
            if (length < copylength)
            {
                Buffer.BlockCopy(m_buf, offset, buffer, destoffset, length);
                Buffer.BlockCopy(m_buf, 0, buffer, destoffset + length, copylength - length);
            }
            else
            {
                Buffer.BlockCopy(m_buf, offset, buffer, destoffset , copylength);
            }
            offset += copylength;
            offset %= (int)this.Length;
            return true;
        }
        public string GetString(System.Text.Encoding encode, ref int offset, int stringLength)
        {
            // -1 means a four-byte length prefix precedes the bytes, as WriteString writes it.
            if (stringLength == -1)
                stringLength = GetInt32(ref offset);

            offset %= (int)this.Length;
            
            // 获得可读长度
            var surplusLength = GetLength(offset, Tail);
            // 有可读长度限制
            stringLength = Math.Min(surplusLength, stringLength);
            int fistLength = (int)Length - offset;

            string result = null;

            // A negative length, such as a bad prefix, gives an empty string and leaves offset
            // just after the prefix.
            if (stringLength < 0)
            {
                return string.Empty;
            }
            else if (stringLength <= fistLength)
            {
                result = encode.GetString(m_buf, offset, Math.Min(m_buf.Length - offset,stringLength));
            }
            else
            {
                // Bytes split by the array end are joined into one array before decoding, so a
                // multi-byte character across the seam decodes whole.
                var joined = new byte[stringLength];
                Buffer.BlockCopy(m_buf, offset, joined, 0, fistLength);
                Buffer.BlockCopy(m_buf, 0, joined, fistLength, stringLength - fistLength);
                result = encode.GetString(joined, 0, stringLength);
            }
            offset += stringLength;
            offset %= (int)this.Length;
            return result;
        }

        // 求某个区间的数据长度
        public int GetLength(int from, int to)
        {
            // When to equals from this returns 0, so equal positions are read as empty.
            int unRead = to < from ? ((int)Length - from + to) : to - from;
            return unRead;
        }
    }
}
