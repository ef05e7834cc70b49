/*
 * Converts one FNF model file into a set of FEMM files: a mesh file, one geometry file, and one
 * boundary-condition file for each ordinary load case. ImportToFemm loads and indexes the FNF
 * model into the fnfModel field. It then runs the mesh, geometry and load-case stages in turn;
 * each builds its own FEMM.Model objects from the shared fnfModel and saves them under the
 * femmFileNameRoot prefix. Load cases flagged as geometry-export cases feed only the geometry
 * file, while every other case becomes a separate LCase file whose path is collected for
 * GetFemmLCFileNames. Progress and problems go to the static ImpLog, which the constructor resets
 * and ImportToFemm writes out on both success and failure.
 */
using System;
using System.IO;
using System.Collections.Generic;
using FEMM = ZenreNo.Femm.FEMM;
using FNF = ZenreNo.Fnf.FNF;

namespace ZenreNo.Fnf
{
    public class Engine
    {
        /// <summary>
        /// Path of the FNF input; it is also the base of the log file name and is quoted in the
        /// no-load-case error.
        /// </summary>
        private string fnfBaseFileName;
        /// <summary>
        /// Parsed FNF model, non-null only while ImportToFemm runs; every private stage reads it.
        /// </summary>
        private FNF.Model fnfModel;
        /// <summary>
        /// Prefix for output paths: workdir joined with "Model". Stage file names are appended to
        /// it directly, so workdir "out" gives out/ModelMesh.femm.
        /// </summary>
        private string femmFileNameRoot;
        /// <summary>
        /// Paths of the written load-case files in LCase number order, filled by
        /// CreateAndOutputLoadCases.
        /// </summary>
        private List<string> femmLCFileNames;

        public Engine(string fnffile, string workdir)
        {
            // ImpLog is static, so this clears messages and warnings left by any earlier Engine
            // and points the log at the input path plus ".implog.txt".
            ImpLog.SetFileName(fnffile);
            fnfBaseFileName = fnffile;
            femmFileNameRoot = Path.Combine(workdir, "Model");
            femmLCFileNames = new List<string>();
        }

        public void ImportToFemm()
        {
            try
            {
                ImpLog.AddInfo("IMPORT START OF: " + Path.GetFileName(fnfBaseFileName));

                // A fresh model is loaded on every call, and the dispatch tables are built before
                // any stage because ImportAndOutputMesh and LoadFnfElements read them.
                fnfModel = new FNF.Model();
                fnfModel.Vcitaj(fnfBaseFileName);
                fnfModel.IndexNodes();
                fnfModel.IndexElems();
                fnfModel.KreirajDispatchTabele();

                // Each stage saves its file before the next one starts, so an exception in a later
                // stage leaves the earlier files on disk.
                ImportAndOutputMesh();
                CreateAndOutputGeometry();
                CreateAndOutputLoadCases();

                // Dropping the reference and forcing a collection lets the parsed model be
                // reclaimed once the files are written.
                fnfModel = null;
                GC.Collect();

                ImpLog.AddInfo("END OF IMPORT.");
                ImpLog.WriteToFile();
            }
            catch (Exception e)
            {
                // The model is released the same way on failure, the message is logged and the log
                // file written, and the exception is rethrown with its stack trace intact.
                // Per-case failures never reach this point, because CreateAndOutputLoadCases
                // catches them itself.
                fnfModel = null;
                GC.Collect();

                ImpLog.AddInfo(e.Message);
                ImpLog.AddInfo("ERROR - END OF IMPORT.");
                ImpLog.WriteToFile();

                throw;
            }
        }

        public List<string> GetFemmLCFileNames()
        {
            // Returns the live list, not a copy; it holds only non-geometry cases, including those
            // saved with Error status.
            return femmLCFileNames;
        }

        public List<string> GetWarningMessages()
        {
            // ImpLog is static, so this covers everything logged since the last SetFileName, that
            // is, since the latest Engine was constructed.
            return ImpLog.WarningMessages();
        }

