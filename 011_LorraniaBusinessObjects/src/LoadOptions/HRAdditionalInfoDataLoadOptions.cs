namespace Lorrania.BusinessObjects.LoadOptions
{
	#region Using Directives

	using System.Data.Linq;

	#endregion
	/// <summary>
	/// Provides a load options class for the data entity that is mapped to table 'dbo.HRAdditionalInfo'.
	/// </summary>
	public class HRAdditionalInfoDataLoadOptions : BaseDataLoadOptions<HRAdditionalInfo>
	{
		/// <summary>
		/// Gets or sets a value indicating whether HRAdditionalInfo_HRAdditionalInfoType is included to be loaded.
		/// </summary>
		public bool HRAdditionalInfo_HRAdditionalInfoType { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether HRAdditionalInfo_User is included to be loaded.
		/// </summary>
		public bool HRAdditionalInfo_User { get; set; }
	}
}
