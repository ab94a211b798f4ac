/*
 * Machine usage reading type codes: Normal "001", Sensor "002".
 */
using System;

namespace Lorrania.BusinessObjects.Code
{
    public class MachineUsageReadingTypeCode
    {
        public const String Normal = "001";
        public const String Sensor = "002";
    }
}