        //-------------------------- mesh ------------------------------
        private void ImportAndOutputMesh()
        {
            FEMM.Model femmModel = new FEMM.Model();
            femmModel.Name = "Mesh";

            LoadFnfNodes(femmModel);

            int numdispatch, sourceid;
            string fileNameMesh;

            // One FEMM element type is added per (type id, property id) dispatch entry, in table
            // order, so the n-th added type lines up with dispatch id n that LoadFnfElements
            // stores in TypId. Only the first id of the pair selects the FNF element type whose
            // Code is copied.
            for (int i = 0; i < fnfModel.DispatchElemTypesProp.NumberOfEntries; i++)
            {
                fnfModel.DispatchElemTypesProp.GetSourceIds(i, out numdispatch, out sourceid);
                FNF.XElemType fnfElemType = fnfModel.GetElemTypeById(numdispatch);
                FEMM.XElementType femmElemType = femmModel.AddElementType();
                femmElemType.Code = fnfElemType.Code;
                femmElemType.Configure();
            }

            // Elements are added after nodes and types; their TypId and MatId are dispatch
            // positions, not FNF ids.
            LoadFnfElements(femmModel);

            femmModel.AddMaterialType();

            // Materials follow the material dispatch table order, matching the MatId values
            // written by LoadFnfElements.
            LoadFnfMaterials(femmModel);

            LoadFnfCSystems(femmModel);

            fileNameMesh = femmFileNameRoot + "Mesh.femm";
            femmModel.SaveMeshToFile(fileNameMesh); // output Mesh
        }

        private void LoadFnfNodes(FEMM.Model femmModel)
        {
            // Nodes keep their FNF ids, which are the same ids that element node lists refer to in
            // LoadFnfElements.
            foreach (FNF.XNode fnfnode in fnfModel.NodeList)
            {
                FEMM.XNode node = femmModel.AddNode();
                node.Id = fnfnode.Id;
                node.X = fnfnode.X;
                node.Y = fnfnode.Y;
                node.Z = fnfnode.Z;
            }
        }

        private void LoadFnfElements(FEMM.Model femmModel)
        {
            int numnodes;

            foreach (FNF.XElem fnfelem in fnfModel.ElemList)
            {
                // Each FEMM element is sized from the node count of its FNF element, so models
                // with mixed element sizes keep their per-element node counts.
                numnodes = fnfelem.Nodes.Length;

                FEMM.XElement femmElem = femmModel.AddElement(numnodes);

                femmElem.Id = fnfelem.Id;
                // If an element's (type, property) pair or material is not in the tables,
                // GetDispatchId throws "Dispatch table inquiry error." and the whole import
                // aborts.
                femmElem.TypId = fnfModel.DispatchElemTypesProp.GetDispatchId(fnfelem.TypeId, fnfelem.PropId);
                femmElem.MatId = fnfModel.DispatchMaterials.GetDispatchId(fnfelem.MatId);
               
                for (int i = 0; i < numnodes; i++)
                {
                    femmElem.ENodes[i] = fnfelem.Nodes[i];
                }
            }
        }

        private void LoadFnfMaterials(FEMM.Model femmModel)
        {
            int fnfsrcid;
            for (int i = 0; i < fnfModel.DispatchMaterials.NumberOfEntries; i++)
            {
                // Index i is 0-based, while the matching dispatch id is i + 1.
                fnfModel.DispatchMaterials.GetSourceId(i, out fnfsrcid);
                FNF.XMaterial fnfMat = fnfModel.GetMaterialById(fnfsrcid);
                FEMM.XMaterial femmMat = femmModel.AddMaterial();

                femmMat.Name = fnfMat.Name;
                femmMat.ElaM = fnfMat.ElaM;
                femmMat.PoissR = fnfMat.PoissR;
                femmMat.MasDen = fnfMat.MasDen;
                femmMat.ThExp = fnfMat.ThExp;
            }
        }

