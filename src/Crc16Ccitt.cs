/*
 * Computes a table-driven CRC-16 with the polynomial in poly, processing each byte
 * most-significant bit first. The constructor builds the 256-entry table once, and ComputeChecksum
 * then folds the bytes through it, starting from the chosen initial value.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// CRC16-CCITT 校验算法
    /// </summary>

    class Crc16Ccitt
    {
        const ushort poly = 4129;//多项式x^16+x^12+x^5+1
        ushort[] table = new ushort[256];//预置表

        //初始值
        ushort initialValue = 0;

        //构造函数
        public Crc16Ccitt(InitialCrcValue initialValue)
        {
            this.initialValue = (ushort) initialValue;
            ushort temp, a;
            for (int i = 0; i < table.Length; ++i)
            {
                temp = 0;
                a = (ushort)(i << 8);
                for (int j = 0; j < 8; ++j)
                {
                    // The polynomial is applied only when the top bits of the running remainder
                    // and the shifted data byte differ.
                    if (((temp ^ a) & 0x8000) != 0)
                    {
                        temp = (ushort)((temp << 1) ^ poly);
                    }
                    else
                    {
                        temp <<= 1;
                    }
                    a <<= 1;
                }
                table[i] = temp;
            }
        }

        //计算crc16
        public ushort ComputeChecksum(byte[] bytes, int length)
        {
            ushort crc = initialValue;
            for (int i = 0; i < length; ++i)
            {
                // The table is indexed by the high CRC byte XOR the next input byte. A length of 0
                // returns initialValue unchanged.
                crc = (ushort)((crc << 8) ^ table[((crc >> 8) ^ (0xff & bytes[i]))]);
            }
            return crc;
        }

        //以byte数组返回crc16值
        public byte[] ComputeChecksumBytes(byte[] bytes, int length)
        {
            ushort crc = ComputeChecksum(bytes, length);
            // BitConverter follows the machine's byte order, so on little-endian hardware the low
            // CRC byte comes first.
            return BitConverter.GetBytes(crc);
        }
    }
}
