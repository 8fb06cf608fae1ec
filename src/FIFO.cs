/*
 * A fixed-size byte ring buffer. FIFO_Write stores at next_in and FIFO_Read takes from next_out,
 * and both indexes wrap to 0 at FIFOBufMax. Equal indexes mean empty, so a buffer of n slots
 * reports at most n-1 bytes.
 */
namespace RF_Setting
{
    internal class FIFO
    {
        public ushort next_in;
        public ushort next_out;
        byte[] FIFOBuf;
        ushort FIFOBufMax;

        // 构造一个FIFO
        public FIFO(ushort bufmax)
        {
            this.next_in = 0;
            this.next_out = 0;
            FIFOBufMax = bufmax;
            FIFOBuf = new byte[bufmax];
        }
        public ushort FIFO_GetSize()
        {
            // Wrapped case: with 256 slots, next_in 10 and next_out 250 give 10 + 256 - 250 = 16.
            if (next_in >= next_out)
                return (ushort)(next_in - next_out);
            else
                return (ushort)(next_in + FIFOBufMax - next_out);
        }


        /// <summary>
        /// Returns how many bytes were copied and stops early when the buffer runs empty; outbuf
        /// needs len slots.
        /// </summary>
        public ushort FIFO_Read(ref byte[] outbuf, ushort len)
        {
            ushort i = 0;
            for (i = 0; i < len; i++)
            {
                if (next_out != next_in)
                {
                    outbuf[i] = FIFOBuf[next_out++];
                    if (next_out >= FIFOBufMax)
                        next_out = 0;
                }
                else
                {
                    break;
                }
            }
            return i;
        }

        public void FIFO_Write(byte[] inbuf, ushort len)
        {
            ushort i = 0;
            for (i = 0; i < len; i++)
            {
                FIFOBuf[next_in++] = inbuf[i];
                if (next_in >= FIFOBufMax)
                    next_in = 0;
            }

        }
        public void FIFO_Discard_All()
        {
            // Drops unread bytes by moving next_in back to next_out; the array is not cleared.
            next_in = next_out;
        }
    }//FIFO
}
