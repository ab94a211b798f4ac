using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using DMSLib;
using Atom;

namespace NorleFen
{
    public class ToolList : IEnumerable<ToolItem>
    {
        ///////////////////////////////////////////////////////////////////
        //  If the ToolList is there for a layout suggestion, than IsLayout is true
        //  If the ToolList is used for a punch machine, then IsLayout is false.
        //
        //  The Workcenter genome for a punch machine will always have a UNIQUE tooling arrangement
        //  The Layout genome ideally will have a UNIQUE tooling arrangement
        //
        //ID means a Workcenter ID, if IsLayout=FALSE, or a Layout ID if IsLayout=TRUE.
        public bool IsLayout;       //Is this toollist for a layout, or for a particular workcenter
        public int ID;              //Is either a WorkcenterID, or a LayoutID
        List<ToolItem> Tools;       //TOOL MOUNT:     Shows how many punch stations, and the tool ID and Angle that will be mounted
        ///////////////////////////////////////////////////////////////////
        //Tool Count:       Shows how many punch stations, and the tool ID and Angle that will be mounted
        //Hits:             Tool HITS: Shows how many HITS every tool in the process will get.  There is a SEPARATE COUNT
        //                      FOR EACH PROCESS, and for every order that gets tested on a different WorkcenterID.
        //                      In other words, if you test the same nest on 2 different WorkcenterIDs, you will get a
        //                      different TOOLCOUNT for each machine you tested that layout on.
        public ToolList(int id, List<ToolItem> tools, bool iLayout=true)
        {
            Tools=tools; ID=id; IsLayout=iLayout;
        }

