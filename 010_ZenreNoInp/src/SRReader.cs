using System;
using System.Linq;

namespace ZenreNo.Inp
{
    /// <summary>
    /// Static read interpreter of the different types of SET references.
    /// </summary>
    /// <remarks>
    /// SET references are refences to INP format-defined NSET and ELSET, and also SURFACE names, all referred using the
    /// FEMM ID values (*NODE is the only supported keyword to define the FEMM IDs different from the external IDs of the
    /// model, and this is typically done with the entire model in one set).
    ///     
    /// 1) Set reference can be a single FEMM ID, such as *CLOAD, 253. Then 253 is the FEMM node ID.
    /// 
    /// In any other case then a SetName is analyzed: "[InstanceName.]SetName[_SIndex]"
    /// 
    /// 2) InstanceName omitted, SetName present and SIndex omitted: 
    ///     "SetName". 
    ///     
    /// 3) InstanceName present, SetName present and SIndex omitted, 
    ///     "InstanceName.SetName". SetName is now unique to the entire model and this is a recommended way to reference the set.
    ///     
    /// 4) SIndex present, other indexed items (Surface-segments, and alike).
    /// </remarks>
    class SRReader
    {
        /// <summary>
        /// Only the dot splits a reference into levels; there is no separate handling of an
        /// "_SIndex" suffix, so a numeric last part after a dot is what marks an indexed item.
        /// </summary>
        static string separator = ".";
        static char[] separators = { '.' };

        /// <summary>
        /// All results are static and overwritten by each Analyze call, so callers must read them
        /// right after the call and before analyzing another reference.
        /// </summary>
        internal static bool IsPureIndex;
        internal static int ItemIndex;

        internal static bool IsPureSetName;
        internal static string SetName;

        internal static bool IsIndexedItem;
        internal static string InstanceName;
        internal static string AssemblyName;

        static string[] nameSplit;
        static int splitSize;

        /// <summary>
        /// Fills the static result fields for one reference. A reference with more than three
        /// dot-separated parts is reported as an error after the fields are partly set.
        /// </summary>
        internal static void Analyze(string setreference)
        {
            // A pure integer wins over everything else, so "253" is always a FEMM ID and never a
            // set named "253".
            IsPureIndex = Int32.TryParse(setreference, out ItemIndex);
            if (IsPureIndex)
            // 1) Set reference can be a single FEMM ID, such as *CLOAD, 253. Then 253 is the FEMM node ID.
            {
                IsPureSetName = false;
                IsIndexedItem = false;
                InstanceName = string.Empty;
                AssemblyName = string.Empty;
                return;
            }

            // SetName is left untouched on the pure-index path, so after "253" it still holds
            // whatever the previous call stored.
            IsPureSetName = !(setreference.Contains(separator));
            if (IsPureSetName)
            // 2) InstanceName omitted, SetName present and SIndex omitted: 
            //     "SetName". 
            {
                IsIndexedItem = false;
                SetName = setreference;
                InstanceName = string.Empty;
                AssemblyName = string.Empty;
                return;
            }

            nameSplit = setreference.Split(separators);
            splitSize = nameSplit.Length;

            // ItemIndex is overwritten here even when parsing fails, so it is only meaningful when
            // IsPureIndex or IsIndexedItem is true.
            IsIndexedItem = Int32.TryParse(nameSplit[splitSize - 1], out ItemIndex);
            if (IsIndexedItem)
            {// 4) SIndex present, other indexed items (Surface-segments, and alike).
                // An empty SetName is what GetNSet and GetElset treat as the whole-model set.
                SetName = string.Empty;
            }
            else
            {
                SetName = nameSplit[splitSize - 1];
            }

            // Example: "Inst.Top" gives InstanceName "Inst", AssemblyName "Inst" and SetName
            // "Top".
            if (splitSize == 2)
            // 3) InstanceName present, SetName present and SIndex omitted, 
            //     "InstanceName.SetName". SetName is now unique to the entire model and this is a recommended way to reference the set.
            {
                InstanceName = nameSplit[0];
                // WE TAKE THIS AS AN "INSTANCE OF A SINGLE ASSEMBLY" REFERENCE         
                AssemblyName = nameSplit[0];
                return;
            }

            if (splitSize == 3)
            // "AssemblyName.InstanceName.SetName". Need this because part instance names are not required to be unique.
            {
                // Example: "Asm.Inst.Top" gives AssemblyName "Asm", InstanceName "Inst" and
                // SetName "Top".
                InstanceName = nameSplit[1];
                AssemblyName = nameSplit[0];
                return;
            }
            ImpLog.AddErrorEx("Unsupported set name reference: " + setreference);
        }
    }
}
