/*
 * Gathers per-case result values for each active load case and combines them over the solved
 * cases. Case ids are 1-based in the row order of dsLCases.LCasesAct and index the same slots as
 * LoadCaseFlags. Initialize must first create a slot for every such row. Unsolved cases get zeros,
 * and solved cases are read from a per-case file. The maxima and the lowest frequency are reset
 * only when the first solved case is reached, so with no solved case they keep their earlier
 * values.
 */
using System;
using System.IO;

namespace TorsaNor.Ds
{
    public static class MxrComval
    {
        private const string dataFileName = "mxr.comval.";
        public static float VolumeTotal;
        public static float MassTotal;
        public static float VolumePart;
        public static float MaxSener;
        public static float MaxRBStress;
        public static float MaxDisp;
        public static float MinLowEigFrq;
        private static DataObj[] dataObjArr;

        /// <summary>
        /// Creates one zeroed record per case; the accessors below index these records by case id
        /// minus one.
        /// </summary>
        public static void Initialize(int numlcases)
        {
            dataObjArr = new DataObj[numlcases];

            for (int i = 0; i < numlcases; i++)
            {
                dataObjArr[i] = new DataObj();
            }
        }

        public static void LoadAndCompute(string modelDirectory, SLcDataSetEx dsLCases)
        {
            bool firstSolved = true;
            int caseid = 0;
            foreach (SLcDataSet.LCasesActRow loadCase in dsLCases.LCasesAct)
            {
                caseid++;
                DataObj dataObj = dataObjArr[caseid - 1];

                // An unsolved case gets zeros and no file is opened for it.
                if (!LoadCaseFlags.IsFeaSolved(caseid))
                {
                    dataObj.SEner = 0;
                    dataObj.RBStress = 0;
                    dataObj.UppDisp = 0;
                    dataObj.Rx = 0;
                    dataObj.Ry = 0;
                    dataObj.Rz = 0;
                    dataObj.EigFrq = 0;
                }
                else
                {
                    // The totals are reset once per call, at the first solved case, before any
                    // values are combined into them.
                    if (firstSolved)
                    {
                        MaxSener = 0;
                        MaxRBStress = 0;
                        MaxDisp = 0;
                        MinLowEigFrq = 0;
                        firstSolved = false;
                    }

                    // The file name is the prefix plus the id in four digits; case 12 opens
                    // "mxr.comval.0012".
                    using (FileStream fs = new FileStream(Path.Combine(modelDirectory, dataFileName + caseid.ToString("0000")), FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        using (BinaryReader br = new BinaryReader(fs))
                        {
                            // A header of three Int32 values and one Single is skipped. The volume
                            // and mass fields are overwritten by each solved case, so they end up
                            // holding the values of the last solved case.
                            br.ReadInt32();
                            br.ReadInt32();
                            br.ReadInt32();
                            br.ReadSingle();
                            VolumeTotal = br.ReadSingle();
                            MassTotal = br.ReadSingle();
                            VolumePart = br.ReadSingle();

                            // A stress case reads six values and an eigenfrequency case reads one.
                            // A solved case of neither kind reads nothing more, and its record
                            // keeps the values from an earlier call.
                            if (SLcDataSetEx.IsStressFea(loadCase))
                            {
                                dataObj.SEner = br.ReadSingle();
                                dataObj.RBStress = br.ReadSingle();
                                dataObj.UppDisp = br.ReadSingle();
                                dataObj.Rx = br.ReadSingle();
                                dataObj.Ry = br.ReadSingle();
                                dataObj.Rz = br.ReadSingle();
                                // The maxima start at zero, so negative values never raise them.
                                MaxSener = Math.Max(MaxSener, dataObj.SEner);
                                MaxRBStress = Math.Max(MaxRBStress, dataObj.RBStress);
                                MaxDisp = Math.Max(MaxDisp, dataObj.UppDisp);
                            }
                            else if (SLcDataSetEx.IsEigFrqFea(loadCase))
                            {
                                dataObj.EigFrq = br.ReadSingle();
                                // A minimum of zero means none has been seen yet, so the first
                                // eigenfrequency case sets it directly. For example, 12.5 followed
                                // by 9.8 gives 9.8.
                                MinLowEigFrq = MinLowEigFrq > 0 ? Math.Min(MinLowEigFrq, dataObj.EigFrq) : dataObj.EigFrq;
                            }
                        }
                    }
                }

            }
        }


        /// <summary>
        /// These accessors take 1-based case ids and return what the last LoadAndCompute stored.
        /// </summary>
        public static float SEner(int lcaseid)
        {
            return dataObjArr[lcaseid - 1].SEner;
        }

        public static float RBStress(int lcaseid)
        {
            return dataObjArr[lcaseid - 1].RBStress;
        }

        public static float UppDisp(int lcaseid)
        {
            return dataObjArr[lcaseid - 1].UppDisp;
        }

        public static float Rx(int lcaseid)
        {
            return dataObjArr[lcaseid - 1].Rx;
        }

        public static float Ry(int lcaseid)
        {
            return dataObjArr[lcaseid - 1].Ry;
        }

        public static float Rz(int lcaseid)
        {
            return dataObjArr[lcaseid - 1].Rz;
        }

        public static float EigFrq(int lcaseid)
        {
            return dataObjArr[lcaseid - 1].EigFrq;
        }

        private class DataObj
        {
            public float SEner;
            public float RBStress;
            public float UppDisp;
            public float Rx;
            public float Ry;
            public float Rz;
            public float EigFrq;
        }
    }
}
