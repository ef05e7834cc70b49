/*
 * Estimates the memory for the light solver from two counts read from a binary file in the model
 * directory.
 */
using System;
using System.IO;

namespace TorsaNor.Ds
{
    public static class MxmSadr
    {
        private const string MxmSadrFileName = "mxm.sadr";

        /// <summary>
        /// The result is in decimal megabytes (bytes / 1,000,000) and never less than 500. Any
        /// exception, such as a missing or short file, or a byte count too large for Int32 in
        /// Convert.ToInt32, gives 1000.
        /// </summary>
        public static int EstReqRamLightSolverMBytes(string modelDirectory)
        {
            try
            {
                long reqBytes = GetRamEstimate(modelDirectory);
                int retVal = Math.Max(500, Convert.ToInt32(reqBytes / 1000000));
                return retVal;
            }
            catch
            {
                return 1000;
            }
        }

        private static long GetRamEstimate(string modelDirectory)
        {
            int numRows = 0;
            long skyRam = 0;

            using (FileStream fs = new FileStream(Path.Combine(modelDirectory, MxmSadrFileName), FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (BinaryReader br = new BinaryReader(fs))
                {
                    int val1 = br.ReadInt32();

                    // A first Int32 of zero means the row count follows it. Otherwise the first
                    // value itself is three times the row count. Both forms then skip one Int32
                    // and read an Int64.
                    if (val1 == 0)
                    {
                        numRows = br.ReadInt32();
                        br.ReadInt32();
                        skyRam = br.ReadInt64();
                    }
                    else
                    {
                        numRows = val1 / 3;
                        br.ReadInt32();
                        skyRam = br.ReadInt64();
                    }

                    br.Close();
                }
            }

            // Example: skyRam 10,000,000 and numRows 30,000 give (30,000,000 + 2,160,000) * 4 =
            // 128,640,000 bytes, so 128 MB, which the caller raises to 500.
            return (skyRam * 3L + numRows * 72L) * 4L;
        }
    }
}
