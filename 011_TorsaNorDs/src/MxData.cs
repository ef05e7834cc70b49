/*
 * Reads mesh summary values from a fixed-layout binary file into public static fields, which keep
 * their values until the next Load.
 */
using System.IO;

namespace TorsaNor.Ds
{
    public static class MxData
    {
        private const string MxDataFileName = "mx.data";

        public static int NumMat;
        public static int NumNodes;
        public static int NumElemTTH4;
        public static int NumElemHXH8;
        public static int NumElemTTH10;
        public static float MinEdgeLen;
        public static float MaxEdgeLen;
        public static float AveEdgeLen;
        public static float MinElemQua;
        public static float MaxElemQua;
        public static float AveElemQua;

        /// <summary>
        /// Layout is ten Int32 values followed by six Single values, read in this order.
        /// </summary>
        public static void Load(string modelDirectory)
        {
            using (FileStream fs = new FileStream(Path.Combine(modelDirectory, MxDataFileName), FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (BinaryReader br = new BinaryReader(fs))
                {
                    // The leading Int32 is read only to reach the next value.
                    br.ReadInt32();
                    NumMat = br.ReadInt32();
                    NumNodes = br.ReadInt32();
                    // The total element count is read to keep the file position, but it is not
                    // stored.
                    int numelems = br.ReadInt32();
                    NumElemTTH4 = br.ReadInt32();
                    NumElemHXH8 = br.ReadInt32();
                    NumElemTTH10 = br.ReadInt32();
                    // These three Int32 values only advance the reader to the float block.
                    int reserved1 = br.ReadInt32();
                    int reserved2 = br.ReadInt32();
                    int reserved3 = br.ReadInt32();
                    MinEdgeLen = br.ReadSingle();
                    MaxEdgeLen = br.ReadSingle();
                    AveEdgeLen = br.ReadSingle();
                    MinElemQua = br.ReadSingle();
                    MaxElemQua = br.ReadSingle();
                    AveElemQua = br.ReadSingle();

                    br.Close();
                }
            }

        }

    }
}