        private void LoadFnfCSystems(FEMM.Model femmModel)
        {
            FNF.XCoordSys fnfcsys;
            FEMM.XCSystem femmCSys;
            for (int k = 0; k < fnfModel.CoordSysList.Count; k++)
            {
                fnfcsys = fnfModel.CoordSysList[k];
                femmCSys = femmModel.AddCSystem();
                femmCSys.Id = fnfcsys.Id;
                femmCSys.Name = fnfcsys.Name;
                femmCSys.CsType = fnfcsys.TypeId;
                // The X, Y and Z axis vectors become E1, E2 and E3, copied component by component
                // together with the origin. The Id is kept so that loads can refer to the system
                // through CSysId.
                for (int el = 0; el < 3; el++)
                {
                    femmCSys.E1[el] = fnfcsys.XVec[el];
                    femmCSys.E2[el] = fnfcsys.YVec[el];
                    femmCSys.E3[el] = fnfcsys.ZVec[el];
                    femmCSys.Origin[el] = fnfcsys.Origin[el];
                }
            }
        }

        //-------------------------- geometry ------------------------------
        private void CreateAndOutputGeometry()
        {
            FEMM.Model femmModel = new FEMM.Model();
            femmModel.Name = "Geo1";
            // All geometry-export cases are merged into one model saved as Geo1. A single
            // IdProvider is shared across them, so the same surface name in two cases gets the
            // same surface number.
            IdProvider surfIdStore = new IdProvider();

            int caseID;
            string geometryFileName;

            // Cases are visited in list order, which fixes the order in which surface names are
            // first seen and therefore their numbers.
            for (int i = 0; i < fnfModel.ConCaseList.Count; i++)
            {
                if (fnfModel.ConCaseList[i].IsGeometryExportCase())
                {
                    caseID = fnfModel.ConCaseList[i].Id;
                    AddGeoExpCaseById(caseID, femmModel, surfIdStore);
                }
            }

            geometryFileName = femmFileNameRoot + "Geo1.femm";
            femmModel.SaveGeoToFile(geometryFileName);
        }

        private void AddGeoExpCaseById(int concaseid, FEMM.Model femmModel, IdProvider surfIdStore)
        {
            // Only pressure loads of the case are exported; any other load type in a
            // geometry-export case is ignored without a message.
            foreach (FNF.XLoad load in fnfModel.LoadList)
            {
                if (load.CaseId == concaseid)
                {
                    FNF.XLoadType ltype = fnfModel.GetLoadTypeById(load.TypeId);

                    if (ltype.IsPressure())
                    {
                        ImportGeoSurface(femmModel, load, ltype, surfIdStore);
                    }
                }
            }
        }

        private void ImportGeoSurface(FEMM.Model geoModel, FNF.XLoad load, FNF.XLoadType loadtype, IdProvider surfIdStore)
        {
            // Column 0 of each row is the FNF surface id and column 1 a surface name that is
            // renumbered; no value column is read.
            if (!loadtype.IsScalar())
            {
                throw new Exception("Unsupported geometry export load case. Id = " + load.Id.ToString());
            }

            foreach (FNF.XLoadVal datarow in load.ValueDataList)
            {
                if (loadtype.HasFacePlacement())
                {
                    // swap the surface Ids - replace the FNF surface id string with sequential number
                    int surfnum = surfIdStore.GetKeyId(datarow.StrAt(1));
                    // Names are numbered 1, 2, 3 and so on in first-seen order across all cases.
                    // The 65th distinct name throws and ends the import, while repeating a known
                    // name never throws.
                    if (surfnum > 64)
                    {
                        throw new Exception("Bad geometry export load case data. A maximum of 64 surfaces can be exported.");
                    }

                    // The face pair list alternates element id and 1-based FNF face number. For
                    // example, [120, 3, 121, 1] gives two items: element 120 with face FaceMap[2]
                    // and element 121 with face FaceMap[0].
                    List<int> pl = fnfModel.GetSurfaceById(datarow.IntAt(0)).GetFacePairList();
                    int n = pl.Count;
                    for (int k = 0; k < n; k += 2)
                    {
                        FNF.XElem fnfelem = fnfModel.GetElemById(pl[k]);
                        FNF.XElemType fnfElemType = fnfModel.GetElemTypeById(fnfelem.TypeId);
                        FEMM.XEFaceSetItem femmEFace = geoModel.AddEFaceSetItem();
                        femmEFace.SurfaceId = surfnum;
                        femmEFace.ElemId = pl[k];
                        femmEFace.EFaceId = fnfElemType.FaceMap[pl[k + 1] - 1];
                    }
                }
                else
                {
                    throw new Exception("Unsupported geometry export load case. Id = " + load.Id.ToString());
                }
            }
        }

