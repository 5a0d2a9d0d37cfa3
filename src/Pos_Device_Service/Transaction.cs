/*
 * Holds the JSON payment request body. ConnectionType decides whether the IP and port fields or
 * the serial fields are used.
 */
using System;

namespace Pos_Device_Service
{
    public class Transaction
    {
        public string DeviceIP { get; set; }
        /// <summary>
        /// Kept as text and parsed to an int in Pos.InitializeLan.
        /// </summary>
        public string DevicePort { get; set; }
        public string Amount { get; set; }
        public string Invoice { get; set; }
        public string ConnectionType { get; set; }
        public string SerialPortName { get; set; }
        public Int32 BoundRate { get; set; }
    }
}
