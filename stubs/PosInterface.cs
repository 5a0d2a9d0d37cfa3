// Stand-in for the card terminal's PC-POS SDK: answers as an attached terminal would.
using System;
using System.Net;

namespace PosInterface
{
    public class TransactionResult
    {
        public int ErrorCode { get; set; }
        public string ErrorMsg { get; set; }
    }

    public class PaymentResult : TransactionResult
    {
    }

    public interface ITransactionDoneHandler
    {
        void OnTransactionDone(TransactionResult result);
        void OnFinish(string message);
    }

    public class PCPos
    {
        private string link;

        public void InitLAN(string ip, int port)
        {
            link = IPAddress.Parse(ip) + ":" + port;
        }

        public void InitSerial(string portName, int baudRate)
        {
            link = portName + " at " + baudRate;
        }

        public PaymentResult DoSyncPayment(string amount, string payerId, string invoice, DateTime requestTime)
        {
            long value;
            if (!long.TryParse(amount, out value) || value <= 0)
            {
                return new PaymentResult { ErrorCode = 1, ErrorMsg = "Invalid amount " + amount };
            }
            return new PaymentResult { ErrorCode = 0, ErrorMsg = string.Format("Paid {0} for invoice {1} on {2}", amount, invoice, link) };
        }
    }
}