        //-------------------------- load cases ------------------------------
        private void CreateAndOutputLoadCases()
        {
            // The check counts all cases, so a file with only geometry-export cases passes and
            // simply produces no LCase files.
            if (fnfModel.ConCaseList.Count == 0)
            {
                throw new Exception("No load cases present in: " + fnfBaseFileName);
            }

            // lcidx counts only non-geometry cases, so LCase numbers run 1, 2, 3 without gaps even
            // when geometry cases are interleaved.
            int lcidx = 0;

            for (int i = 0; i < fnfModel.ConCaseList.Count; i++)
            {
                if (fnfModel.ConCaseList[i].IsGeometryExportCase())
                {
                    // skip geometry export cases here ...
                }
                else
                {
                    // create FEMM load case ...
                    lcidx++;

                    FEMM.Model femmCase = new FEMM.Model();
                    femmCase.Name = "LC_" + fnfModel.ConCaseList[i].Name;
                    femmCase.ModelStatus = FEMM.Model.ModelStatusTypes.Ok;
                    string caseFileName;

                    // A failure in one case does not stop the others. The model is marked Error,
                    // the warnings name the case by its LCase number, and the file is still saved
                    // with whatever entries were added before the exception.
                    try
                    {
                        int caseID = fnfModel.ConCaseList[i].Id;
                        CreateCaseById(femmCase, caseID);
                    }
                    catch (Exception e)
                    {
                        femmCase.ModelStatus = FEMM.Model.ModelStatusTypes.Error;
                        ImpLog.AddWarning("Problematic import of load case: " + lcidx.ToString() + ".");
                        ImpLog.AddWarning(e.Message);
                    }

                    // The "0000" format pads to four digits, so the third case becomes
                    // ModelLCase0003.femm; the path is recorded even for failed cases.
                    caseFileName = femmFileNameRoot + "LCase" + lcidx.ToString("0000") + ".femm";
                    femmCase.SaveBCToFile(caseFileName); // output BC file
                    femmLCFileNames.Add(caseFileName);
                }
            }
        }

        private void CreateCaseById(FEMM.Model femmModel, int concaseid)
        {
            // Loads are matched to the case by CaseId and converted in LoadList order. The first
            // matching test in the chain picks the handler, moment loads are dropped silently, and
            // any unrecognised type throws, failing the whole case.
            foreach (FNF.XLoad load in fnfModel.LoadList)
            {
                if (load.CaseId == concaseid)
                {
                    FNF.XLoadType ltype = fnfModel.GetLoadTypeById(load.TypeId);

                    if (ltype.IsDisplacement())
                    {
                        ImportBCDisp(femmModel, load, ltype);
                    }
                    else if (ltype.IsMoment())
                    {
                        // moments are not supported
                    }
                    else if (ltype.IsForce())
                    {
                        ImportForce(femmModel, load, ltype);
                    }
                    else if ((ltype.IsPressure()))
                    {
                        ImportDSLoadPressure(femmModel, load, ltype);
                    }
                    else if (ltype.IsTotalForce())
                    {
                        ImportDSLoadRFTraction(femmModel, load, ltype);
                    }
                    else if (ltype.IsAcceleration() || ltype.IsAngularVelocity())
                    {
                        ImportDBLoad(femmModel, load, ltype);
                    }
                    else if (ltype.IsTemperature())
                    {
                        ImportTemp(femmModel, load, ltype);
                    }
                    else
                    {
                        throw new Exception("Unsupported load. Id = " + load.Id.ToString());
                    }
                }
            }
        }

