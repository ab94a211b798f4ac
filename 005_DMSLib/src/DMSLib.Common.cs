using System.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Security.Cryptography;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class DMSCoreClient : System.ServiceModel.DuplexClientBase<DMSLib.IDMSCore>, DMSLib.IDMSCore {
    
    public DMSCoreClient(System.ServiceModel.InstanceContext callbackInstance) : 
            base(callbackInstance) {
    }
    
    public DMSCoreClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
            base(callbackInstance, endpointConfigurationName) {
    }
    
    public DMSCoreClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
            base(callbackInstance, endpointConfigurationName, remoteAddress) {
    }
    
    public DMSCoreClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(callbackInstance, endpointConfigurationName, remoteAddress) {
    }
    
    public DMSCoreClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(callbackInstance, binding, remoteAddress) {
    }
    
    public int RawUpload(System.IO.Stream data) {
        return base.Channel.RawUpload(data);
    }
    
    public int ImportDocument(int idFolder, string name, int idProfile, int idState, short errorcode, int idRawData) {
        return base.Channel.ImportDocument(idFolder, name, idProfile, idState, errorcode, idRawData);
    }

    public void UpdateDocumentContent(int idDoc, int idRawData)
    {
        base.Channel.UpdateDocumentContent(idDoc, idRawData);
    }
    
    public void InsertThumbnail(int idDoc, short format, byte[] data) {
        base.Channel.InsertThumbnail(idDoc, format, data);
    }
    
    public System.IO.Stream Download(int idDocument, short nRevision) {
        return base.Channel.Download(idDocument, nRevision);
    }
    
    public byte[] GetThumbnail(out short format, int idDoc) {
        return base.Channel.GetThumbnail(out format, idDoc);
    }
    
    public DMSLib.QueryResponse Query(DMSLib.QueryRequest request) {
        return base.Channel.Query(request);
    }
    
    public object QueryOne(string text) {
        return base.Channel.QueryOne(text);
    }

    public System.Collections.Generic.List<object> QueryList(string text, int flag)
    {
        return base.Channel.QueryList(text, flag);
    }

    public int Exec(string text) {
        return base.Channel.Exec(text);
    }

    public int ExecInsert(string text)
    {
        return base.Channel.ExecInsert(text);
    }
    
    public int EventID(string text) {
        return base.Channel.EventID(text);
    }
    
    public void RegisterForEvent(int idEvent, string dataFilter) {
        base.Channel.RegisterForEvent(idEvent, dataFilter);
    }
    
    public void UnregisterForEvent(int idEvent, string dataFilter) {
        base.Channel.UnregisterForEvent(idEvent, dataFilter);
    }
    
    public void FireEvent(int idEvent, string data) {
        base.Channel.FireEvent(idEvent, data);
    }
    
    public short SetCurrentUser(string username, string password) {
        return base.Channel.SetCurrentUser(username, password);
    }

    public string SetClientName(string name)
    {
        return base.Channel.SetClientName(name);
    }

    public int GetDMSCoreVersion() {
        return base.Channel.GetDMSCoreVersion();
    }
    
    public int GetCurrentTime() {
        return base.Channel.GetCurrentTime();
    }
    
    public void SetDateTimeCorrection(int ticks) {
        base.Channel.SetDateTimeCorrection(ticks);
    }

    public byte[] ReadBlob(int idDoc, string strBlob, int offset, int count)
    {
        return base.Channel.ReadBlob(idDoc, strBlob, offset, count);
    }

    public void WriteBlob(int idDoc, string strBlob, int idRaw)
    {
        base.Channel.WriteBlob(idDoc, strBlob, idRaw);
    }

    public int GetBlobSize(int idDoc, string strBlob)
    {
        return base.Channel.GetBlobSize(idDoc, strBlob);
    }
}


namespace DMSLib
{
	internal struct EventKey
	{
		public int    midEvent;
		public string mFilter;

		private int mHashcode;

		public EventKey(int idEvent, string filter)
		{
			this.midEvent  = idEvent;
			this.mFilter   = filter;
			this.mHashcode = (idEvent.ToString() + ":" + filter).GetHashCode();
		}

		public override int GetHashCode()
		{
			return mHashcode;
		}
	}

	public class DMSFileFilterData
	{
		public String Filename;
		public short  ProfileID;
		public int    StateID;
		public short  ErrorCode = 0;

		public ThumbnailFormat TNFormat;
		public Byte[]          Thumbnail;

		public Dictionary<string, object> Props = new Dictionary<string, object>();

		public Dictionary<string, object> MoreProps = null;

		public List<short> MiscQKinds = new List<short>();
	}

}
namespace DMSLib {
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
	public class TransitionPredicateAttribute : Attribute
	{
		public string TransitionName
		{
			get { return mTransitionName; }
			set { mTransitionName = value; }
		}
		string mTransitionName;

		public TransitionPredicateAttribute() {}
		public TransitionPredicateAttribute(string name) { TransitionName = name; }
	}


	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
	public class TransitionHandlerAttribute : Attribute
	{
		public string TransitionName
		{
			get { return mTransitionName; }
			set { mTransitionName = value; }
		}
		string mTransitionName;

		public TransitionHandlerAttribute() {}
		public TransitionHandlerAttribute(string name) { TransitionName = name; }
	}



	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Field, AllowMultiple= true)]
	public class UsingStateAttribute : Attribute
	{
		public string StateName;

		public UsingStateAttribute(string name) { StateName = name; }
	}

	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method, AllowMultiple = true)]
	public class UsingColumnAttribute : Attribute
	{
		public string TableName;
		public string ColumnName;

		public UsingColumnAttribute(string tblname, string colname)
		{
			TableName  = tblname.Trim();
			ColumnName = colname.Trim();
		}

	}


	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Field, AllowMultiple = true)]
	public class UsingTransitionAttribute : Attribute
	{
		public string TransitionName,
					  FromState,
					  ToState;

		public UsingTransitionAttribute(string name, string from, string to)
		{
			TransitionName = name;
			FromState      = from;
			ToState        = to;
		}
	}

	[AttributeUsage (AttributeTargets.Method)]
	public class FSMCheckerAttribute : Attribute
	{
		public string Description;

		public FSMCheckerAttribute(string desc)
		{
			Description = desc;
		}
	}
}
