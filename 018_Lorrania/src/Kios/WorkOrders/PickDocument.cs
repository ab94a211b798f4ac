/*
 * Builds a flat, settable snapshot of a business Document or a dashboard LorraniaFile that a grid
 * can bind to by property path. Each Convert overload copies values once, at conversion time,
 * keeps a reference to its source and sets the matching Is flag. Later changes to the source are
 * not reflected in the copied fields. ToList converts each element of a source list and appends it
 * to the caller's list.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Lorrania.Kios.WorkOrders
{
    public class PickDocument
    {
        public Lorrania.BusinessObjects.DocumentType DocumentType { get; set; }
        public Lorrania.BusinessObjects.Item Item { get; set; }
        public string LotNumber { get; set; }
        public string FileLocation { get; set; }
        public string Comments { get; set; }
        public string Revision { get; set; }
        /// <summary>
        /// Nullable so that file rows can leave these three flags unset (null) instead of claiming
        /// true or false.
        /// </summary>
        public bool? Active { get; set; }
        public bool? PrintWithWorkOrder { get; set; }
        public bool? PrintWithPackingSlip { get; set; }
        public string ApprovedBy { get; set; }
        public DateTime? ApprovalDate { get; set; }
        public DateTime? CreateDate { get; set; }

        public bool IsLorraniaFile { get; set; }
        public bool IsDocument { get; set; }
        public MelnoDex.LorraniaFile LorraniaFile { get; set; }
        public Lorrania.BusinessObjects.Document Document { get; set; }

        /// <summary>
        /// The document must not be null, because its members are read without a check. Only
        /// IsDocument is set, so IsLorraniaFile stays false.
        /// </summary>
        public static PickDocument Convert(Lorrania.BusinessObjects.Document document)
        {
            PickDocument doc = new PickDocument();
            doc.Document = document;
            doc.IsDocument = true;
            doc.DocumentType = document.DocumentType;
            doc.Item = document.Item;
            doc.LotNumber = document.LotNumber;
            doc.FileLocation = document.URL;
            doc.Comments = document.Comments;
            doc.Revision = document.Revision;
            doc.Active = document.Active;
            doc.PrintWithWorkOrder = document.PrintWithWorkOrder;
            doc.PrintWithPackingSlip = document.PrintWithPackingSlip;
            // Keeps the approver's full name rather than the approver object; with no approver,
            // ApprovedBy stays null.
            if (document.ApprovedBy != null)
                doc.ApprovedBy = document.ApprovedBy.FullName;
            doc.ApprovalDate = document.ApprovalDate;
            doc.CreateDate = document.CreateDate;

            return doc;
        }

        /// <summary>
        /// Sets only IsLorraniaFile. DocumentType, Item, LotNumber, ApprovedBy and ApprovalDate are
        /// not set for files and stay null.
        /// </summary>
        public static PickDocument Convert(MelnoDex.LorraniaFile lorraniaFile)
        {
            PickDocument doc = new PickDocument();
            doc.LorraniaFile = lorraniaFile;
            doc.IsLorraniaFile = true;
            // The literal prefix marks the location as a dashboard entry, for example a file named
            // "Bracket" shows as "LORRANIA Dashboard: Bracket".
            doc.FileLocation = "LORRANIA Dashboard: " + lorraniaFile.Name;
            doc.Comments = lorraniaFile.Comment;
            // Revision is filled only when both the version object and its number exist; otherwise
            // it stays null.
            if (lorraniaFile.LorraniaVersion != null && lorraniaFile.LorraniaVersion.VersionNumber != null)
                doc.Revision = lorraniaFile.LorraniaVersion.VersionNumber.ToString();
            doc.Active = null;
            doc.PrintWithWorkOrder = null;
            doc.PrintWithPackingSlip = null;
            doc.CreateDate = lorraniaFile.CreatedTime;

            return doc;

        }

        /// <summary>
        /// Appends without clearing; a null source list adds nothing, and the order of the source
        /// list is kept.
        /// </summary>
        public static void ToList(List<PickDocument> pickDocumentList, List<Lorrania.BusinessObjects.Document> documentList)
        {
            if (documentList != null)
            {
                foreach (Lorrania.BusinessObjects.Document item in documentList)
                {
                    pickDocumentList.Add(PickDocument.Convert(item));
                }
            }
        }

        public static void ToList(List<PickDocument> pickDocumentList, List<MelnoDex.LorraniaFile> lorraniaFileList)
        {
            if (lorraniaFileList != null)
            {
                foreach (MelnoDex.LorraniaFile item in lorraniaFileList)
                {
                    pickDocumentList.Add(PickDocument.Convert(item));
                }
            }
        }
    }
}
