namespace MelnoDex
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="LorraniaDocsLatest")]
	public class LorraniaDocsDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="GetDate", IsComposable=true)]
		public System.DateTime GetServerDate()
		{
            try
            {
                IExecuteResult result = ((IExecuteResult)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())))));
                return ((System.DateTime)(result.ReturnValue));
            }
            catch (Exception)
            {
                throw;
            }
			
		}

        #region Connection and mappingsources

        public LorraniaDocsDataContext()
            : base(MelnoDex.Configuration.ConnectionConfig.GetDBConnectionString(),
                    mappingSource)
        {                    
        }
        
        public LorraniaDocsDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public LorraniaDocsDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public LorraniaDocsDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public LorraniaDocsDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		#endregion

		public System.Data.Linq.Table<Address> Addresses
		{
			get
			{
				return this.GetTable<Address>();
			}
		}
		
		public System.Data.Linq.Table<WorkflowTask> WorkflowTasks
		{
			get
			{
				return this.GetTable<WorkflowTask>();
			}
		}
		
		public System.Data.Linq.Table<AddressLink> AddressLinks
		{
			get
			{
				return this.GetTable<AddressLink>();
			}
		}
		
		public System.Data.Linq.Table<AddressType> AddressTypes
		{
			get
			{
				return this.GetTable<AddressType>();
			}
		}
		
		public System.Data.Linq.Table<Bookmark> Bookmarks
		{
			get
			{
				return this.GetTable<Bookmark>();
			}
		}
		
		public System.Data.Linq.Table<Calendar> Calendars
		{
			get
			{
				return this.GetTable<Calendar>();
			}
		}
		
		public System.Data.Linq.Table<CalendarEvent> CalendarEvents
		{
			get
			{
				return this.GetTable<CalendarEvent>();
			}
		}
		
		public System.Data.Linq.Table<CalendarEventUser> CalendarEventUsers
		{
			get
			{
				return this.GetTable<CalendarEventUser>();
			}
		}
		
		public System.Data.Linq.Table<CalendarUser> CalendarUsers
		{
			get
			{
				return this.GetTable<CalendarUser>();
			}
		}
		
		public System.Data.Linq.Table<Contact> Contacts
		{
			get
			{
				return this.GetTable<Contact>();
			}
		}
		
		public System.Data.Linq.Table<ContactLorraniaFile> ContactDorteTia
		{
			get
			{
				return this.GetTable<ContactLorraniaFile>();
			}
		}
		
		public System.Data.Linq.Table<CountryRegion> CountryRegions
		{
			get
			{
				return this.GetTable<CountryRegion>();
			}
		}
		
		public System.Data.Linq.Table<Email> Emails
		{
			get
			{
				return this.GetTable<Email>();
			}
		}
		
		public System.Data.Linq.Table<EmailAttachment> EmailAttachments
		{
			get
			{
				return this.GetTable<EmailAttachment>();
			}
		}
		
		public System.Data.Linq.Table<EmailAttachmentData> EmailAttachmentDatas
		{
			get
			{
				return this.GetTable<EmailAttachmentData>();
			}
		}
		
		public System.Data.Linq.Table<FileAttribute> FileAttributes
		{
			get
			{
				return this.GetTable<FileAttribute>();
			}
		}
		
		public System.Data.Linq.Table<FileAttributeSelection> FileAttributeSelections
		{
			get
			{
				return this.GetTable<FileAttributeSelection>();
			}
		}
		
		public System.Data.Linq.Table<FileAttributeType> FileAttributeTypes
		{
			get
			{
				return this.GetTable<FileAttributeType>();
			}
		}
		
		public System.Data.Linq.Table<FileSecurity> FileSecurities
		{
			get
			{
				return this.GetTable<FileSecurity>();
			}
		}
		
		public System.Data.Linq.Table<FileType> FileTypes
		{
			get
			{
				return this.GetTable<FileType>();
			}
		}
		
		public System.Data.Linq.Table<FileTypeAttribute> FileTypeAttributes
		{
			get
			{
				return this.GetTable<FileTypeAttribute>();
			}
		}
		
		public System.Data.Linq.Table<FolderSecurity> FolderSecurities
		{
			get
			{
				return this.GetTable<FolderSecurity>();
			}
		}
		
		public System.Data.Linq.Table<Group> Groups
		{
			get
			{
				return this.GetTable<Group>();
			}
		}
		
		public System.Data.Linq.Table<InOutLog> InOutLogs
		{
			get
			{
				return this.GetTable<InOutLog>();
			}
		}
		
		public System.Data.Linq.Table<Journal> Journals
		{
			get
			{
				return this.GetTable<Journal>();
			}
		}
		
		public System.Data.Linq.Table<JournalContent> JournalContents
		{
			get
			{
				return this.GetTable<JournalContent>();
			}
		}
		
		public System.Data.Linq.Table<JournalNote> JournalNotes
		{
			get
			{
				return this.GetTable<JournalNote>();
			}
		}
		
		public System.Data.Linq.Table<JournalShare> JournalShares
		{
			get
			{
				return this.GetTable<JournalShare>();
			}
		}
		
		public System.Data.Linq.Table<LorraniaContent> LorraniaContents
		{
			get
			{
				return this.GetTable<LorraniaContent>();
			}
		}
		
		public System.Data.Linq.Table<LorraniaFile> DorteTia
		{
			get
			{
				return this.GetTable<LorraniaFile>();
			}
		}
		
		public System.Data.Linq.Table<LorraniaFileWorkflow> LorraniaFileWorkflows
		{
			get
			{
				return this.GetTable<LorraniaFileWorkflow>();
			}
		}
		
		public System.Data.Linq.Table<LorraniaFileWorkflowGroup> LorraniaFileWorkflowGroups
		{
			get
			{
				return this.GetTable<LorraniaFileWorkflowGroup>();
			}
		}
		
		public System.Data.Linq.Table<LorraniaFileWorkflowTask> LorraniaFileWorkflowTasks
		{
			get
			{
				return this.GetTable<LorraniaFileWorkflowTask>();
			}
		}
		
		public System.Data.Linq.Table<LorraniaFolder> LorraniaFolders
		{
			get
			{
				return this.GetTable<LorraniaFolder>();
			}
		}
		
		public System.Data.Linq.Table<LorraniaPicture> LorraniaPictures
		{
			get
			{
				return this.GetTable<LorraniaPicture>();
			}
		}
		
		public System.Data.Linq.Table<LorraniaProject> LorraniaProjects
		{
			get
			{
				return this.GetTable<LorraniaProject>();
			}
		}
		
		public System.Data.Linq.Table<ZalteVex> ZalteVexs
		{
			get
			{
				return this.GetTable<ZalteVex>();
			}
		}
		
		public System.Data.Linq.Table<ZalteVexStatus> ZalteVexStatus
		{
			get
			{
				return this.GetTable<ZalteVexStatus>();
			}
		}
		
		public System.Data.Linq.Table<LorraniaVersion> LorraniaVersions
		{
			get
			{
				return this.GetTable<LorraniaVersion>();
			}
		}
		
		public System.Data.Linq.Table<Note> Notes
		{
			get
			{
				return this.GetTable<Note>();
			}
		}
		
		public System.Data.Linq.Table<Organization> Organizations
		{
			get
			{
				return this.GetTable<Organization>();
			}
		}
		
		public System.Data.Linq.Table<Party> Parties
		{
			get
			{
				return this.GetTable<Party>();
			}
		}
		
		public System.Data.Linq.Table<PartyLorraniaFile> PartyDorteTia
		{
			get
			{
				return this.GetTable<PartyLorraniaFile>();
			}
		}
		
		public System.Data.Linq.Table<Product> Products
		{
			get
			{
				return this.GetTable<Product>();
			}
		}
		
		public System.Data.Linq.Table<ProductGroup> ProductGroups
		{
			get
			{
				return this.GetTable<ProductGroup>();
			}
		}
		
		public System.Data.Linq.Table<ProductGroupProduct> ProductGroupProducts
		{
			get
			{
				return this.GetTable<ProductGroupProduct>();
			}
		}
		
		public System.Data.Linq.Table<ProductVolumePrice> ProductVolumePrices
		{
			get
			{
				return this.GetTable<ProductVolumePrice>();
			}
		}
		
		public System.Data.Linq.Table<Quote> Quotes
		{
			get
			{
				return this.GetTable<Quote>();
			}
		}
		
		public System.Data.Linq.Table<QuoteFile> QuoteFiles
		{
			get
			{
				return this.GetTable<QuoteFile>();
			}
		}
		
		public System.Data.Linq.Table<QuoteProduct> QuoteProducts
		{
			get
			{
				return this.GetTable<QuoteProduct>();
			}
		}
		
		public System.Data.Linq.Table<RecentActivity> RecentActivities
		{
			get
			{
				return this.GetTable<RecentActivity>();
			}
		}
		
		public System.Data.Linq.Table<Report> Reports
		{
			get
			{
				return this.GetTable<Report>();
			}
		}
		
		public System.Data.Linq.Table<ReportDivision> ReportDivisions
		{
			get
			{
				return this.GetTable<ReportDivision>();
			}
		}
		
		public System.Data.Linq.Table<ReportGroup> ReportGroups
		{
			get
			{
				return this.GetTable<ReportGroup>();
			}
		}
		
		public System.Data.Linq.Table<ReportType> ReportTypes
		{
			get
			{
				return this.GetTable<ReportType>();
			}
		}
		
		public System.Data.Linq.Table<StateProvince> StateProvinces
		{
			get
			{
				return this.GetTable<StateProvince>();
			}
		}
		
		public System.Data.Linq.Table<Task> Tasks
		{
			get
			{
				return this.GetTable<Task>();
			}
		}
		
		public System.Data.Linq.Table<TaskLink> TaskLinks
		{
			get
			{
				return this.GetTable<TaskLink>();
			}
		}
		
		public System.Data.Linq.Table<TaskWorkflow> TaskWorkflows
		{
			get
			{
				return this.GetTable<TaskWorkflow>();
			}
		}
		
		public System.Data.Linq.Table<User> Users
		{
			get
			{
				return this.GetTable<User>();
			}
		}
		
		public System.Data.Linq.Table<UserGroup> UserGroups
		{
			get
			{
				return this.GetTable<UserGroup>();
			}
		}
		
		public System.Data.Linq.Table<UserOption> UserOptions
		{
			get
			{
				return this.GetTable<UserOption>();
			}
		}
		
		public System.Data.Linq.Table<UserPermission> UserPermissions
		{
			get
			{
				return this.GetTable<UserPermission>();
			}
		}
		
		public System.Data.Linq.Table<WatchFile> WatchFiles
		{
			get
			{
				return this.GetTable<WatchFile>();
			}
		}
		
		public System.Data.Linq.Table<Workflow> Workflows
		{
			get
			{
				return this.GetTable<Workflow>();
			}
		}
		
		public System.Data.Linq.Table<WorkflowAction> WorkflowActions
		{
			get
			{
				return this.GetTable<WorkflowAction>();
			}
		}
		
		public System.Data.Linq.Table<WorkflowGroup> WorkflowGroups
		{
			get
			{
				return this.GetTable<WorkflowGroup>();
			}
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_NewMapLorraniaFile")]
		public int sp_NewMapLorraniaFile([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(100)")] string fileName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> createdByID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> fileSize, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> folderID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), fileName, createdByID, fileSize, folderID);
			return ((int)(result.ReturnValue));
		}
	}
}
