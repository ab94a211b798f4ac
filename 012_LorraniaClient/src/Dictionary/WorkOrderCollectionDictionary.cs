/*
 * Holds two lazily built static maps that turn a clock-in error into localized text, one for
 * general messages and one for barcode messages. Both use the same three error keys and the same
 * resource section, and differ only in the resource key suffix, "ErrorMessage" versus
 * "BarcodeErrorMsg". Each map is created on its first read and the same instance is returned
 * afterwards.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Resources;

namespace Lorrania.Client.Dictionary
{
    public class WorkOrderCollectionDictionary
    {
        private static Dictionary<WOCClockInError, string> _wOCClockInErrorMessage = null;
        /// <summary>
        /// General messages, keyed by the three errors added below. Looking up any other
        /// WOCClockInError value through the indexer throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<WOCClockInError, string> WOCClockInErrorMessageList
        {
            get
            {

                if (_wOCClockInErrorMessage == null)
                {
                    _wOCClockInErrorMessage = new Dictionary<WOCClockInError, string>();
                    _wOCClockInErrorMessage.Add(WOCClockInError.UserNotActive, LorraniaGUILanguage.GetGUIText("WorkOrderCollectionDictionary", "UserNotActiveErrorMessage"));
                    _wOCClockInErrorMessage.Add(WOCClockInError.UserNotAllowedOnMultipleJobs, LorraniaGUILanguage.GetGUIText("WorkOrderCollectionDictionary", "UserNotAllowedOnMultipleJobsErrorMessage"));
                    _wOCClockInErrorMessage.Add(WOCClockInError.UserNotTimeClockedIn, LorraniaGUILanguage.GetGUIText("WorkOrderCollectionDictionary", "UserNotTimeClockedInErrorMessage"));
                }
                return _wOCClockInErrorMessage;

            }
        }


        private static Dictionary<WOCClockInError, string> _wOCClockInBarcodeErrorMessage = null;
        /// <summary>
        /// Barcode variant of the list above. An error value added to only one of the two maps is
        /// missing from the other, and an indexer lookup there throws.
        /// </summary>
        public static Dictionary<WOCClockInError, string> WOCClockInBarcodeErrorMessages
        {
            get
            {

                if (_wOCClockInBarcodeErrorMessage == null)
                {
                    _wOCClockInBarcodeErrorMessage = new Dictionary<WOCClockInError, string>();
                    _wOCClockInBarcodeErrorMessage.Add(WOCClockInError.UserNotActive, LorraniaGUILanguage.GetGUIText("WorkOrderCollectionDictionary", "UserNotActiveBarcodeErrorMsg"));
                    _wOCClockInBarcodeErrorMessage.Add(WOCClockInError.UserNotAllowedOnMultipleJobs, LorraniaGUILanguage.GetGUIText("WorkOrderCollectionDictionary", "UserNotAllowedOnMultipleJobsBarcodeErrorMsg"));
                    _wOCClockInBarcodeErrorMessage.Add(WOCClockInError.UserNotTimeClockedIn, LorraniaGUILanguage.GetGUIText("WorkOrderCollectionDictionary", "UserNotTimeClockedInBarcodeErrorMsg"));
                }
                return _wOCClockInBarcodeErrorMessage;

            }
        }


    }
}
