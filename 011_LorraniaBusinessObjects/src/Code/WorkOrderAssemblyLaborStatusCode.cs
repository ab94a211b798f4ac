/*
 * Labor status for a work order assembly, given both as string codes and as integer keys. Each key
 * equals its code read as a number, so "003" matches AtOutsideProcessingKey 3 and "004" matches
 * CompleteKey 4.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class WorkOrderAssemblyLaborStatusCode
    {
        public const string Current = "001";
        public const string NotStarted = "002";
        public const string AtOutsideProcessing = "003";
        public const string Complete = "004";
        //标签
        public const int CurrentKey = 1;

        public const int NotStartedKey = 2;        

        public const int AtOutsideProcessingKey = 3;        

        public const int CompleteKey = 4;
    }
}
