namespace MelnoDex.LoadOptions
{
    public class AddressDLO : BaseDataLoadOptions<Address>
    {
        /// <summary>
        /// Load state province with its address
        /// </summary>
        private bool _Address_StateProvince { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [load state province].
        /// </summary>
        /// <value><c>true</c> if [load state province]; otherwise, <c>false</c>.</value>
        public bool Address_StateProvince
        {
            get { return _Address_StateProvince; }
            set { _Address_StateProvince = value; }
        }
    }
}
