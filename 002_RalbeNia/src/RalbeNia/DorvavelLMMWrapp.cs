/*
 * Declares the entry points into the native library DorvavelLM.dll, all using the cdecl calling
 * convention and ANSI string marshaling. Each input string is paired with a separate length passed
 * as a by-reference int. Text results come back through a StringBuilder that the caller allocates,
 * and its capacity limits what the native side can write. The class holds no state, and LMMMng
 * supplies the lengths and buffers for every call.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace RalbeNia
{
    class DorvavelLMMWrapp
    {

        /// <summary>
        /// The runtime looks this library up on the first call to any entry point, so a missing
        /// file raises DllNotFoundException at that call rather than when the class loads.
        /// </summary>
        private const string dllname = "DorvavelLM.dll";


        /// <summary>
        /// Writes the code into errcod through the pointer and the text into errmsg, which must
        /// already have enough capacity.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMM_ERR")]
        public static extern void CAESSLMM_ERR([MarshalAs(UnmanagedType.I4)] ref int errcod, [MarshalAs(UnmanagedType.LPStr)] StringBuilder errmsg);

        /// <summary>
        /// Each string follows its own length, passed as a pointer to an int; the native side may
        /// write to that int, so callers pass local copies.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMM_KRELF")]
        public static extern void CAESSLMM_KRELF([MarshalAs(UnmanagedType.I4)] ref int mchnamelength, [MarshalAs(UnmanagedType.LPStr)] string mchname, [MarshalAs(UnmanagedType.I4)] ref int filenamelength, [MarshalAs(UnmanagedType.LPStr)] string filename);

        /// <summary>
        /// Has the same signature as CAESSLMM_KRELF, so the two calls differ only in entry point.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMM_CLRLF")]
        public static extern void CAESSLMM_CLRLF([MarshalAs(UnmanagedType.I4)] ref int mchnamelength, [MarshalAs(UnmanagedType.LPStr)] string mchname, [MarshalAs(UnmanagedType.I4)] ref int filenamelength, [MarshalAs(UnmanagedType.LPStr)] string filename);

        /// <summary>
        /// filenamelength belongs to filename, and lplength belongs to lpstring.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMM_UPDLF")]
        public static extern void CAESSLMM_UPDLF([MarshalAs(UnmanagedType.I4)] ref int filenamelength, [MarshalAs(UnmanagedType.LPStr)] string filename, [MarshalAs(UnmanagedType.I4)] ref int lplength, [MarshalAs(UnmanagedType.LPStr)] string lpstring);

        /// <summary>
        /// The only entry point without input: it just fills the buffer given as mac.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMM_MAC")]
        public static extern void CAESSLMM_MAC([MarshalAs(UnmanagedType.LPStr)] StringBuilder mac);

        /// <summary>
        /// CAESSLMM_RQN, CAESSLMM_SID and CAESSLMM_CHKSID share one signature: a length, the file
        /// name, and an output buffer.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMM_RQN")]
        public static extern void CAESSLMM_RQN([MarshalAs(UnmanagedType.I4)] ref int filenamelength, [MarshalAs(UnmanagedType.LPStr)] string filename, [MarshalAs(UnmanagedType.LPStr)] StringBuilder reqn);

        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMM_SID")]
        public static extern void CAESSLMM_SID([MarshalAs(UnmanagedType.I4)] ref int filenamelength, [MarshalAs(UnmanagedType.LPStr)] string filename, [MarshalAs(UnmanagedType.LPStr)] StringBuilder sid);

        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMM_CHKSID")]
        public static extern void CAESSLMM_CHKSID([MarshalAs(UnmanagedType.I4)] ref int filenamelength, [MarshalAs(UnmanagedType.LPStr)] string filename, [MarshalAs(UnmanagedType.LPStr)] StringBuilder sid);

        /// <summary>
        /// Takes lpstring with its length and writes its result into userstring.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMM_UPOR")]
        public static extern void CAESSLMM_UPOR([MarshalAs(UnmanagedType.I4)] ref int lplength, [MarshalAs(UnmanagedType.LPStr)] string lpstring, [MarshalAs(UnmanagedType.LPStr)] StringBuilder userstring);

        /// <summary>
        /// Works like CAESSLMM_UPOR but writes into licstring, for which LMMMng allocates the
        /// largest buffer.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMM_LICD")]
        public static extern void CAESSLMM_LICD([MarshalAs(UnmanagedType.I4)] ref int lplength, [MarshalAs(UnmanagedType.LPStr)] string lpstring, [MarshalAs(UnmanagedType.LPStr)] StringBuilder licstring);


    }
}
