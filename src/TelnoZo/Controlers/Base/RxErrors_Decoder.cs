using System;

namespace TelnoZo.Controlers.Base
{
    /// <summary>
    /// decodes results of device operations
    /// </summary>
    public class RxErrors_Decoder
    {
        /// <summary>
        /// success is the only code 0, every failure is negative
        /// </summary>
        public static bool IsSuccess(RxErrors eError)
        {
            return eError == RxErrors.no_errors;
        }
    }
}
