/*
 * Declares empty exception types under one shared base, so callers can catch them all together.
 */
using System;

namespace TelnoZo.Controlers.Base
{
    public class RxException	:	System.Exception		{    }
    public class Exception_DeviceNotRespond : RxException { }
    public class Exception_FeatureIsNotManned : RxException { }
}
