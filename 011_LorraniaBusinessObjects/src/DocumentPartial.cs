/*
 * Gives Document the base-class Id, backed by DocumentPK, an ApprovedBy alias for the User
 * association, and the employee key EmployeeFK with its User1 (Employee) association.
 */
namespace Lorrania.BusinessObjects
{
    public partial class Document
    {
        #region BusinessEntityBase Partial Class

        public override int Id
        {
            get
            {
                return this.DocumentPK;
            }
            set
            {
                this.DocumentPK = value;
            }
        }
        #endregion

        /// <summary>
        /// Convenience table to get the person that approved this document.
        /// </summary>
        public User ApprovedBy
        {
            get
            {
                return this.User;
            }
            set
            {
                // Goes through the User setter, which resets ApprovedByFK and moves this document
                // between the old and new users' Documents collections.
                this.User = value;
            }
        }

        private System.Nullable<int> _EmployeeFK;
        private System.Data.Linq.EntityRef<User> _User1;

        /// <summary>
        /// The employee a document is filed under (DocumentDao finds an employee's documents by
        /// it); kept in step with User1 like ApprovedByFK with User.
        /// </summary>
        [System.Data.Linq.Mapping.Column(Storage = "_EmployeeFK", DbType = "Int", UpdateCheck = System.Data.Linq.Mapping.UpdateCheck.Never)]
        public System.Nullable<int> EmployeeFK
        {
            get { return this._EmployeeFK; }
            set
            {
                if (this._EmployeeFK != value)
                {
                    if (this._User1.HasLoadedOrAssignedValue)
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    this.SendPropertyChanging();
                    this._EmployeeFK = value;
                    this.SendPropertyChanged("EmployeeFK");
                }
            }
        }

        [System.Data.Linq.Mapping.Association(Name = "User_Document1", Storage = "_User1", ThisKey = "EmployeeFK", OtherKey = "UserPK", IsForeignKey = true)]
        public User User1
        {
            get { return this._User1.Entity; }
            set
            {
                if (this._User1.Entity != value || this._User1.HasLoadedOrAssignedValue == false)
                {
                    this.SendPropertyChanging();
                    this._User1.Entity = value;
                    this._EmployeeFK = value != null ? value.UserPK : default(System.Nullable<int>);
                    this.SendPropertyChanged("User1");
                }
            }
        }

        public User Employee
        {
            get { return this.User1; }
            set { this.User1 = value; }
        }
    }
}
