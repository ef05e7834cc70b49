/*
 * Loads per-node values for each solved stress case, one record list per case, and answers queries
 * about them. Load rebuilds the case list on every call and skips unsolved and non-stress cases.
 * Because of this, list positions differ from case ids, and GetLcDataIndex maps an id to the
 * position that GetNodeId and GetComponent expect. ComputeValue and the index-based getters read
 * the list built by the most recent Load.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TorsaNor.Ds
{
    public static class MxrRnval
    {
        private const string dataFileName = "mxr.rnval.";
        private static List<MxrRnvalCase> dataList;
        public static float ReferenceNodeValue;

        public static void Load(string modelDirectory, SLcDataSetEx dsLCases)
        {
            dataList = new List<MxrRnvalCase>();

            int caseid = 0;
            foreach (SLcDataSet.LCasesActRow loadCase in dsLCases.LCasesAct)
            {
                caseid++;
                if (SLcDataSetEx.IsStressFea(loadCase))
                {
                    // Only solved stress cases have a file to read; each one becomes one list
                    // entry, in case order.
                    if (LoadCaseFlags.IsFeaSolved(caseid))
                    {
                        string filename = Path.Combine(modelDirectory, dataFileName + caseid.ToString("0000"));
                        MxrRnvalCase c = new MxrRnvalCase(caseid);
                        c.Load(filename);
                        dataList.Add(c);
                    }
                }
            }
        }

        /// <summary>
        /// A caseid of 0 means all loaded cases; otherwise only the matching case counts. The
        /// result is 0 if the node is absent. Example: the node has Ux -3.5 in case 2 and 2.0 in
        /// case 4. With compid 1, caseid 0 gives 3.5 and caseid 4 gives 2.0.
        /// </summary>
        public static void ComputeValue(int nodeid, int compid, int caseid)
        {
            ReferenceNodeValue = 0;

            foreach (MxrRnvalCase c in dataList)
            {
                foreach (DataObj dataObj in c.DataObjList)
                {
                    if (dataObj.NodeId == nodeid)
                    {
                        float val = Math.Abs(dataObj.GetComponent(compid));
                        if ((caseid == 0) || (caseid == c.LCaseId))
                        {
                            ReferenceNodeValue = Math.Max(ReferenceNodeValue, val);
                        }
                    }

                }

            }

        }

        /// <summary>
        /// Linear search by case id. It returns -1 when the case was not loaded because it is
        /// unsolved, not a stress case, or unknown.
        /// </summary>
        public static int GetLcDataIndex(int caseid)
        {
            int inx = -1;
            foreach (MxrRnvalCase c in dataList)
            {
                inx++;
                if (c.LCaseId == caseid)
                {
                    return inx;
                }
            }

            return -1;
        }


        /// <summary>
        /// datainx comes from GetLcDataIndex; rninx is the record's position in its file.
        /// </summary>
        public static int GetNodeId(int datainx, int rninx)
        {
            return dataList[datainx].DataObjList[rninx].NodeId;
        }

        public static float GetComponent(int datainx, int rninx, int compid)
        {
            return dataList[datainx].DataObjList[rninx].GetComponent(compid);
        }

        internal class DataObj
        {
            internal int NodeId;
            internal float Ux;
            internal float Uy;
            internal float Uz;
            internal float UNor;
            internal float AMStr;

            /// <summary>
            /// compid values 1 to 4 select Ux, Uy, Uz and AMStr. Any other value, including 0 or 5,
            /// returns UNor.
            /// </summary>
            internal float GetComponent(int compid)
            {
                if (compid == 1)
                {
                    return Ux;
                }
                else if (compid == 2)
                {
                    return Uy;
                }
                else if (compid == 3)
                {
                    return Uz;
                }
                else if (compid == 4)
                {
                    return AMStr;
                }
                else
                {
                    return UNor;
                }
            }
        }

        internal class MxrRnvalCase
        {
            internal int LCaseId;
            internal List<DataObj> DataObjList;

            internal MxrRnvalCase(int lcaseid)
            {
                DataObjList = new List<DataObj>();
                LCaseId = lcaseid;
            }

            /// <summary>
            /// File layout is an Int32 record count, then for each record an Int32 node id and five
            /// Singles in the order Ux, Uy, Uz, UNor, AMStr. This order differs from the compid
            /// numbering used by GetComponent.
            /// </summary>
            internal void Load(string filename)
            {

                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        int numRecords = br.ReadInt32();
                        for (int i = 0; i < numRecords; i++)
                        {
                            DataObj dataObj = new DataObj();
                            dataObj.NodeId = br.ReadInt32();
                            dataObj.Ux = br.ReadSingle();
                            dataObj.Uy = br.ReadSingle();
                            dataObj.Uz = br.ReadSingle();
                            dataObj.UNor = br.ReadSingle();
                            dataObj.AMStr = br.ReadSingle();

                            this.DataObjList.Add(dataObj);
                        }
                    }
                }


            }

        }
    }
}
