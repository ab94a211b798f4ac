/*
 * Adds one flag, MachineLoadWithFixedAsset, to the FixedAsset data-load options.
 */
namespace Lorrania.BusinessObjects.LoadOptions {
    public class FixedAssetDataLoadOptions : BaseDataLoadOptions<FixedAsset> {
        public bool MachineLoadWithFixedAsset { get; set; }
    }
}
