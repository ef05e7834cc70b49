/*
 * Holds the single assembly of an INP model: its name, its one part instance, and the node sets,
 * element sets, surfaces and transforms defined at assembly level. Vcitaj consumes keywords until
 * *ENDASSEMBLY or end of input, creating each child object from the keyword's attributes and
 * letting it read its data lines. GetNSet and GetElset later resolve set names against these lists
 * and against the instance's own sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNo.Inp.INP
{
    class XAssembly
    {
        internal string Name;
        /// <summary>
        /// Set by the one *INSTANCE keyword, or assigned by Model for a flat file; the lookups
        /// below assume it is non-null.
        /// </summary>
        internal XInstance InstanceItem;

        List<XNset> nsetList;
        List<XElset> elsetList;
        /// <summary>
        /// Accessible from Model so SurfaceByRef can search assembly-level surfaces before the
        /// instance's.
        /// </summary>
        internal List<XSurface> SurfaceList;
        List<XTransform> transformList;

        internal XAssembly(String attrib)
        {
            List<string> attribs = AttributeReader.Split(attrib);
            Name = AttributeReader.GetValueByKey(attribs, "NAME");
            InstanceItem = null;
            nsetList = new List<XNset>();
            elsetList = new List<XElset>();
            SurfaceList = new List<XSurface>();
            transformList = new List<XTransform>();
        }

        /// <summary>
        /// Reads until *ENDASSEMBLY or the end of the input.
        /// </summary>
        internal void Vcitaj(XPart part, List<XBoundary> boundaryList, List<XBoundaryItem> boundaryItemList)
        {
            // Data rows between keywords are skipped; unlike the top-level loop, an unrecognized
            // keyword here is reported as an error rather than a skip notice.
            while (true)
            {
                int tip = FileReader.CheckGetNextLine();
                if (tip == FileReader.NEW_KEYWORD)
                {
                    switch (FileReader.CurrentKey())
                    {
                        case "*INSTANCE":
                            {
                                if (InstanceItem != null) ImpLog.AddErrorEx("Only one part instance is allowed within the assembly.");
                                // The instance is built from the part passed in by Model, which is
                                // null if *ASSEMBLY came before *PART.
                                InstanceItem = new XInstance(FileReader.CurrentAttributes(), part);
                                InstanceItem.Vcitaj();
                                break;
                            }
                        case "*NSET":
                            {
                                XNset nsetitem = new XNset(FileReader.CurrentAttributes());
                                // Each set reads its data with the sets defined before it
                                // available, and is added to the list only after reading, so it is
                                // not in the list while its own data is read.
                                nsetitem.Vcitaj(nsetList);
                                nsetitem.AddToList(nsetList);
                                break;
                            }
                        case "*ELSET":
                            {
                                XElset elsetitem = new XElset(FileReader.CurrentAttributes());
                                elsetitem.Vcitaj(elsetList);
                                elsetitem.AddToList(elsetList);
                                break;
                            }
                        case "*SURFACE":
                            {
                                XSurface surfaceitem = new XSurface(FileReader.CurrentAttributes());
                                // Surfaces get the element sets read so far and the current
                                // instance, so an *INSTANCE must precede a *SURFACE for the
                                // instance argument to be non-null.
                                surfaceitem.Vcitaj(elsetList, InstanceItem);
                                SurfaceList.Add(surfaceitem);
                                break;
                            }
                        case "*TRANSFORM":
                            {
                                XTransform transformitem = new XTransform(FileReader.CurrentAttributes());
                                transformitem.Vcitaj();
                                transformList.Add(transformitem);
                                break;
                            }
                        case "*INCLUDE":
                            {
                                XInclude inc = new XInclude(FileReader.CurrentAttributes());
                                inc.Preusmeri();
                                break;
                            }
                        case "*BOUNDARY":
                            {
                                // Accepted with a warning and stored in the model-level boundary
                                // lists, just as a top-level *BOUNDARY would be.
                                ImpLog.AddWarning("Misplaced BOUNDARY keyword: within ASSEMBLY definition. Check correctness of the imported model.");
                                XBoundary boundaryitem = new XBoundary(FileReader.CurrentAttributes());
                                boundaryitem.Vcitaj(boundaryItemList);
                                boundaryList.Add(boundaryitem);
                                break;
                            }
                        case "*ENDASSEMBLY":
                            {
                                return;
                            }
                        default: ImpLog.AddErrorEx("Unsupported keyword within the *ASSEMBLY definition: " + FileReader.CurrentKey() + ".");
                            break;

                    }
                }
                else if (tip == FileReader.LineStatusEOF)
                {
                    return;
                }
            }
        }

        internal XNset GetNSet(String instname, String setname)
        {
            // An empty set name stands for all nodes: a new set is built on every call, listing
            // node IDs in TotalNodeItemList order.
            if (setname == string.Empty)
            // TO JE SZ "^" TJ "ALL NODES", I MORAM JE NAPRAVITI SVAKAKO DA SE BOUNDARY CONDITIONS direct interpretiraju
            {
                XNset total = new XNset(string.Empty, InstanceItem.TotalNodeItemList.Count);
                foreach (XNodeItem ni in InstanceItem.TotalNodeItemList)
                {
                    total.NodeIdsList.Add(ni.Id);
                }
                return total;
            }

            // Assembly-level sets are searched only when the instance name differs from this
            // instance's, which includes the empty name from a plain reference. For example, with
            // instance Part-1-1, Part-1-1.Fixed searches only the instance's sets, while Fixed
            // searches the assembly's sets first and then the instance's.
            if (instname != InstanceItem.Name)
            // external reference, need check on ASSEMBLY level definitions
            {
                foreach (XNset nsetitem in nsetList)
                {
                    if (setname == nsetitem.Name) return nsetitem;
                }
            }

            // hidden definitions within the PART are also at ASSEMBLY level (instance "local groups")
            foreach (XNset nsetitem in InstanceItem.NsetList)
            {
                if (setname == nsetitem.Name) return nsetitem;
            }

            // Callers get null when no set matches in either list.
            return null;    // not found
        }

        internal XElset GetElset(String instname, String setname)
        {
            // Same rules as GetNSet for element sets: an empty name builds a fresh set of every
            // element ID, and assembly-level sets are searched first only for a different or empty
            // instance name.
            if (setname == string.Empty)
            // "ALL ELEMENTS" set
            {
                XElset total = new XElset(string.Empty, InstanceItem.TotalNodeItemList.Count);
                foreach (XElementItem ei in InstanceItem.TotalElementItemList)
                {
                    total.ElemIdsList.Add(ei.Id);
                }
                return total;
            }

            if (instname != InstanceItem.Name)
            // external reference, need check on ASSEMBLY level definitions
            {
                foreach (XElset elsetitem in elsetList)
                {
                    if (setname == elsetitem.Name) return elsetitem;
                }
            }

            // hidden definitions within the PART are also at ASSEMBLY level (instance "local groups")
            foreach (XElset elsetitem in InstanceItem.ElsetList)
            {
                if (setname == elsetitem.Name) return elsetitem;
            }

            return null;    // not found
        }
    }
}
