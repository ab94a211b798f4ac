/*
 * Wraps either a business Document or a LorraniaFile as one row type so both kinds can go into the
 * same list. Each Convert overload copies the fields the source has and sets exactly one of
 * IsDocument and IsLorraniaFile. The ToList overloads convert a whole source list and append the
 * results to a list the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Lorrania.Client.Documents
{
    public class PickDocument
    {
        public BusinessObjects.DocumentType DocumentType { get; set; }
        
        public BusinessObjects.Item Item { get; set; }

        public string LotNumber { get; set; }

        public string FileLocation { get; set; }

        public string Comments { get; set; }

        public string Revision { get; set; }

        public bool? Active { get; set; }

        public bool? PrintWithWorkOrder { get; set; }
        
        public bool? PrintWithPackingSlip { get; set; }
        
        public bool? SecureDocument { get; set; }

        public string ApprovedBy { get; set; }
        
        public DateTime? ApprovalDate { get; set; }

        public DateTime? CreateDate { get; set; }

        //normal file or LORRANIA file?
        //if isLorraniaFile  is true then the LorraniaFile is used. 
        //If false, the Document is used.
        public bool IsLorraniaFile { get; set; }

        /// <summary>
        /// Set only by the Document overload of Convert; rows built from a LorraniaFile keep false
        /// here.
        /// </summary>
        public bool IsDocument { get; set; }

        /// <summary>
        /// Only the one matching the flag raised by Convert is set; the other stays null.
        /// </summary>
        public MelnoDex.LorraniaFile LorraniaFile { get; set; }
        public BusinessObjects.Document Document { get; set; }

        public static PickDocument Convert(BusinessObjects.Document document)
        {
            PickDocument returnDocument = new PickDocument();            
            returnDocument.Document = document;
            returnDocument.IsDocument = true;
            returnDocument.DocumentType = document.DocumentType;
            returnDocument.Item = document.Item;
            returnDocument.LotNumber = document.LotNumber;
            returnDocument.FileLocation = document.URL;
            returnDocument.Comments = document.Comments;
            returnDocument.Revision = document.Revision;
            // Unset flags on the document become false, so rows built from a Document never hold
            // null in these four flags.
            returnDocument.Active = document.Active.HasValue ? document.Active.Value : false;
            returnDocument.PrintWithPackingSlip = document.PrintWithPackingSlip.HasValue ? document.PrintWithPackingSlip.Value : false;
            returnDocument.PrintWithWorkOrder = document.PrintWithWorkOrder.HasValue ? document.PrintWithWorkOrder.Value : false;
            returnDocument.SecureDocument = document.SecureDocument.HasValue ? document.SecureDocument.Value : false;
            // ApprovedBy holds the approver's full name and stays null when the document has no
            // approver.
            if (document.ApprovedBy != null)
            {
                returnDocument.ApprovedBy = document.ApprovedBy.FullName;
            }
            returnDocument.ApprovalDate = document.ApprovalDate;
            returnDocument.CreateDate = document.CreateDate;
            return returnDocument;
        }

        public static PickDocument Convert(MelnoDex.LorraniaFile lorraniaFile)
        {
            PickDocument returnDocument = new PickDocument();
            returnDocument.LorraniaFile = lorraniaFile;
            returnDocument.IsLorraniaFile = true;

            // FileLocation is the fixed "LORRANIA Dashboard: " label plus the file name rather
            // than a path.
            returnDocument.FileLocation = "LORRANIA Dashboard: " + lorraniaFile.Name;
            returnDocument.Comments = lorraniaFile.Comment;

            // Revision is filled only when both the version and its number are present; otherwise
            // it stays null.
            if (lorraniaFile.LorraniaVersion != null)
            {
                if (lorraniaFile.LorraniaVersion.VersionNumber != null)
                {
                    returnDocument.Revision = lorraniaFile.LorraniaVersion.VersionNumber.ToString();
                }
            }

            // The four flags are null for file rows, which tells them apart from document rows
            // where they are always true or false. Item, DocumentType, LotNumber and the approval
            // fields are left unset.
            returnDocument.Active = null;
            returnDocument.PrintWithWorkOrder = null;
            returnDocument.PrintWithPackingSlip = null;
            returnDocument.SecureDocument = null;
            returnDocument.CreateDate = lorraniaFile.CreatedTime;
            return returnDocument;
        }

        public static void ToList(List<PickDocument> pickDocumentList, List<BusinessObjects.Document> documentList)
        {
            // A null source list adds nothing; existing entries in pickDocumentList are kept and
            // new ones appended in source order.
            if (documentList != null)
            {
                foreach (BusinessObjects.Document doc in documentList)
                {
                    pickDocumentList.Add(PickDocument.Convert(doc));
                }
            }
        }

        public static void ToList(List<PickDocument> pickDocumentList, List<MelnoDex.LorraniaFile> lorraniaFileList)
        {
            // Same appending rule as the Document overload: a null list adds nothing.
            if (lorraniaFileList != null)
            {
                foreach (MelnoDex.LorraniaFile f in lorraniaFileList)
                {
                    pickDocumentList.Add(PickDocument.Convert(f));
                }
            }
        }

    }
}
