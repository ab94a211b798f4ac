/*
 * Wraps either a business Document or a dashboard LorraniaFile so that both can be shown as rows
 * of one list with the same read-only properties. Every getter checks Document first: if it is
 * set, the value comes from the document; otherwise it comes from the file, or from a fixed
 * default for fields a file does not supply. The static ToList overloads wrap each element of a
 * source list and append it to a list the caller owns. Calling the document overload and then the
 * file overload gives documents first, then files.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using MelnoDex;


namespace Lorrania.Kios.WorkOrders
{
    /// <summary>
    /// A row can be built from either source; Document takes priority whenever it is non-null, even
    /// if LorraniaFile is also set.
    /// </summary>
    public class PickDocument
    {

        /// <summary>
        /// When non-null, this decides the result of every derived getter below, and the
        /// LorraniaFile branch is not reached.
        /// </summary>
        public Document Document
        {
            get;
            set;
        }

        /// <summary>
        /// Read only when Document is null; the constructors set exactly one of the two sources.
        /// </summary>
        public LorraniaFile LorraniaFile
        {
            get;
            set;
        }

        /// <summary>
        /// Leaves both sources null; they are then filled through the public setters.
        /// </summary>
        public PickDocument()
        { }

        public PickDocument(Document document)
        {
            Document = document;
            
        }

        public PickDocument(LorraniaFile lorraniaFile)
        {
            LorraniaFile = lorraniaFile;
        }

        /// <summary>
        /// Appends to the existing contents without clearing them; a null source list adds nothing,
        /// but the target list must not be null.
        /// </summary>
        public static void ToList(List<PickDocument> list, List<Document> docs)
        {
            if (docs != null)
            {
                foreach (Document d in docs)
                {
                    list.Add(new PickDocument(d));
                }
            }
        }

        public static void ToList(List<PickDocument> list, List<LorraniaFile> files)
        {
            if (files != null)
            {
                foreach (LorraniaFile f in files)
                {
                    list.Add(new PickDocument(f));
                }
            }
        }

        /// <summary>
        /// Files have no document type, so they get a localized label from the GUI text resources
        /// instead.
        /// </summary>
        public string DocumentType
        {
            get
            {
                if (Document != null)
                {
                    return Document.DocumentType.Description;
                }
                else
                {
                    return LorraniaGUILanguage.GetGUIText("PickDocument", "LorraniaDashboardFileDescription");
                }
            }
        }

        /// <summary>
        /// Document rows give their URL; file rows give the file's relative path.
        /// </summary>
        public string FileLocation
        {
            get
            {
                if (Document != null)
                {
                    return Document.URL;
                }
                else
                {
                    return LorraniaFile.RelativePath;
                }
            }
        }

        public string Comments
        {
            get
            {
                if (Document != null)
                {
                    return Document.Comments;
                }
                else
                {
                    return LorraniaFile.Comments;
                }
            }
        }

        public string Revision
        {
            get
            {
                if (Document != null)
                {
                    return Document.Revision;
                }
                else
                {
                    return LorraniaFile.Version;
                }
            }
        }

        /// <summary>
        /// File rows are always reported as active, so an "active only" view cannot hide them by
        /// this flag.
        /// </summary>
        public bool Active
        {
            get
            {
                if (Document != null)
                {
                    return Document.Active;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// File rows return false here and in PrintWithPackingSlip, so they never count as
        /// printable with other paperwork.
        /// </summary>
        public bool PrintWithWorkOrder
        {
            get
            {
                if (Document != null)
                {
                    return Document.PrintWithWorkOrder;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool PrintWithPackingSlip
        {
            get
            {
                if (Document != null)
                {
                    return Document.PrintWithPackingSlip;
                }
                else
                {
                    return false;
                }
            }
            
        }

       
        public string ApprovedBy
        {
            get
            {
                if (Document != null)
                {
                    return Document.ApprovedBy;
                }
                else
                {
                    return LorraniaFile.ApprovedBy;
                }
            }
           
        }

        /// <summary>
        /// Formatted with ToShortDateString, which follows the current culture's short date
        /// pattern; the same date can therefore read differently on machines with different
        /// regional settings.
        /// </summary>
        public string ApprovedDate
        {
            get
            {
                if (Document != null)
                {
                    return Document.ApprovalDate.ToShortDateString();
                }
                else
                {
                    return LorraniaFile.ApprovalDate.ToShortDateString();
                }
            }
           
        }

        /// <summary>
        /// For a document, the audit transaction time is used as the creation date; for a file, its
        /// CreationDate is used.
        /// </summary>
        public string CreateDate
        {
            get
            {
                if (Document != null)
                {
                    return Document.AuditData.TransactionDateTime.ToShortDateString();
                }
                else
                {
                    return LorraniaFile.CreationDate.ToShortDateString();
                }
            }
        }

        /// <summary>
        /// Empty both for files and for documents that have no supplier lot.
        /// </summary>
        public string LotNumber
        {
            get
            {
                if (Document != null)
                {
                    if (Document.SupplierLot != null)
                    {
                        return Document.SupplierLot.LotNumber;
                    }
                    else
                    {
                        return string.Empty;
                    }
                    
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// A document without an Item gives an empty string; the file branch reads the file's Item
        /// directly.
        /// </summary>
        public string PartNumber
        {
            get
            {
                if (Document != null)
                {
                    if (Document.Item != null)
                    {
                        return Document.Item.PartNumber;
                    }
                    else
                    {
                        return string.Empty;
                    }

                }
                else
                {
                    return LorraniaFile.Item.PartNumber;
                }
            }
        }

        /// <summary>
        /// This check and IsDocument test their own source independently, so both can be true if
        /// both sources were assigned through the setters.
        /// </summary>
        public bool IsLorraniaFile
        {
            get
            {
                if (LorraniaFile == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public bool IsDocument
        {
            get
            {
                if (Document == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

      
    }
}
