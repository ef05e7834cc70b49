/*
 * Reads an INP input file into an in-memory model and then answers lookups on it. Vcitaj
 * initializes the static FileReader, runs VcitajModel over every top-level keyword and calls
 * FileReader.CleanUp whether or not parsing fails. Each keyword handler reads its own data lines
 * and writes into this object's shared material, boundary, initial-condition and step lists. A
 * file either has an explicit *PART and *ASSEMBLY, or is a flat model whose node, element and set
 * keywords are collected into a generated default part, assembly and instance. Finaliziraj must
 * run after reading, and the node, element, set and surface lookups then go through the assembly
 * and its single instance.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Inp.INP
{
    class Model
    {
        /// <summary>
        /// Null until a *ASSEMBLY keyword is read, or generated at the end of VcitajModel for a
        /// flat model; the properties and lookups below dereference it without checks.
        /// </summary>
        XAssembly assembly;
        /// <summary>
        /// The one part of the model, set by *PART or created as DEFAULT-PART by the first
        /// flat-model keyword; a second *PART is reported as an error.
        /// </summary>
        XPart partItem;
        /// <summary>
        /// Materials in file order; the subkeywords *ELASTIC, *DENSITY, *PLASTIC and *EXPANSION
        /// always fill the last entry.
        /// </summary>
        List<XMaterial> materialList;
        List<XBoundary> boundaryList;
        /// <summary>
        /// Boundary data rows from every *BOUNDARY outside a step, including ones placed inside
        /// *ASSEMBLY; the first step inherits this list.
        /// </summary>
        List<XBoundaryItem> boundaryItemList;
        List<XInitialCondition> initialConditionList;
        List<XStep> stepList;

        /// <summary>
        /// One-element list reused as the result whenever a set reference is a single ID, for both
        /// node and element lookups, so each such call overwrites the list returned by the previous
        /// one; callers must finish with it before the next lookup.
        /// </summary>
        List<int> singleItemList;

        internal Model()
        {
            partItem = null;
            materialList = new List<XMaterial>();
            boundaryList = new List<XBoundary>();
            boundaryItemList = new List<XBoundaryItem>();
            initialConditionList = new List<XInitialCondition>();
            stepList = new List<XStep>();
            // Capacity and the single slot are set up once here, so the set-reference lookups only
            // overwrite index 0.
            singleItemList = new List<int>(1);
            singleItemList.Add(0);
        }

        /// <summary>
        /// Entry point for reading: FileReader is initialized before parsing and cleaned up
        /// afterwards. On any exception the reader is cleaned up and the same exception object is
        /// thrown again to the caller.
        /// </summary>
        internal void Vcitaj(String file)
        {
            try
            {
                FileReader.Initialize(file);
                VcitajModel();
                FileReader.CleanUp();
            }
            catch (Exception ex)
            {
                FileReader.CleanUp();
                throw ex;
            }
        }

        void VcitajModel()
        {
            // Becomes true at the first flat-model keyword; it makes the default part be created
            // once and triggers the generated assembly after the loop.
            bool haspartinstanceonthefly = false;
            while (true)
            {
                // Only keyword lines are dispatched here; data rows no handler consumed are
                // skipped. Handlers such as XBoundary.Vcitaj put back the keyword line that ends
                // their data, so this loop reads it next.
                int tip = FileReader.CheckGetNextLine();
                if (tip == FileReader.LineStatusEOF) break;
                if (tip == FileReader.NEW_KEYWORD)
                {
                    switch (FileReader.CurrentKey())
                    {
                        case "*PART":
                            {
                                // A second *PART is an error; this is also reached when flat-model
                                // keywords came first, since those already created the default
                                // part.
                                if (partItem != null) ImpLog.AddErrorEx("Only one PART is allowed within the ASSEMBLY.");
                                partItem = new XPart(FileReader.CurrentAttributes());
                                // The part reads its own body with access to the shared material
                                // list.
                                partItem.Vcitaj(materialList);
                                break;
                            }
                        case "*ASSEMBLY":
                            {
                                if (assembly != null) ImpLog.AddErrorEx("There can be only one ASSEMBLY.");
                                assembly = new XAssembly(FileReader.CurrentAttributes());
                                // The assembly gets the part read so far, so *PART must come
                                // before *ASSEMBLY for the instance to get a non-null part; it
                                // also gets the model-level boundary lists, where a *BOUNDARY
                                // inside the assembly is stored.
                                assembly.Vcitaj(partItem, boundaryList, boundaryItemList);
                                break;
                            }
                        case "*MATERIAL":
                            {
                                XMaterial materialitem = new XMaterial(FileReader.CurrentAttributes());
                                // Ids are 1-based in file order: the first *MATERIAL gets Id 1,
                                // the third gets 3.
                                materialitem.Id = materialList.Count + 1;
                                materialList.Add(materialitem);
                                break;
                            }
                        case "*ELASTIC":
                            {
                                XElastic elasticitem = new XElastic(FileReader.CurrentAttributes());
                                // Each material subkeyword attaches to the most recent *MATERIAL;
                                // with no material read yet, index -1 makes List throw
                                // ArgumentOutOfRangeException.
                                elasticitem.Vcitaj(materialList[materialList.Count - 1]);
                                break;
                            }
                        case "*DENSITY":
                            {
                                XDensity densityitem = new XDensity(FileReader.CurrentAttributes());
                                densityitem.Vcitaj(materialList[materialList.Count - 1]);
                                break;
                            }
                        case "*PLASTIC":
                            {
                                XPlastic plasticitem = new XPlastic(FileReader.CurrentAttributes());
                                plasticitem.Vcitaj(materialList[materialList.Count - 1]);
                                break;
                            }
                        case "*EXPANSION":
                            {
                                XExpansion expansionitem = new XExpansion(FileReader.CurrentAttributes());
                                expansionitem.Vcitaj(materialList[materialList.Count - 1]);
                                break;
                            }
                        case "*BOUNDARY":
                            {
                                XBoundary boundaryitem = new XBoundary(FileReader.CurrentAttributes());
                                // Data rows go into the shared model-level item list, while the
                                // keyword object, with its OP=NEW flag, is kept separately in
                                // boundaryList.
                                boundaryitem.Vcitaj(boundaryItemList);
                                boundaryList.Add(boundaryitem);
                                break;
                            }
                        case "*INITIALCONDITIONS":
                            {
                                XInitialCondition initialconditionitem = new XInitialCondition(FileReader.CurrentAttributes());
                                initialconditionitem.Vcitaj();
                                initialConditionList.Add(initialconditionitem);
                                break;
                            }
                        case "*STEP":
                            {
                                XStep stepitem = new XStep(FileReader.CurrentAttributes());
                                // The step reads its own data first; the inherited lists are
                                // passed to it only afterwards.
                                stepitem.Vcitaj();
                                // The first step inherits only the model-level boundary rows; each
                                // later step inherits the previous step's boundary, CLOAD, DSLOAD,
                                // DLOAD and temperature item lists, so this state carries forward
                                // step by step.
                                if (stepList.Count == 0)
                                {
                                    stepitem.AddPreviousBoundaryList(boundaryItemList);
                                }
                                else
                                {
                                    stepitem.AddPreviousBoundaryList(stepList[stepList.Count - 1].BoundaryItemList);
                                    stepitem.AddPreviousCloadList(stepList[stepList.Count - 1].CloadItemList);
                                    stepitem.AddPreviousDsloadList(stepList[stepList.Count - 1].DsloadItemList);
                                    stepitem.AddPreviousDloadList(stepList[stepList.Count - 1].DloadItemList);
                                    stepitem.AddPreviousTemperatureList(stepList[stepList.Count - 1].TemperatureItemList);
                                }
                                stepList.Add(stepitem);
                                break;
                            }
                        case "*INCLUDE":
                            {
                                XInclude inc = new XInclude(FileReader.CurrentAttributes());
                                inc.Preusmeri();
                                break;
                            }
                        case "*SYSTEM":
                        case "*NODE":
                        case "*ELEMENT":
                        case "*NSET":
                        case "*ELSET":
                        case "*SOLIDSECTION":
                        case "*SURFACE":
                        case "*TRANSFORM":
                        case "*ORIENTATION":
                            {
                                if (!haspartinstanceonthefly)
                                {
                                    // Mixing an explicit *PART with flat-model keywords is
                                    // rejected.
                                    if (partItem != null) ImpLog.AddErrorEx("Unsupported INP format. Please contact support.");
                                    partItem = new XPart("NAME=DEFAULT-PART");//no material subkeywords are written
                                    haspartinstanceonthefly = true;
                                }
                                // The part reads the current keyword and its data itself.
                                partItem.VcitajFlatModelKeyword();
                                break;
                            }
                        default:
                            {
                                // Unknown top-level keywords are only logged; their data rows are
                                // then skipped by the loop above.
                                ImpLog.AddSkipNotice("Model keyword: " + FileReader.CurrentKey());
                                break;
                            }
                    }
                }
            }
            // For a flat model, a default assembly holding one instance of the default part is
            // built, and its nodes are processed before its elements. An explicit *ASSEMBLY in the
            // same file is an error.
            if (haspartinstanceonthefly)
            // not real part assemblies write this so add it
            {
                if (assembly != null) ImpLog.AddErrorEx("Unsupported INP format. Please contact support.");
                assembly = new XAssembly("NAME=DEFAULT-ASSEMBLY");
                assembly.InstanceItem = new XInstance("NAME=DEFAULT-INSTANCE,PART=DEFAULT-PART", partItem);
                assembly.InstanceItem.ProcessNodes();
                assembly.InstanceItem.ProcessElements();
            }
        }

        /// <summary>
        /// Must be called after Vcitaj: checks that a part, an assembly, at least one material and
        /// at least one step were read, then has the single instance assign materials from the
        /// list.
        /// </summary>
        internal void Finaliziraj()
        {
            if (partItem == null) ImpLog.AddErrorEx("No PART present.");
            if (assembly == null) ImpLog.AddErrorEx("No ASSEMBLY present.");
            if (materialList.Count == 0) ImpLog.AddErrorEx("No MATERIAL present.");
            if (stepList.Count == 0) ImpLog.AddErrorEx("No STEP present (missing load case data).");

            assembly.InstanceItem.AssignMaterials(materialList);
        }

        /// <summary>
        /// These properties read from the assembly's single instance, so they are valid only after
        /// a read that produced an assembly and an instance.
        /// </summary>
        internal List<XNodeItem> TotalNodesList
        {
            get { return assembly.InstanceItem.TotalNodeItemList; }
        }

        internal List<string> ElementTypesList
        {
            get { return assembly.InstanceItem.ElementTypes.KeyList; }
        }

        internal List<XElementItem> TotalElementsList
        {
            get { return assembly.InstanceItem.TotalElementItemList; }
        }

        internal List<XMaterial> TotalMaterialsList
        {
            get { return materialList; }
        }

        internal List<XInitialCondition> InitialConditionList
        {
            get { return initialConditionList; }
        }

        internal List<XStep> StepList
        {
            get { return stepList; }
        }

        /// <summary>
        /// Resolves a set reference through SRReader. A plain number such as 253, or a dotted
        /// reference whose last part is a number such as Inst.12, returns that single ID in the
        /// shared one-element list. Otherwise the named node set is looked up via the assembly, and
        /// an empty name there yields every node.
        /// </summary>
        internal List<int> NodeIdsBySetRef(string setref)
        {
            SRReader.Analyze(setref);
            if (SRReader.IsPureIndex | SRReader.IsIndexedItem)
            // 1) Set reference can be a single FEMM ID, such as *CLOAD, 253. Then 253 is the FEMM node ID.
            {
                singleItemList[0] = SRReader.ItemIndex;
                return singleItemList;
            }
            return assembly.GetNSet(SRReader.InstanceName, SRReader.SetName).NodeIdsList;
        }

        /// <summary>
        /// Same resolution for element sets: a single ID comes back in the same shared list used by
        /// node lookups, otherwise GetElset supplies the element IDs.
        /// </summary>
        internal List<int> ElementIdsBySetRef(string setref)
        {
            SRReader.Analyze(setref);
            if (SRReader.IsPureIndex | SRReader.IsIndexedItem)
            // 1) Set reference can be a single FEMM ID, such as *CLOAD, 253. Then 253 is the FEMM node ID.
            {
                singleItemList[0] = SRReader.ItemIndex;
                return singleItemList;
            }
            return assembly.GetElset(SRReader.InstanceName, SRReader.SetName).ElemIdsList;
        }

        /// <summary>
        /// Searches assembly-level surfaces before the instance's and returns the first whose name
        /// equals srfref exactly, with no splitting of an instance prefix. If none matches, the
        /// error goes to ImpLog.AddErrorEx.
        /// </summary>
        internal XSurface SurfaceByRef(string srfref)
        {
            foreach(XSurface sitem in assembly.SurfaceList)
            {
                if (srfref == sitem.Name) return sitem;
            }
            foreach (XSurface sitem in assembly.InstanceItem.SurfaceList)
            {
                if (srfref == sitem.Name) return sitem;
            }
            ImpLog.AddErrorEx("Could not find surface: " + srfref);
            return null;    // not repeating unnecessarily, just for compiler-sake, we never get here
        }

        /// <summary>
        /// NodeMap is indexed by node ID minus one and holds a 1-based position in
        /// TotalNodeItemList. For example, node ID 5 reads NodeMap[4]; if that holds 2, the item at
        /// index 1 is returned.
        /// </summary>
        internal XNodeItem GetNodeItemById(int nodeid)
        {
            int idinlist = assembly.InstanceItem.NodeMap[nodeid - 1];
            return assembly.InstanceItem.TotalNodeItemList[idinlist - 1];
        }
    }
}