        ///////////////////////////////////////////////////////////////////
        public ToolList Clone()
        {
            return new ToolList(ID,Tools.ToList(),IsLayout);
        }
        public LDiff Diff(ToolList other,LDiff diff=null)
        {
            if(other == null) return null;
            if(diff == null) diff = new LDiff();
            //Make a Merge Report
            DiffAndMerge2(other,false,diff);
            return diff;
        }
        public void Merge(LDiff diff)
        {
            if(diff == null) return;
            if(diff.Mounts!=null) Tools = diff.Mounts.Values.ToList();
        }
        public bool CommitTools(LDiff diff)
        {
            if(IsLayout||diff == null) return false;
            //Get the Machine
            Workcenter wc = MEnt.Workcenters[(short)ID]; if(wc==null) return false;
            Machine mac = MEnt.Machines[wc.MacID]; if(!mac.IsPunchMachine) return false;
            int count=0;
            var sb = new StringBuilder("BEGIN TRANSACTION"); sb.AppendLine();
            foreach(ToolItem t in diff.Removed)
            {
                count++;
                sb.AppendFormat("UPDATE MachineTools SET StnID=-1 WHERE WorkCenterID={0} AND ToolID={1}",ID,t.ToolID).AppendLine();
            }
            foreach(ToolItem t in diff.Added)
            {
                count++;
                sb.AppendFormat(@"UPDATE MachineTools SET StnID={2}, Angle={3} WHERE WorkCenterID={0} AND ToolID={1}
   IF @@ROWCOUNT = 0
   BEGIN
      INSERT INTO MachineTools (WorkcenterID,ToolID,StnID,Angle,Units) VALUES ('{0}','{1}','{2}','{3}','{4}')
   END",ID,t.ToolID,t.StnID,t.Angle,0).AppendLine();
            }
            sb.AppendLine(); sb.Append(@"COMMIT TRANSACTION");
            DMS.Exec(sb.ToString());

            if(count>0)
            {
                Tools = GetForMachine2(wc.ID);
                return true;
            }
            return false;
        }
        public void DiffAndMerge(ToolList other,LDiff diff)
        {
            //Do nothing for null case----------------
            if(other == null) return;
            //Make a Merge Report
            DiffAndMerge2(other,true,diff);
        }
        void DiffAndMerge2(ToolList other,bool iMerge,LDiff diff)
        {
            //Make a Merge Report
            List<ToolItem> currAdd = new List<ToolItem>(); //Added ones
            List<ToolItem> currDel = new List<ToolItem>(); //Deleted/replaced ones
            Dictionary<int,ToolItem> currTools = Tools.ToDictionary(x=>x.StnID,x=>x);
            Dictionary<int,int> currToolIDs = Tools.ToDictionary(x=>x.ToolID,x=>x.StnID);
            HashSet<ToolItem> bak = new HashSet<ToolItem>();
            var others = other.ToList();
            for(int n=0; n<others.Count; n++)
            {
                ToolItem t = others[n];
                ToolItem old = null;
                if(currTools.TryGetValue(t.StnID,out old) && t.Equals(old))
                    continue;
                if(old != null) currDel.Add(old);
                int exnet = 0;
                if(currToolIDs.TryGetValue(t.ToolID,out exnet))
                {
                    bak.Add(Tools.First(x=>x.ToolID==t.ToolID));
                }
                currTools[t.StnID] = t;
                currAdd.Add(t);
            }
            foreach(var t in bak)
            {
                if(currDel.Count(x=>x.ToolID==t.ToolID) == 0) currDel.Add(t);
                if(t.Equals(currTools[t.StnID])) currTools.Remove(t.StnID);
            }
            if(iMerge && currAdd.Count>0)
            {
                Tools = currTools.Values.ToList();
            }
            //Make Good Report
            diff.LayoutID = other.ID;
            diff.Name = diff.LayoutID.ToString();
            diff.ToolsUsed = other.Count();
            diff.ToolMounts = currAdd.Count;
            diff.DieMounts = currDel.Count;
            diff.Added = currAdd; diff.Removed = currDel;
            diff.Mounts = currTools;
        }
        public void CommitToolCounts(ToolList tools,int repeats)
        {
            if(tools == null||IsLayout||repeats==0) return;
            int count=0;
            //Create one big transaction
            var sb = new StringBuilder("BEGIN TRANSACTION"); sb.AppendLine();
            //Iterate all the existing tools
            foreach(ToolItem t in tools)
            {
                if(t.Hits==0) continue;
                count++;
                sb.AppendFormat("UPDATE MachineTools SET Units=Units+{0} WHERE StnID={1} AND WorkCenterID={2} AND ToolID={3}"
                    ,repeats*t.Hits,t.StnID,ID,t.ToolID).AppendLine();
            }

            //Commit the very large big transaction
            sb.AppendLine(); sb.Append(@"COMMIT TRANSACTION");
            DMS.Exec(sb.ToString());
        }
        public static ToolList GetForLayout(int lytid)
        {
            return GetForLayouts(new List<int>{lytid}).FirstOrDefault();
        }
        public static List<ToolList> GetForLayouts(List<int> idlyts)
        {
            List<ToolList> ret = new List<ToolList>();
            var data = DataUtil.GetPropertyBags(DMS.Query(Queries.Get("UsedToolsInLayouts"),idlyts.ToCSV()));
            foreach(var by in data.GroupBy(x=>x.Get<int>("LayoutID")))
            {
                var lst = new List<ToolItem>();
                foreach(dynamic p in by)
                {
                    lst.Add(new ToolItem {StnID = p.StnID,
                                          ToolID = p.ResourceID,
                                          Angle = (int)p.Angle,
                                          Hits = p.Units});
                }
                ret.Add(new ToolList(by.Key,lst));
            }
            return ret;
        }
        public static ToolList GetForMachine(short idWorkcenter)
        {
            return new ToolList(idWorkcenter,GetForMachine2(idWorkcenter),false);
        }
        static List<ToolItem> GetForMachine2(short idWorkcenter)
        {
            //Load the Tool data for the multilayout report
            var tdt = DataUtil.GetPropertyBags(DMS.Query(@"SELECT ID, StnID, ToolID, Angle FROM MachineTools WHERE StnID > 0 AND WorkcenterID={0}",idWorkcenter));
            var tools = tdt.Select(x=> { dynamic p = x;
                                         return new ToolItem { Angle = (int)p.Angle,
                                                    ToolID = p.ToolID,
                                                    StnID = p.StnID}; }).ToList();
            return tools;
        }

        //IEnumerable Impl
        public IEnumerator<ToolItem> GetEnumerator()
        {
            return Tools.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Tools.GetEnumerator();
        }
    }
    public class ToolItem
    {
        string mstr; int mnHash;
        public int StnID = 0, ToolID=0, Angle=0, Hits = 0;
        public override int GetHashCode()
        {
            if(mnHash == 0)
            {
                mnHash = ToString().GetHashCode();
            }
            return mnHash;
        }
        public override bool Equals(object obj)
        {
            if(obj == null || !(obj is ToolItem)) return false;
            return ToString() == obj.ToString();
        }
        public override string ToString()
        {
            if(mstr == null)
            {
                mstr = StnID+","+ToolID+","+Angle+";";
            }
            return mstr;
        }
    }

}
