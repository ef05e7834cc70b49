/*
 * Keeps, for each load case, a flag word of status bits (active, solved, paused) and one float
 * factor, in two parallel static arrays indexed by case id minus one. Initialize must run first,
 * because every other member reads these arrays. Load and Write move the arrays to and from a
 * binary file in the model directory. The query methods combine the bits: a case is runnable when
 * it is active and not paused, and it has failed when it is runnable but not solved.
 */
using System.IO;

namespace TorsaNor.Ds
{
    public static class LoadCaseFlags
    {
        private const string dataFileName = "mxr.lcflags";
        private static int[] flags;
        private static float[] impFac;

        /// <summary>
        /// Allocates both arrays with one entry per case and sets every entry to zero, so each case
        /// starts inactive, unsolved and unpaused with a factor of 0. Calling it again discards all
        /// earlier state.
        /// </summary>
        public static void Initialize(int numlcases)
        {
            flags = new int[numlcases];
            impFac = new float[numlcases];
            for (int i = 0; i < numlcases; i++)
            {
                flags[i] = 0;
                impFac[i] = 0;
            }
        }

        /// <summary>
        /// File layout is an Int32 count n, then n Int32 flag words, then n Single factors, as
        /// BinaryReader reads them. The values go into the arrays that already exist, so Initialize
        /// must have sized them for at least n cases; a larger n throws IndexOutOfRangeException.
        /// </summary>
        public static void Load(string modelDirectory)
        {
            using (FileStream fs = new FileStream(Path.Combine(modelDirectory, dataFileName), FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (BinaryReader br = new BinaryReader(fs))
                {
                    int numLCases = br.ReadInt32();
                    for (int i = 0; i < numLCases; i++) flags[i] = br.ReadInt32();
                    for (int i = 0; i < numLCases; i++) impFac[i] = br.ReadSingle();
                }
            }
        }

        /// <summary>
        /// Writes the layout Load reads and takes the count from the array length; FileMode.Create
        /// replaces any existing file.
        /// </summary>
        public static void Write(string modelDirectory)
        {
            string filePath = Path.Combine(modelDirectory, dataFileName);

            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                using (BinaryWriter bw = new BinaryWriter(fs))
                {
                    int numLCases = flags.Length;
                    bw.Write(numLCases);
                    for (int i = 0; i < numLCases; i++) bw.Write(flags[i]);
                    for (int i = 0; i < numLCases; i++) bw.Write(impFac[i]);
                }
            }

            // Also writes one file per case, named from the main path plus the 1-based id in four
            // digits (case 7 gives "mxr.lcflags.0007"). Each holds only the Int32 id and that
            // case's flag word, with no factor.
            for (int i = 1; i <= flags.Length; i++)
            {
                string fileName = filePath + "." + i.ToString("0000");

                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        bw.Write(i);
                        bw.Write(flags[i - 1]);
                    }
                }

            }
        }

        /// <summary>
        /// Clears only the solved bit, so the active and paused bits survive, and resets each
        /// factor to zero.
        /// </summary>
        public static void MarkAllNotSolved()
        {
            for (int i = 0; i < flags.Length; i++)
            {
                flags[i] = ClearBit(flags[i], LCaseBits.BitPosSolved);
                impFac[i] = 0.0f;
            }
        }

        /// <summary>
        /// Case ids are 1-based, so id 1 maps to array index 0; the same mapping is used by every
        /// per-case method here.
        /// </summary>
        public static void MarkActive(int lcaseid, bool active)
        {
            int i = lcaseid - 1;

            if (active)
            {
                flags[i] = SetBit(flags[i], LCaseBits.BitPosActive);
            }
            else
            {
                flags[i] = ClearBit(flags[i], LCaseBits.BitPosActive);
            }
        }

        public static void MarkPaused(int lcaseid, bool paused)
        {
            int i = lcaseid - 1;

            if (paused)
            {
                flags[i] = SetBit(flags[i], LCaseBits.BitPosPaused);
            }
            else
            {
                flags[i] = ClearBit(flags[i], LCaseBits.BitPosPaused);
            }

        }

        /// <summary>
        /// Counts the cases that are active and not paused. For flag words 1 (active), 5 (active
        /// and paused) and 3 (active and solved), the result is 2.
        /// </summary>
        public static int NumberFeaToRun()
        {
            int numToRun = 0;

            for (int i = 0; i < flags.Length; i++)
            {
                if ((IsBitSet(flags[i], LCaseBits.BitPosActive)) && (!IsBitSet(flags[i], LCaseBits.BitPosPaused))) numToRun++;
            }

            return numToRun;
        }

        /// <summary>
        /// Same test as NumberFeaToRun, but it returns at the first runnable case, so it is true
        /// exactly when that count would be zero.
        /// </summary>
        public static bool NoFeaToRun()
        {
            for (int i = 0; i < flags.Length; i++)
            {
                if ((IsBitSet(flags[i], LCaseBits.BitPosActive)) && (!IsBitSet(flags[i], LCaseBits.BitPosPaused))) return false;
            }

            return true;
        }

        /// <summary>
        /// Paused or inactive cases never count as failed; only a runnable case without the solved
        /// bit does.
        /// </summary>
        public static bool AnyFailedFea()
        {
            for (int i = 0; i < flags.Length; i++)
            {
                if ((IsBitSet(flags[i], LCaseBits.BitPosActive)) && 
                    (!IsBitSet(flags[i], LCaseBits.BitPosPaused)) &&
                    (!IsBitSet(flags[i], LCaseBits.BitPosSolved))) return true;
            }

            return false;
        }

        /// <summary>
        /// Tests only the solved bit, whatever the active and paused bits are.
        /// </summary>
        public static bool IsFeaSolved(int lcaseid)
        {
            return IsBitSet(flags[lcaseid - 1], LCaseBits.BitPosSolved); 
        }

        /// <summary>
        /// Per-case form of the AnyFailedFea test.
        /// </summary>
        public static bool IsFeaFailed(int lcaseid)
        {
            if (!IsBitSet(flags[lcaseid - 1], LCaseBits.BitPosActive)) return false; 
            if (IsBitSet(flags[lcaseid - 1], LCaseBits.BitPosPaused)) return false; 
            return !IsBitSet(flags[lcaseid - 1], LCaseBits.BitPosSolved); 
        }

        public static float ImpFac(int lcaseid)
        {
            return impFac[lcaseid - 1];
        }

        /// <summary>
        /// The bit index is 0-based; flag word 5 (binary 101) has bits 0 and 2 set, so it is active
        /// and paused.
        /// </summary>
        private static bool IsBitSet(int flags, int ibit)
        {
            return (flags & (1 << ibit)) != 0;
        }

        private static int SetBit(int operand, int position)
        {
            return operand | (1 << position);
        }

        /// <summary>
        /// Example: clearing position 1 of 7 uses mask ...11111101 and gives 5.
        /// </summary>
        private static int ClearBit(int operand, int position)
        {
            int mask = ~(1 << position);
            return operand & mask;
        }

        /// <summary>
        /// Bit positions inside each flag word.
        /// </summary>
        private class LCaseBits
        {
            public const int BitPosActive = 0;
            public const int BitPosSolved = 1;
            public const int BitPosPaused = 2;
        }
    }
}
