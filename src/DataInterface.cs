/*
 * Wraps one serial port and a 256-byte ring buffer. Received bytes are appended to the FIFO by the
 * DataReceived handler, or under Mono by Data_to_read, and callers read them back in one piece. An
 * exchange calls Discard_data, Write_data, Wait_timeout and Read_data in that order. Wait_timeout
 * polls the FIFO while pumping the message loop, so the 100 ms form timer can tick and end the
 * wait after about half a second.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace RF_Setting
{
    class DataInterface
    {
        SerialPort serial_handler = new SerialPort();
        /// <summary>
        /// A Windows Forms timer raises Tick through the UI message loop, so timer_counter only
        /// advances while Wait_timeout calls Application.DoEvents.
        /// </summary>
        Timer timer = new Timer();
        ushort timer_counter = 0;
        /// <summary>
        /// GetSize of a 256-slot ring is at most 255, which is why Data_to_read's byte cast holds.
        /// </summary>
        FIFO RX_fifo = new FIFO(256);

        public DataInterface()
        {
            serial_handler.DataReceived += new SerialDataReceivedEventHandler(serial_handler_DataReceived);
            serial_handler.BaudRate = 9600;
            serial_handler.PortName = "COM1";
            timer.Interval = 100;
            timer.Tick += new System.EventHandler(this.timer_Tick);
        }

        void timer_Tick(object sender, System.EventArgs e)
        {
            timer_counter++;
        }
        public bool Open(string PortName)
        {
            // An empty name falls back to COM1, e.g. when no ports were listed in the form.
            if (PortName == "")
                PortName = "COM1";
            serial_handler.PortName = PortName;
            try
            {
                serial_handler.Open();
            }
            catch (System.Exception err)
            {
                // A failed open is only shown in a message box; the return value is then IsOpen,
                // normally false.
                MessageBox.Show(err.Message);
            }
            return serial_handler.IsOpen;
        }

        public void Close()
        {
            if (serial_handler.IsOpen)
                serial_handler.Close();
        }

        public bool IsOpen()
        {
            return serial_handler.IsOpen;
        }
        /// <summary>
        /// The length is a byte, so one call sends at most 255 bytes; Form1 splits longer blocks.
        /// </summary>
        public bool Write_data(byte[] data, byte length)
        {
            if (serial_handler.IsOpen == false)
            {
                return false;
            }
            serial_handler.Write(data, 0, length);
            return true;
        }

        // 0:其他长度
        // 1:长度少4个字节
        // 2:长度一致
        // 3:长度少3个字节
        // 4:长度少5个字节
        public byte Read_data(ref byte[] data, byte length)
        {
            // Every buffered byte is copied into data whatever the code, so data must hold up to
            // 255 bytes. Example: length 7 with 3 bytes buffered matches 7 - 4 and returns 1.
            ushort buf_length = RX_fifo.FIFO_GetSize();
            if (buf_length == length)
            {
                RX_fifo.FIFO_Read(ref data, buf_length);
                return 2;
            }
            // length - 4 is int arithmetic, so for length under 4 it is negative and cannot match.
            if (buf_length == length - 4)
            {
                RX_fifo.FIFO_Read(ref data, buf_length);
                return 1;
            }
            else if (buf_length == length - 3)
            {
                RX_fifo.FIFO_Read(ref data, buf_length);
                return 3;
            }

            if (buf_length == length - 5)
            {
                RX_fifo.FIFO_Read(ref data, buf_length);
                return 4;
            }

            RX_fifo.FIFO_Read(ref data, buf_length);

            return 0;
        }

        public byte Data_to_read()
        {
            // Mono never raises DataReceived, so there the bytes waiting in the port are taken
            // into the FIFO here; on Windows the event does it.
            if (Type.GetType("Mono.Runtime") != null && serial_handler.IsOpen && serial_handler.BytesToRead > 0)
                serial_handler_DataReceived(serial_handler, null);
            return (byte)RX_fifo.FIFO_GetSize();
        }

        public void Discard_data()
        {
            RX_fifo.FIFO_Discard_All();
        }

        public bool Wait_timeout(byte Bytes_to_read)
        {
            timer.Enabled = true; 
            // Five ticks of 100 ms end the loop, about 500 ms after the counter is reset here.
            timer_counter = 0;
            while (timer_counter < 5)
            {
                Application.DoEvents();
                if (Data_to_read() >= Bytes_to_read)
                {
                    timer.Enabled = false;
                    return true;
                }
            }

            // After the timeout a reply 4 or 5 bytes short also counts. With Bytes_to_read under 4
            // the right side is negative, so this is always true; Wait_timeout(1) returns true
            // either way.
            if (Data_to_read() >= Bytes_to_read -4)
            {
                return true;
            }

            if (Data_to_read() >= Bytes_to_read - 5)
            {
                return true;
            }

            timer.Enabled = false;
            return false;
        }

        private void serial_handler_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Takes exactly the bytes available at this moment, one ReadByte at a time, and
            // appends them to the FIFO.
            int Bytes = serial_handler.BytesToRead;
            byte[] buf = new byte[Bytes];

            for (int i = 0; i < Bytes; i++)
            {
                buf[i] = (byte)serial_handler.ReadByte();
            }

            RX_fifo.FIFO_Write(buf, (ushort)buf.Length);
        }


    }
}
