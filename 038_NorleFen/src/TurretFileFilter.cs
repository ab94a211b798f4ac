using DMSLib;

namespace NorleFen
{
	public class TurretFileFilter:IDMSFileFilter
	{
		public virtual string Extension
		{
			get { return "tur"; }
		}

		public bool FilterProps(DMSFileFilterData data)
		{
			data.ProfileID=P.Document;
			data.StateID=S.FileOK;

			// In DMS CAM system always via auto import and machine ID must have been already set in the props
			
			short machine_id=0;	
			if (data.MoreProps!=null && data.MoreProps.TryGet("MachineID",out machine_id)) {}
			else machine_id=Turret.FilterMachineID(data.Filename);

			if (machine_id>0)
			{
				data.ProfileID=P.Turret;
				data.Props["MachineID"]=machine_id;
				data.MiscQKinds.Add(MQ.Turret);
			}
			
			return true;
		}
	}
}
