/*
 * Declares the entry points of a native license library through P/Invoke. Every call uses the
 * cdecl convention, passes integers by reference and marshals strings as ANSI. Outputs come back
 * through StringBuilder arguments, so the caller must size each buffer before the call. String
 * inputs go together with their length as a separate int. LMSMng is the only caller shown, and it
 * wraps each entry point in a small managed method.
 */
using System.Text;
using System.Runtime.InteropServices;


namespace VelbeZo.LM
{
    class DorvavelLMSWrapp
    {
        /// <summary>
        /// The file name is resolved through the normal DLL search when the first imported function
        /// is called. If the library is missing, that call throws DllNotFoundException.
        /// </summary>
        private const string dllname = "DorvavelLM.dll";


        #region Imported port functions


        /// <summary>
        /// Fills an error code and a message buffer. LMSMng treats a nonzero code as an error.
        /// </summary>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMS_ERR")]
        public static extern void CAESSLMS_ERR(
        [MarshalAs(UnmanagedType.I4)] ref int errcod,

        [MarshalAs(UnmanagedType.LPStr)] StringBuilder errmsg);


        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMS_FLID")]
        public static extern void CAESSLMS_FLID(
        [MarshalAs(UnmanagedType.I4)] ref int flid);


        /// <summary>
        /// Takes the machine name and the license file path, each preceded by its length, and
        /// writes the owner text into the supplied buffer.
        /// </summary>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMS_LLF")]
        public static extern void CAESSLMS_LLF(
        [MarshalAs(UnmanagedType.I4)] ref int mchnamelength,
        [MarshalAs(UnmanagedType.LPStr)] string mchname,
        [MarshalAs(UnmanagedType.I4)] ref int filenamelength,
        [MarshalAs(UnmanagedType.LPStr)] string filename,
        [MarshalAs(UnmanagedType.LPStr)] StringBuilder owner);


        /// <summary>
        /// The first four ints are in/out. LMSMng reads appid, ticid and isnew after the call and
        /// passes the old ticket together with its length.
        /// </summary>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMS_ACTTIC")]
        public static extern void CAESSLMS_ACTTIC(
        [MarshalAs(UnmanagedType.I4)] ref int appid,
        [MarshalAs(UnmanagedType.I4)] ref int ticid,
        [MarshalAs(UnmanagedType.I4)] ref int isnew,
        [MarshalAs(UnmanagedType.I4)] ref int ticketlength,
        [MarshalAs(UnmanagedType.LPStr)] string oldticket,
        [MarshalAs(UnmanagedType.LPStr)] StringBuilder newticket);


        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMS_DEATIC")]
        public static extern void CAESSLMS_DEATIC(
        [MarshalAs(UnmanagedType.I4)] ref int ticketlength,
        [MarshalAs(UnmanagedType.LPStr)] string ticket);


        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMS_DEATICID")]
        public static extern void CAESSLMS_DEATICID(
        [MarshalAs(UnmanagedType.I4)] ref int ticketid);


        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMS_WRSTA")]
        public static extern void CAESSLMS_WRSTA(
        [MarshalAs(UnmanagedType.I4)] ref int filenamelength,
        [MarshalAs(UnmanagedType.LPStr)] string filename);


        /// <summary>
        /// The index is passed by reference. LMSMng starts it at 1 and stops when the value comes
        /// back as zero or below.
        /// </summary>
        [DllImport(dllname, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CAESSLMS_TICDES")]
        public static extern void CAESSLMS_TICDES(
        [MarshalAs(UnmanagedType.I4)] ref int index,
        [MarshalAs(UnmanagedType.LPStr)] StringBuilder opis);

        #endregion

    }
}
