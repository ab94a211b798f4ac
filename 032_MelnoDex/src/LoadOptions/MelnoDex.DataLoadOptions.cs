/*
 * Two option classes, each deriving from the generic base for its own entity type and adding
 * boolean auto-properties that stay false until a caller sets them.
 */
namespace MelnoDex.LoadOptions
{
    public class ProductGroupProductDLO : BaseDataLoadOptions<ProductGroupProduct>
    {
        /// <summary>
        /// Each property name joins the entity name and one member name with an underscore.
        /// </summary>
        public bool ProductGroupProduct_Product { get; set; }
        public bool ProductGroupProduct_ProductGroup { get; set; }
    }

    public class LorraniaFileDLO :BaseDataLoadOptions<LorraniaFile>
    {
        public bool LorraniaFile_LorraniaFolder { get; set; }
        public bool LorraniaFile_CurrentVersion { get; set; }
        public bool LorraniaFile_Party { get; set; }
        public bool LorraniaFile_CreatedUser { get; set; }
        public bool LorraniaFile_CheckedOutBy { get; set; }
        public bool LorraniaFile_LorraniaWorkflow { get; set; }
    }
}
