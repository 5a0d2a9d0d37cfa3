/*
 * Wraps one PCPos device object: InitializeLan or InitializeSerial configures its connection, and
 * the controller then calls DoPay to run a synchronous payment on it. As an
 * ITransactionDoneHandler, it appends callback results and messages to a string list.
 */
using System;
using System.Collections.Generic;
using PosInterface;

namespace Pos_Device_Service
{
    public class Pos : ITransactionDoneHandler
    {

        public PCPos pcPos = new PCPos();

        public List<string> results;
        public void OnTransactionDone(TransactionResult result)
        {
            results.Add(result.ToString());
        }

        public void OnFinish(string message)
        {
            results.Add(message);
        }

        public PaymentResult DoPay(string Amount, string Invoice)
        {
            return pcPos.DoSyncPayment(Amount, "", Invoice, DateTime.Now);
        }

        public bool InitializeLan(string IP, string Port)
        {
            try
            {
                // Convert.ToInt32 throws on a non-numeric port, such as "abc", and that exception
                // reaches the controller's catch.
                pcPos.InitLAN(IP, Convert.ToInt32(Port));
                return true;
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, so this method either returns true
                // or throws.
                throw;
            }
        }

        public bool InitializeSerial(string SerialPortName, int BoundRate)
        {
            try
            {
                pcPos.InitSerial(SerialPortName, BoundRate);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