        private void ImportBCDisp(FEMM.Model caseModel, FNF.XLoad load, FNF.XLoadType loadtype)
        {
            if (!loadtype.IsVec6Maskable())
            {
                throw new Exception("Unsupported load. Id = " + load.Id.ToString());
            }

            // The node list is rebuilt for each row from its placement: a single node id in column
            // 0, the node list of the edge in column 0, or the nodes of every face of the surface
            // in column 0.
            List<int> nodelist = new List<int>();

            foreach (FNF.XLoadVal datarow in load.ValueDataList)
            {
                nodelist.Clear();

                if (loadtype.HasNodePlacement())
                {
                    nodelist.Add(datarow.IntAt(0));
                }
                else if (loadtype.HasEdgePlacement())
                {
                    nodelist = fnfModel.GetEdgeById(datarow.IntAt(0)).GetNodeList();
                }
                else if (loadtype.HasFacePlacement())
                {
                    List<int> pl = fnfModel.GetSurfaceById(datarow.IntAt(0)).GetFacePairList();
                    int n = pl.Count;
                    for (int k = 0; k < n; k += 2)
                    {
                        FNF.XElem fnfelem = fnfModel.GetElemById(pl[k]);
                        FNF.XElemType fnfElemType = fnfModel.GetElemTypeById(fnfelem.TypeId);

                        int fnfElemFaceId = pl[k + 1];
                        // FaceNodes is indexed by FNF face number minus one and holds 1-based
                        // positions in the element's node array. If face 2's row is [1, 4, 3], the
                        // ids used are Nodes[0], Nodes[3] and Nodes[2]. A node shared by several
                        // faces is added once per face, giving repeated records.
                        int nnodes = fnfElemType.FaceNodes.GetLength(1);
                        for (int i = 0; i < nnodes; i++)
                        {
                            int posinelem = fnfElemType.FaceNodes[fnfElemFaceId - 1, i];
                            int nodeid = fnfelem.Nodes[posinelem - 1];
                            nodelist.Add(nodeid);
                        }
                    }
                }

                float dispval;
                float defval = 0;
                int nodefixdof;
                // This placeholder is never added to the case. The first masked dof of each node
                // always replaces it through AddBCDisp before any merge touches it.
                FEMM.XBCDisp femmObject=new FEMM.XBCDisp();

                foreach (int nodeid in nodelist)
                {
                    // colpos counts masked dofs and also serves as the value column, so the j-th
                    // masked dof reads column j; column 0 holds the placement id.
                    int colpos = 0;
                    for (int k = 1; k <= load.Mask.Length; k++)
                    {
                        if (load.Mask[k - 1])
                        {
                            colpos++;
                            nodefixdof = FEMM.XNode.NodeFixCodeForDofId(k);
                            dispval = datarow.FltAt(colpos);

                            // Consecutive masked dofs with equal values share one record whose
                            // NodeFixCode ORs their dof codes, and a changed value starts a new
                            // record. Mask on dofs 1-3 with values 0, 0, 0.5 gives one record for
                            // dofs 1 and 2 (Disp 0) and one for dof 3. Values 0, 0.5, 0 give three
                            // records. The colpos > 1 test stops defval from the previous node
                            // merging into a new node.
                            if ((colpos > 1) & (dispval == defval))
                            {
                                femmObject.NodeFixCode = femmObject.NodeFixCode | nodefixdof;
                            }
                            else
                            {
                                femmObject = caseModel.AddBCDisp();
                                femmObject.NodId = nodeid;
                                femmObject.CSysId = load.CSysId;
                                femmObject.NodeFixCode = nodefixdof;
                                femmObject.Disp = dispval;
                            }
                            defval = dispval;
                        }
                    }
                }
            }
        }

