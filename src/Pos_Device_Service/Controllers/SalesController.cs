/*
 * Accepts a POST with a Transaction, sets up a LAN or serial link to the payment terminal through
 * the controller's Pos wrapper, runs a synchronous payment and returns the result as JSON. Any
 * exception during setup or payment is returned as JSON with ErrorCode -1 and the exception
 * message, not as an HTTP error.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using PosInterface;

namespace Pos_Device_Service.Controllers
{
    public class SalesController : ApiController
    {
        public Pos _Pos = new Pos();
        

        [HttpPost]
        [AllowAnonymous]
        public System.Web.Http.Results.JsonResult<TransactionResult> Post(Transaction tr)
        {
            // If ConnectionType is neither "lan" nor "serial" (case-insensitive), this empty
            // PaymentResult is returned unchanged.
            TransactionResult Result = new PaymentResult();
            try
            {
                // A null ConnectionType throws here and ends up in the catch below.
                if (tr.ConnectionType.ToLower().Equals("lan"))
                {
                    if (_Pos.InitializeLan(tr.DeviceIP, tr.DevicePort))
                    {
                        Result = _Pos.DoPay(tr.Amount, tr.Invoice);
                    }
                }
                else if (tr.ConnectionType.ToLower().Equals("serial"))
                {
                    if (_Pos.InitializeSerial(tr.SerialPortName, tr.BoundRate))
                    {
                        Result = _Pos.DoPay(tr.Amount, tr.Invoice);
                    }
                }


                return Json(Result);
            }
            catch (Exception exception)
            {
                Result.ErrorCode = -1;
                Result.ErrorMsg = exception.Message;
                return Json(Result);
            }

        }
    }
}