        private void ImportForce(FEMM.Model caseModel, FNF.XLoad load, FNF.XLoadType loadtype)
        {
            if (!loadtype.IsVec())
            {
                throw new Exception("Unsupported load. Id = " + load.Id.ToString());
            }

            foreach (FNF.XLoadVal datarow in load.ValueDataList)
            {
                // Zero-vector rows produce no loads; the vector components are taken from columns
                // 1 to 3.
                if (!datarow.IsZeroVector())
                {
                    float[] vec = new float[3];
                    for (int i = 0; i < 3; i++)
                    {
                        vec[i] = datarow.FltAt(1 + i);
                    }

                    if (loadtype.HasNodePlacement())
                    {
                        FEMM.XCLoad cload = caseModel.AddCLoad();
                        cload.NodId = datarow.IntAt(0);
                        cload.CSysId = load.CSysId;
                        for (int i = 0; i < 3; i++)
                        {
                            cload.FVec[i] = vec[i];
                        }
                    }
                    else if (loadtype.HasEdgePlacement())
                    {
                        int edgeid = datarow.IntAt(0);
                        List<int> nodelist = fnfModel.GetEdgeById(edgeid).GetNodeList();
                        // An edge load is spread over its segments. For each consecutive node
                        // pair, half of EdgeLength for that pair scales the vector, and the result
                        // goes to both end nodes as separate CLoads. With EdgeLength 2 and 4, the
                        // first node gets vec*1, the middle node gets vec*1 and vec*2, and the
                        // last node gets vec*2.
                        for (int ni = 0; ni < nodelist.Count - 1; ni++)
                        {
                            float weight = fnfModel.EdgeLength(nodelist[ni], nodelist[ni + 1]) / 2;
                            FEMM.XCLoad cload = caseModel.AddCLoad();
                            cload.NodId = nodelist[ni];
                            cload.CSysId = load.CSysId;
                            for (int i = 0; i < 3; i++)
                            {
                                cload.FVec[i] = vec[i] * weight;
                            }
                            cload = caseModel.AddCLoad();
                            cload.NodId = nodelist[ni + 1];
                            cload.CSysId = load.CSysId;
                            for (int i = 0; i < 3; i++)
                            {
                                cload.FVec[i] = vec[i] * weight;
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("Unsupported load. Id = " + load.Id.ToString());
                    }
                }
            }
        }

        private void ImportDSLoadPressure(FEMM.Model caseModel, FNF.XLoad load, FNF.XLoadType loadtype)
        {
            if (!loadtype.IsScalar())
            {
                throw new Exception("Unsupported load. Id = " + load.Id.ToString());
            }

            foreach (FNF.XLoadVal datarow in load.ValueDataList)
            {
                // Zero-valued rows are skipped.
                if (!datarow.IsZeroScalar())
                {
                    if (loadtype.HasElementFacePlacement())
                    {
                        int elemid = datarow.IntAt(0);
                        int elemfaceid = datarow.IntAt(1);
                        FNF.XElem fnfelem = fnfModel.GetElemById(elemid);
                        FNF.XElemType fnfElemType = fnfModel.GetElemTypeById(fnfelem.TypeId);
                        FEMM.XDSLoad femmDSLoad = caseModel.AddDSLoad();
                        // TypId -1 with an inline Value marks a pressure given per element face,
                        // with no shared load type. The FNF face number in column 1 is mapped
                        // through FaceMap, and the pressure comes from column 2.
                        femmDSLoad.TypId = -1;
                        femmDSLoad.ElemId = elemid;
                        femmDSLoad.FaceId = fnfElemType.FaceMap[elemfaceid - 1];
                        femmDSLoad.Value = datarow.FltAt(2);
                    }
                    else if (loadtype.HasFacePlacement())
                    {
                        // For surface placement, each row gets its own "P" load type holding the
                        // pressure from column 1. Every face of the surface refers to that type by
                        // Id and carries no value of its own.
                        FEMM.XDSLoadType femmDSLoadType = caseModel.AddDSLoadType();
                        femmDSLoadType.Code = "P";
                        femmDSLoadType.Value = datarow.FltAt(1);
                        List<int> pl = fnfModel.GetSurfaceById(datarow.IntAt(0)).GetFacePairList();
                        int n = pl.Count;
                        for (int k = 0; k < n; k += 2)
                        {
                            FNF.XElem fnfelem = fnfModel.GetElemById(pl[k]);
                            FNF.XElemType fnfElemType = fnfModel.GetElemTypeById(fnfelem.TypeId);
                            FEMM.XDSLoad femmDSLoad = caseModel.AddDSLoad();
                            femmDSLoad.TypId = femmDSLoadType.Id;
                            femmDSLoad.ElemId = pl[k];
                            femmDSLoad.FaceId = fnfElemType.FaceMap[pl[k + 1] - 1];
                        }
                    }
                    else
                    {
                        throw new Exception("Unsupported load. Id = " + load.Id.ToString());
                    }
                }
            }
        }

        private void ImportDSLoadRFTraction(FEMM.Model caseModel, FNF.XLoad load, FNF.XLoadType loadtype)
        {
            if (!loadtype.IsVec())
            {
                throw new Exception("Unsupported load. Id = " + load.Id.ToString());
            }
            foreach (FNF.XLoadVal datarow in load.ValueDataList)
            {
                if (!datarow.IsZeroVector())
                {
                    if (loadtype.HasFacePlacement())
                    {
                        FEMM.XDSLoadType femmDSLoadType = caseModel.AddDSLoadType();
                        femmDSLoadType.Code = "RFT";
                        femmDSLoadType.CSysId = load.CSysId;
                        float xc = datarow.FltAt(1);
                        float yc = datarow.FltAt(2);
                        float zc = datarow.FltAt(3);
                        // The vector in columns 1 to 3 is stored as a magnitude plus a unit
                        // direction, so (3, 0, 4) gives Value 5 and DVec (0.6, 0, 0.8). The magn >
                        // 0 test avoids dividing by zero and leaves DVec as created.
                        float magn = (float)Math.Sqrt(xc * xc + yc * yc + zc * zc);
                        femmDSLoadType.Value = magn;
                        if (magn > 0)
                        {
                            femmDSLoadType.DVec[0] = xc / magn;
                            femmDSLoadType.DVec[1] = yc / magn;
                            femmDSLoadType.DVec[2] = zc / magn;
                        }
                        List<int> pl = fnfModel.GetSurfaceById(datarow.IntAt(0)).GetFacePairList();
                        int n = pl.Count;
                        for (int k = 0; k < n; k += 2)
                        {
                            FNF.XElem fnfelem = fnfModel.GetElemById(pl[k]);
                            FNF.XElemType fnfElemType = fnfModel.GetElemTypeById(fnfelem.TypeId);
                            FEMM.XDSLoad femmDSLoad = caseModel.AddDSLoad();
                            femmDSLoad.TypId = femmDSLoadType.Id;
                            femmDSLoad.ElemId = pl[k];
                            femmDSLoad.FaceId = fnfElemType.FaceMap[pl[k + 1] - 1];
                        }
                    }
                    else
                    {
                        throw new Exception("Unsupported load. Id = " + load.Id.ToString());
                    }
                }
            }
        }

        private void ImportDBLoad(FEMM.Model caseModel, FNF.XLoad load, FNF.XLoadType loadtype)
        {
            if (!loadtype.IsVec())
            {
                throw new Exception("Unsupported load. Id = " + load.Id.ToString());
            }
            foreach (FNF.XLoadVal datarow in load.ValueDataList)
            {
                if (!datarow.IsZeroVector())
                {
                    if (loadtype.HasBodyPlacement())
                    {
                        // Body values come from columns 0 to 2, since there is no placement id.
                        // Acceleration is negated, so (0, 0, 9.81) gives Value 9.81 and DVec (0,
                        // 0, -1); angular velocity keeps its sign.
                        int sign = 1;
                        FEMM.XDBLoadType femmDBLoadType = caseModel.AddDBLoadType();
                        if (loadtype.IsAcceleration())
                        {
                            femmDBLoadType.Code = "Acc";
                            sign = -1;
                        }
                        else if (loadtype.IsAngularVelocity())
                        {
                            femmDBLoadType.Code = "AngVel";
                        }
                        else
                        {
                            throw new Exception("Unsupported load. Id = " + load.Id.ToString());
                        }
                        femmDBLoadType.CSysId = load.CSysId;
                        float xc = datarow.FltAt(0) * sign;
                        float yc = datarow.FltAt(1) * sign;
                        float zc = datarow.FltAt(2) * sign;
                        float magn = (float)Math.Sqrt(xc * xc + yc * yc + zc * zc);
                        femmDBLoadType.Value = magn;
                        if (magn > 0)
                        {
                            femmDBLoadType.DVec[0] = xc / magn;
                            femmDBLoadType.DVec[1] = yc / magn;
                            femmDBLoadType.DVec[2] = zc / magn;
                        }
                        // Each nonzero row creates one load type and applies it to every element
                        // in the model.
                        foreach (FNF.XElem fnfelem in fnfModel.ElemList)
                        {
                            FEMM.XDBLoad femmDBLoad = caseModel.AddDBLoad();
                            femmDBLoad.TypId = femmDBLoadType.Id;
                            femmDBLoad.ElemId = fnfelem.Id;
                        }
                    }
                    else
                    {
                        throw new Exception("Unsupported load. Id = " + load.Id.ToString());
                    }
                }
            }
        }

        private void ImportTemp(FEMM.Model caseModel, FNF.XLoad load, FNF.XLoadType loadtype)
        {
            if (!loadtype.IsScalar())
            {
                throw new Exception("Unsupported load. Id = " + load.Id.ToString());
            }

            // Temperature rows are not filtered for zero, so a zero temperature is still written.
            foreach (FNF.XLoadVal datarow in load.ValueDataList)
            {
                if (loadtype.HasNodePlacement())
                {
                    FEMM.XFTemp femmFTemp = caseModel.AddFTemp();
                    femmFTemp.NodId = datarow.IntAt(0);
                    femmFTemp.Value = datarow.FltAt(1);
                }
                else if (loadtype.HasFacePlacement())
                {
                    int surfid = datarow.IntAt(0);
                    float tempval = datarow.FltAt(1);
                    List<int> pl = fnfModel.GetSurfaceById(surfid).GetFacePairList();
                    int n = pl.Count;
                    // For surface placement, every node of each listed element gets the
                    // temperature, not only the nodes on the listed face. A node shared by several
                    // elements gets one entry per element.
                    for (int k = 0; k < n; k += 2)
                    {
                        FNF.XElem fnfelem = fnfModel.GetElemById(pl[k]);
                        int nnodes = fnfelem.Nodes.Length;
                        for (int i=0;i<nnodes;i++)
                        {
                            FEMM.XFTemp femmFTemp = caseModel.AddFTemp();
                            int nodeid = fnfelem.Nodes[i];
                            femmFTemp.NodId = nodeid;
                            femmFTemp.Value = tempval;
                        }
                    }
                }
                else
                {
                    throw new Exception("Unsupported load. Id = " + load.Id.ToString());
                }
            }
        }

    }
}
