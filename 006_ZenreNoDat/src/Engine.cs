/*
 * Converts a parsed DAT input deck into FEMM files: one mesh file, one geometry file of load
 * surfaces and node sets, and one boundary-condition file per ordinary subcase. ImportToFemm reads
 * the deck into the datModel field and then runs the mesh, geometry and load-case stages in that
 * order. Each stage builds its own FEMM Model from datModel and saves it under the
 * femmFileNameRoot prefix. GetActveLoadIdAndScaleFactorPairs turns a subcase's LOAD reference into
 * load ids with total scale factors, and both later stages use it. Surface ids come from one
 * IdProvider kept across subcases, and all messages go to the static ImpLog.
 */
using ZenreNo.Femm.FEMM;
using ZenreNo.Dat.DAT;
using System.IO;
using System.Collections.Generic;
using ZenreNo.Dat.Util;
using System;
using Model = ZenreNo.Femm.FEMM.Model;

namespace ZenreNo.Dat
{
    //----------------------------------------------------------------------

    public class Engine
    {
        /// <summary>
        /// The constructor resets ImpLog's static lists through SetFileName, so creating a second
        /// Engine discards warnings gathered by an earlier one. The log is written to the DAT path
        /// plus ".implog.txt". femmFileNameRoot is a name prefix, not a folder, so outputs are
        /// named ModelMesh.femm, ModelGeo1.femm and ModelLCase0001.femm inside workDirectory.
        /// </summary>
        public Engine(string datFile, string workDirectory)
        {
            ImpLog.SetFileName(datFile);
            datBaseFileName = datFile;
            femmFileNameRoot = Path.Combine(workDirectory, "Model");
            femmLCFileNames = new List<string>();
            surfacesIdStore = new IdProvider();
        }

        /// <summary>
        /// Each stage reads datModel on its own, while the log and the surface ids are shared
        /// between them. On success and on failure the parsed deck is released and the log file is
        /// written. An exception, including one raised through ImpLog.AddErrorEx in the mesh stage,
        /// is logged by its message and rethrown, and files saved by earlier stages stay on disk.
        /// </summary>
        public void ImportToFemm()
        {
            try
            {
                //-----------------------
                ImpLog.AddInfo("IMPORT START OF: " + Path.GetFileName(datBaseFileName)); 

                datModel = new DAT.Model();
                datModel.Read(datBaseFileName);

                ImportAndOutputMesh();
                CreateAndOutputGeometry();
                CreateAndOutputLoadCases();

                // After this the private stages have no deck to read, so they only work inside
                // ImportToFemm, and a second call reads the file again.
                datModel = null;
                System.GC.Collect();

                ImpLog.AddInfo("END OF IMPORT.");
                ImpLog.WriteToFile();
            }
            catch (Exception ex)
            {
                datModel = null;
                System.GC.Collect();
                ImpLog.AddInfo(ex.Message);
                ImpLog.AddInfo("ERROR - END OF IMPORT.");
                ImpLog.WriteToFile();
                throw;
            }
        }

        /// <summary>
        /// Returns the field's own list, not a copy. It holds one path per non-geometry subcase in
        /// subcase order, including cases saved with Error status. Nothing clears it, so a second
        /// ImportToFemm on the same Engine appends to it.
        /// </summary>
        public List<string> GetFemmLCFileNames()
        {
            return femmLCFileNames;
        }

        /// <summary>
        /// Returns ImpLog's shared list of "Warning&lt;Msg:...&gt;" entries recorded since the last
        /// SetFileName, which runs when the newest Engine is constructed.
        /// </summary>
        public List<string> GetWarningMessages()
        {
            return ImpLog.WarningMessages();
        }

        //========================================================================================================
        //                              Private members
        //========================================================================================================

        //------------------------------
        // IMPORT MESH
        //------------------------------

        private void ImportAndOutputMesh()
        {
            // The five steps fill one FEMM model, which is saved as <root>Mesh.femm: nodes,
            // element types with elements, materials, coordinate systems, and then rigid bars.
            Model femmModel = new Model();
            femmModel.Name = "Mesh";

            ProcessNodes(femmModel);
            ProcessElements(femmModel);
            ProcessMaterials(femmModel);
            ProcessCSystems(femmModel);
            ProcessRBEs(femmModel);

            string fileName = femmFileNameRoot + femmModel.Name + ".femm";
            femmModel.SaveMeshToFile(fileName);
        }

        /// <summary>
        /// Copies each GRID's id and X1..X3 coordinates unchanged. The GRID's CD system is read
        /// later by ProcessBoundary, not here.
        /// </summary>
        private void ProcessNodes(Model femmModel)
        {
            XGrid datNode;
            XNode femmNode;

            foreach (var item in datModel.Nodes)
            {
                datNode = item.Value;
                femmNode = femmModel.AddNode();

                femmNode.Id = datNode.ID;
                femmNode.X = datNode.X1;
                femmNode.Y = datNode.X2;
                femmNode.Z = datNode.X3;

            }
        }
        private void ProcessElements(Model femmModel)
        {
            // Collects the distinct FEMM type codes first, so each code gets one element type
            // however many elements use it.
            HashSet<string> elTypesSet = new HashSet<string>();
            foreach (var item in datModel.Elements)
            {
                elTypesSet.Add(item.Value.FemmElType);
            }

            //-------------
            //First create the FEMM element types:
            XElementType femmElType;

            Dictionary<string, int> femmElTypeIdPerDatElType = new Dictionary<string, int>();
            // Ids count from 1 in the order AddElementType is called: the first code enumerated
            // maps to 1 and the second to 2. Element TypId values are taken from this map, not
            // read back from the created type.
            int idCounter = 1;
            foreach (string elType in elTypesSet)
            {
                femmElType = femmModel.AddElementType();
                femmElType.Code = elType;
                femmElType.Configure();

                femmElTypeIdPerDatElType.Add(elType, idCounter);
                idCounter++;
            }

            //-------------
            //Create the PSOLID to MID mapping:
            Dictionary<int, int> midPerPsolidIdMap = new Dictionary<int, int>();
            // Dictionary.Add throws if two solid properties share a PID. The MatId lookup below
            // throws for an element whose PID has no solid property. Either exception aborts the
            // whole import.
            foreach (var item in datModel.SolidProperties)
            {
                midPerPsolidIdMap.Add(item.PID, item.MID);
            }

            //-------------
            //And finally create the FEMM elements:
            DAT.XElement datElement;
            Femm.FEMM.XElement femmElement;
            foreach (var item in datModel.Elements)
            {
                datElement = item.Value;

                // The node count sizes ENodes, and the node ids are copied in DAT order without
                // any reordering.
                femmElement = femmModel.AddElement(datElement.Nodes.Length);
                femmElement.Id = datElement.EID;
                femmElement.TypId = femmElTypeIdPerDatElType[datElement.FemmElType];
                femmElement.MatId = midPerPsolidIdMap[datElement.PID];

                for (int i = 0; i < datElement.Nodes.Length; i++)
                {
                    femmElement.ENodes[i] = datElement.Nodes[i];
                }
            }
        }
        private void ProcessMaterials(Model femmModel)
        {
            // One material type is added before any material. Each MAT entry becomes a material
            // named Mat_<MID>, so MID 7 gives Mat_7.
            femmModel.AddMaterialType();

            XMaterial femmMat;
            foreach (var datMat in datModel.Materials)
            {
                femmMat = femmModel.AddMaterial();
                femmMat.Name = "Mat_" + datMat.MID.ToString();

                femmMat.ElaM = datMat.E;
                femmMat.PoissR = datMat.NU;
                femmMat.MasDen = datMat.RHO;
                femmMat.ThExp = datMat.A;
                femmMat.YStress = datMat.ST;
            }
        }

        /// <summary>
        /// Copies every coordinate system with its id, name and type code.
        /// </summary>
        private void ProcessCSystems(Model femmModel)
        {
            DAT.XCSystem datCsys;
            Femm.FEMM.XCSystem femmCsys;
            foreach (var item in datModel.CoordinateSystems)
            {
                datCsys = item.Value;

                femmCsys = femmModel.AddCSystem();
                femmCsys.Id = datCsys.Id;
                femmCsys.Name = datCsys.Name;
                femmCsys.CsType = datCsys.TypeId;

                // Copies the three axis vectors and the origin one component at a time.
                for (int i = 0; i < 3; i++)
                {
                    femmCsys.E1[i] = datCsys.E1[i];
                    femmCsys.E2[i] = datCsys.E2[i];
                    femmCsys.E3[i] = datCsys.E3[i];
                    femmCsys.Origin[i] = datCsys.Origin[i];
                }
            }
        }

        /// <summary>
        /// Rigid elements become FEMM rigid bars, one per dependent grid. An RBE2 with master GN
        /// and dependents G = [a, b, c] yields three bars, GN-a, GN-b and GN-c, all with the RBE2's
        /// DofCode.
        /// </summary>
        private void ProcessRBEs(Model femmModel)
        {
            if (datModel.Rbe2s.Count > 0)
            {
                // This warning is logged once per import when any RBE2 exists, not once per
                // element.
                ImpLog.AddWarning("RBE2 elements are supported only approximately. See the documentation for more information.");
            }

            for (int i = 0; i < datModel.Rbe2s.Count; i++)
            {
                for (int j = 0; j < datModel.Rbe2s[i].G.Length; j++)
                {
                    XRBar femmBar = femmModel.AddEBar();
                    femmBar.DofCode = datModel.Rbe2s[i].DofCode;
                    femmBar.MasterId = datModel.Rbe2s[i].GN;
                    femmBar.SlaveId = datModel.Rbe2s[i].G[j];
                }
            }

            for (int i = 0; i < datModel.Rbe3s.Count; i++)
            {
                // Global.ConvertRbe3ToRbe2 chooses the handling. When it is set, each RBE3 is
                // expanded like an RBE2 and logs its own warning. Otherwise the first RBE3 makes
                // AddErrorEx throw, which ends the import before the mesh file is saved.
                if (Global.ConvertRbe3ToRbe2)
                {
                    ImpLog.AddWarning("RBE3 element will be converted to RBE2. This may produce wrong results.");

                    for (int j = 0; j < datModel.Rbe3s[i].G.Length; j++)
                    {
                        XRBar femmBar = femmModel.AddEBar();
                        femmBar.DofCode = datModel.Rbe3s[i].DofCode;
                        femmBar.MasterId = datModel.Rbe3s[i].GN;
                        femmBar.SlaveId = datModel.Rbe3s[i].G[j];
                    }
                }
                else
                {
                    ImpLog.AddErrorEx("RBE3 elements are not yet supported. Try replacing with RBE2 if possible.");
                }
            }
        }



        //------------------------------
        // IMPORT GEO1
        //------------------------------
        private void CreateAndOutputGeometry()
        {
            // All subcases share one Geo1 model, saved as <root>Geo1.femm. subcaseCounter counts
            // every subcase, geometry export or not, so the step number in a surface name is the
            // subcase's position in the deck. CreateAndOutputLoadCases counts differently.
            Model femmModel = new Model();
            femmModel.Name = "Geo1";

            int subcaseCounter = 0;
            Dictionary<int, double> activeLoadIdAndScaleFactor;
            foreach (var item in datModel.Subcases)
            {
                subcaseCounter++;

                activeLoadIdAndScaleFactor = GetActveLoadIdAndScaleFactorPairs(item);

                // Both methods add items only for geometry export subcases and leave the model
                // unchanged for the others.
                ProcessDSLoads(subcaseCounter, femmModel, item, activeLoadIdAndScaleFactor);

                ProcessCLoads(subcaseCounter, femmModel, item, activeLoadIdAndScaleFactor);
            }


            string fileName = femmFileNameRoot + "Geo1" + ".femm";
            femmModel.SaveGeoToFile(fileName);
        }

        /// <summary>
        /// Adds element-face set items for the PLOAD4 loads of a geometry export subcase, grouping
        /// faces into named surfaces whose ids come from surfacesIdStore.
        /// </summary>
        private void ProcessDSLoads(int stepCounter, Model femmModel, XCommandSubcase subcase, Dictionary<int, double> activeLoadIdAndScaleFactorPairs)
        {
            //Count the required surfaces:
            int reqSurfacesCount = 0;
            // reqSurfacesCount is the number of active load ids that have at least one PLOAD4, not
            // the number of PLOAD4 cards.
            foreach (var item in activeLoadIdAndScaleFactorPairs)
            {
                foreach (var pkey in datModel.Ploads4)
                {
                    if (pkey.SID == item.Key) //Yes, the id of the dataset is important here, so that different load sets are not lumped together
                    {
                        reqSurfacesCount++;
                        break;
                    }
                }
            }


            if (subcase.IsGeometryExportCase())
            {
                // With more than 64 such ids, every face of the step goes into the single surface
                // DS_<step>. Otherwise each load id gets DS_<step>_<magnitude>, so load ids of
                // equal magnitude share one surface.
                Boolean onlyOneSurfacePerLcase = reqSurfacesCount > 64;

                Double magnitude;
                String surfaceName;
                Int32  surfaceId;
                List<XPload4> activeFaceLoads;

                foreach (var item in activeLoadIdAndScaleFactorPairs)
                {
                    //Get the active set of PLOAD4:
                    activeFaceLoads = new List<XPload4>();
                    foreach (var pkey in datModel.Ploads4)
                    {
                        if (pkey.SID == item.Key) //Yes, the id of the dataset is important here, so that different load sets are not lumped together
                        {
                            activeFaceLoads.Add(pkey);
                        }
                    }

                    if (activeFaceLoads.Count != 0)
                    {
                        // The magnitude uses only the first PLOAD4 of the load id: its P1 times
                        // the id's scale factor. For example, step 2 with P1 1.5 and scale 2 gives
                        // the name DS_2_3, using the default double formatting.
                        magnitude = activeFaceLoads[0].P1 * activeLoadIdAndScaleFactorPairs[activeFaceLoads[0].SID];
                        surfaceName = "DS_" + stepCounter.ToString();

                        //If all the loads in the load step have the same magnitude, there is the possibility to pack all the loads
                        //in one surface, otherwise separate surfaces are required:
                        if (!onlyOneSurfacePerLcase)
                        {
                            surfaceName += "_" + magnitude.ToString();
                        }

                        // surfacesIdStore is shared with ProcessCLoads and persists across
                        // subcases. A repeated name therefore reuses its id, and the 64 limit
                        // applies to all distinct DS_ and CL_ names together. The name is already
                        // registered by the time the check below throws.
                        surfaceId = surfacesIdStore.GetKeyId(surfaceName);

                        if (surfaceId > 64) { throw new Exception("Bad geometry export load case data. A maximum of 64 surfaces can be exported."); }

                        foreach (var item2 in activeFaceLoads)
                        {
                            var item3 = femmModel.AddEFaceSetItem();
                            item3.SurfaceId = surfaceId;
                            item3.ElemId = item2.EID;
                            // The face is found from the element's node ids G1 and G34. Indexing
                            // Elements throws if the EID is not in the deck.
                            item3.EFaceId = datModel.Elements[item2.EID].GetFaceIdFromNodeIds(item2.G1, item2.G34);
                        }
                    }

                }
            }
        }


        private void ProcessCLoads(int stepCounter, Model femmModel, XCommandSubcase subcase, Dictionary<int, double> activeLoadIdAndScaleFactorPairs)
        {
            //Count the required surfaces:
            int reqSurfacesCount = 0;
            foreach (var item in activeLoadIdAndScaleFactorPairs)
            {
                foreach (var key in datModel.Forces)
                {
                    if (key.SID == item.Key) //Yes, the id of the dataset is important here, so that different load sets are not lumped together
                    {
                        reqSurfacesCount++;
                        break;
                    }
                }
            }

            if (subcase.IsGeometryExportCase())
            {
                Single magnitude;
                String surfaceName;
                Int32  surfaceId;
                List<XForce> possibleFoce;

                foreach (var item in activeLoadIdAndScaleFactorPairs)
                {
                    // All concentrated loads of a step use the single surface CL_<step>, whatever
                    // their load id or magnitude. The id is taken before the forces are searched.
                    surfaceName = "CL_" + stepCounter.ToString(); 
                    surfaceId = surfacesIdStore.GetKeyId(surfaceName);

                    if (surfaceId > 64) { throw new Exception("Bad geometry export load case data. A maximum of 64 surfaces can be exported."); }


                    possibleFoce = new List<XForce>();
                    foreach (var key in datModel.Forces)
                    {
                        if (key.SID == item.Key) //Yes, the id of the dataset is important here, so that different load sets are not lumped together
                        {
                            possibleFoce.Add(key);
                        }
                    }

                    if (possibleFoce.Count != 0)
                    {
                        // SortValue on every node of the load id is the first FORCE's F times the
                        // id's scale factor, narrowed to float. For example, F 100 with scale 0.5
                        // gives 50 on each node.
                        magnitude = (float)(possibleFoce[0].F * activeLoadIdAndScaleFactorPairs[possibleFoce[0].SID]);
                        
                        foreach (var item2 in possibleFoce)
                        {
                            var item3 = femmModel.AddNSetItem();
                            item3.SurfaceId = surfaceId;
                            item3.NodeId    = item2.G;
                            item3.SortValue = magnitude;
                        }
                    }
                    
                }
            }
        }


        //------------------------------
        // IMPORT LOAD CASES
        //------------------------------
        private void CreateAndOutputLoadCases()
        {
            // Only subcases that are not geometry export cases produce a load case file.
            // subcaseCounter here counts just those, so LCase0001 is the first ordinary subcase
            // even when geometry subcases come before it.
            Dictionary<int, double> activeLoadIdAndScaleFactorPairs;
            HashSet<int> foundIds = new HashSet<int>();
            int subcaseCounter = 0;
            foreach (var item in datModel.Subcases)
            {
                if(!item.IsGeometryExportCase())
                {
                    subcaseCounter++;

                    Model femmModel = new Model();
                    femmModel.Name = "LC_" + item.Name;
                    // Status starts as Ok and the catch below switches it to Error. In both cases
                    // the model is saved and its path listed, so a failing case still yields a
                    // file and a list entry.
                    femmModel.ModelStatus = Model.ModelStatusTypes.Ok;


                    try
                    {
                        ProcessBoundary(femmModel, item);

                        //A load may be assigned to a subcase as a set, and there may be more subcases,
                        //which are governed by the same load set.
                        activeLoadIdAndScaleFactorPairs = GetActveLoadIdAndScaleFactorPairs(item);

                        // foundIds is reused across subcases, so it must be cleared first. Each
                        // processor adds the load ids it matched, and the loop below warns about
                        // every active id that none of them matched. An example is a set
                        // referenced by LOAD with no SPCD, FORCE, PLOAD4, GRAV, RFORCE or ACCEL1
                        // card.
                        foundIds.Clear();
                        ProcessSpcd(femmModel, item, activeLoadIdAndScaleFactorPairs, foundIds);

                        ProcessCload(femmModel, item, activeLoadIdAndScaleFactorPairs, foundIds);

                        ProcessDSload(femmModel, item, activeLoadIdAndScaleFactorPairs, foundIds);

                        ProcessDBload(femmModel, item, activeLoadIdAndScaleFactorPairs, foundIds);

                        foreach (int id in activeLoadIdAndScaleFactorPairs.Keys)
                        {
                            if (!foundIds.Contains(id))
                            {
                                ImpLog.AddWarning("Load with ID = " + id + " was not found.");
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // An exception in this subcase, such as AddErrorEx for a missing support
                        // set or a failed node or element lookup, becomes warnings here, so the
                        // following subcases are still processed.
                        femmModel.ModelStatus = Model.ModelStatusTypes.Error;
                        ImpLog.AddWarning("Problematic import of load case: " + subcaseCounter.ToString() + ".");
                        ImpLog.AddWarning(ex.Message);
                    }

                    // The counter is padded to four digits, so 3 gives <root>LCase0003.femm.
                    string fileName = femmFileNameRoot + "LCase" + subcaseCounter.ToString("0000") + ".femm";
                    femmModel.SaveBCToFile(fileName);
                    femmLCFileNames.Add(fileName);
                }
            }
        }

        /// <summary>
        /// Writes the displacement constraints of the subcase's SPC set into the load case model.
        /// </summary>
        private void ProcessBoundary(Model femmModel, XCommandSubcase subcase)
        {
            XBCDisp femmBcdisp;

            // The SPC set may be an SPCADD combination. With SPC = 10 and SPCADD 10 listing sets 1
            // and 2, the sets used are {1, 2}. Set 10 itself is used only when no SPCADD has that
            // SID.
            int boundarySetId = subcase.Spc.N;

            HashSet<int> hsBoundarySetId = new HashSet<int>();
            //Add any additional sets:
            for (int i = 0; i < datModel.SpcAdd.Count; i++)
            {
                if (datModel.SpcAdd[i].SID == boundarySetId)
                {
                    for (int j = 0; j < datModel.SpcAdd[i].Si.Length; j++)
                    {
                        hsBoundarySetId.Add(datModel.SpcAdd[i].Si[j]);
                    }
                }
            }

            //Oddly, one of the subcases is not connected with a boundary set, in spite of the requirement (Bedding.dat):
            if(hsBoundarySetId.Count == 0) { hsBoundarySetId.Add(boundarySetId); } 


            //Ok, loop through the boundary sets:
            HashSet<int> failedSets = new HashSet<int>();
            // failedSets records each set id that matched at least one SPC or SPC1 card, and the
            // check below reads it.
            foreach (var item in datModel.Spcs)
            {
                if (hsBoundarySetId.Contains(item.SID))
                {
                    failedSets.Add(item.SID);


                    femmBcdisp = femmModel.AddBCDisp();
                    femmBcdisp.NodId = item.G1;
                    // The constraint uses the node's displacement system CD from its GRID. A node
                    // id missing from Nodes makes the lookup throw.
                    femmBcdisp.CSysId = datModel.Nodes[femmBcdisp.NodId].CD;
                    femmBcdisp.NodeFixCode = item.GetC1FemmFixCode();
                    femmBcdisp.Disp = item.D1;

                    // An SPC card can carry a second grid. A G2 of 0 means that slot is empty.
                    if (item.G2 != 0)
                    {
                        femmBcdisp = femmModel.AddBCDisp();
                        femmBcdisp.NodId = item.G2;
                        femmBcdisp.CSysId = datModel.Nodes[femmBcdisp.NodId].CD;
                        femmBcdisp.NodeFixCode = item.GetC2FemmFixCode();
                        femmBcdisp.Disp = item.D2;
                    }

                }
            }

            foreach (var item in datModel.Spcs1)
            {
                if (hsBoundarySetId.Contains(item.SID))
                {
                    failedSets.Add(item.SID);

                    // An SPC1 applies the same fix code, with zero displacement, to every grid in
                    // its list.
                    Int32 fixCode = item.GetFemmFixCode();
                    foreach (int gridId in item.G)
                    {
                        femmBcdisp = femmModel.AddBCDisp();
                        femmBcdisp.NodId = gridId;
                        femmBcdisp.CSysId = datModel.Nodes[femmBcdisp.NodId].CD;
                        femmBcdisp.NodeFixCode = fixCode;
                        femmBcdisp.Disp = 0;
                    }
                }
            }


            foreach (int id in hsBoundarySetId)
            {
                // The first requested set with no SPC or SPC1 card throws through AddErrorEx, so
                // the load case is saved with Error status.
                if (!failedSets.Contains(id)) { ImpLog.AddErrorEx("Support with ID = " + id + " was not found."); }
            }

            //Any node fix codes specified by GRID?
            foreach (KeyValuePair<int, XGrid> iNode in datModel.Nodes)
            {
                // Fix codes given on GRID cards are added to every ordinary load case as
                // zero-displacement constraints, independent of the subcase's SPC set.
                XGrid gNode = iNode.Value;
                if (gNode.NodeFixCode != 0)
                {
                    femmBcdisp = femmModel.AddBCDisp();
                    femmBcdisp.NodId = gNode.ID;
                    femmBcdisp.CSysId = datModel.Nodes[femmBcdisp.NodId].CD;
                    femmBcdisp.NodeFixCode = gNode.NodeFixCode;
                    femmBcdisp.Disp = 0;
                }
            }

        }


        /// <summary>
        /// SPCD entries of active load ids become prescribed displacements scaled by the id's
        /// factor, so D1 0.2 with factor 3 gives 0.6. Without a LOAD reference nothing is added.
        /// </summary>
        private void ProcessSpcd(Model femmModel, XCommandSubcase subcase, Dictionary<int, double> activeLoadIdAndScaleFactor, HashSet<int> foundIds)
        {
            XBCDisp femmBcdisp;
            double factor;

            if (subcase.Load != null)
            {
                foreach (XSpcd item in datModel.Spcsd)
                {
                    if (activeLoadIdAndScaleFactor.ContainsKey(item.SID))
                    {
                        foundIds.Add(item.SID);

                        factor = activeLoadIdAndScaleFactor[item.SID];

                        femmBcdisp = femmModel.AddBCDisp();
                        femmBcdisp.NodId = item.G1;
                        femmBcdisp.NodeFixCode = item.GetC1FemmFixCode();
                        femmBcdisp.Disp = item.D1 * factor;

                        if (item.G2 != 0)
                        {
                            femmBcdisp = femmModel.AddBCDisp();
                            femmBcdisp.NodId = item.G2;
                            femmBcdisp.NodeFixCode = item.GetC2FemmFixCode();
                            femmBcdisp.Disp = item.D2 * factor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each FORCE of an active id becomes a concentrated load in the FORCE's own CID system,
        /// with the vector F times scale times (N1, N2, N3). For example, F 100 with scale 0.5 and
        /// N (0, 0, 1) gives (0, 0, 50).
        /// </summary>
        private void ProcessCload(Model femmModel, XCommandSubcase subcase, Dictionary<int, double> activeLoadIdAndScaleFactor, HashSet<int> foundIds)
        {
            double factor;
            XCLoad femmLoad;

            foreach (XForce item in datModel.Forces)
            {
                if (activeLoadIdAndScaleFactor.ContainsKey(item.SID))
                {
                    foundIds.Add(item.SID);

                    femmLoad = femmModel.AddCLoad();
                    femmLoad.NodId = item.G;
                    femmLoad.CSysId = item.CID;
                    factor = item.F * activeLoadIdAndScaleFactor[item.SID];
                    femmLoad.FVec[0] = factor * item.N1;
                    femmLoad.FVec[1] = factor * item.N2;
                    femmLoad.FVec[2] = factor * item.N3;
                }
            }
        }

        /// <summary>
        /// Each active PLOAD4 becomes a distributed load on the element face given by G1 and G34.
        /// Its value is P1 times the scale factor, and its direction is resolved into the global
        /// system through the deck's coordinate systems.
        /// </summary>
        private void ProcessDSload(Model femmModel, XCommandSubcase subcase, Dictionary<int, double> activeLoadIdAndScaleFactor, HashSet<int> foundIds)
        {
            double factor;

            XDSLoad femmLoad;
            Vec3D directionVector;

            foreach (XPload4 item in datModel.Ploads4)
            {
                if (activeLoadIdAndScaleFactor.ContainsKey(item.SID))
                {
                    foundIds.Add(item.SID);

                    femmLoad = femmModel.AddDSLoad();
                    femmLoad.TypId = -item.GetFEMMIntCode(); //The minus is necessary because of the addition of normal loads 
                    femmLoad.ElemId = item.EID;
                    femmLoad.FaceId = datModel.Elements[item.EID].GetFaceIdFromNodeIds(item.G1, item.G34);

                    factor = item.P1 * activeLoadIdAndScaleFactor[item.SID];
                    femmLoad.Value = factor;

                    directionVector = item.GetDirectionVectorInWCS(datModel.CoordinateSystems);
                    femmLoad.DVec[0] = directionVector.x;
                    femmLoad.DVec[1] = directionVector.y;
                    femmLoad.DVec[2] = directionVector.z;
                }
            }

        }

        //Separate method because it is different
        private void ProcessDBload(Model femmModel, XCommandSubcase subcase, Dictionary<int, double> activeLoadIdAndScaleFactor, HashSet<int> foundIds)
        {
            // Body loads come from GRAV, RFORCE and ACCEL1 in that order. Each defines a load type
            // and then adds items that reference the type's Id.
            ProcessGravity(femmModel, subcase, activeLoadIdAndScaleFactor, foundIds);
            ProcessRForce(femmModel, subcase, activeLoadIdAndScaleFactor, foundIds);
            ProcessAccel(femmModel, subcase, activeLoadIdAndScaleFactor, foundIds);
        }

        /// <summary>
        /// Each active GRAV adds one load type, with value A times the scale factor, and applies it
        /// to every element. Two active GRAV cards on a 1000-element mesh therefore add 2000 items.
        /// </summary>
        private void ProcessGravity(Model femmModel, XCommandSubcase subcase, Dictionary<int, double> activeLoadIdAndScaleFactor, HashSet<int> foundIds)
        {
            double factor;
            XDBLoad femmDbload;
            XDBLoadType femmDbloadType;
            Vec3D directionVector;

            foreach (XGrav item in datModel.Grav)
            {
                if (activeLoadIdAndScaleFactor.ContainsKey(item.SID))
                {
                    foundIds.Add(item.SID);

                    femmDbloadType = femmModel.AddDBLoadType();
                    femmDbloadType.Code = item.GetFEMMCode();
                    factor = item.A * activeLoadIdAndScaleFactor[item.SID];
                    femmDbloadType.Value = factor;

                    directionVector = item.GetDirectionVectorInWCS(datModel.CoordinateSystems);
                    femmDbloadType.DVec[0] = directionVector.x;
                    femmDbloadType.DVec[1] = directionVector.y;
                    femmDbloadType.DVec[2] = directionVector.z;

                    //Each finite element has self weight
                    foreach (var item2 in datModel.Elements)
                    {
                        femmDbload = femmModel.AddDBLoad();
                        femmDbload.TypId = femmDbloadType.Id;
                        femmDbload.ElemId = item2.Key;
                    }
                }
            }
        }
        /// <summary>
        /// The A and RACC terms of an RFORCE are handled separately. Each nonzero term gets its own
        /// load type applied to every element. A card with both terms at zero is not added to
        /// foundIds and is later reported as not found.
        /// </summary>
        private void ProcessRForce(Model femmModel, XCommandSubcase subcase, Dictionary<int, double> activeLoadIdAndScaleFactor, HashSet<int> foundIds)
        {
            double factor;
            XDBLoad femmDbload;
            XDBLoadType femmDbloadType;
            Vec3D directionVector;
            XGrid datGridItem;

            foreach (XRforce item in datModel.Rforce)
            {
                if (activeLoadIdAndScaleFactor.ContainsKey(item.SID))
                {
                    if (item.A != 0)
                    {
                        foundIds.Add(item.SID);

                        femmDbloadType = femmModel.AddDBLoadType();
                        femmDbloadType.Code = item.GetFEMMCodeA();
                        // For example, A 10 with scale 1 stores 2π·10 ≈ 62.83 as the Value.
                        factor = item.A * activeLoadIdAndScaleFactor[item.SID];
                        femmDbloadType.Value = (2 * Math.PI) * factor; //Yes, *2*pi is necessary

                        directionVector = item.GetDirectionVectorInWCS(datModel.CoordinateSystems);
                        femmDbloadType.DVec[0] = directionVector.x;
                        femmDbloadType.DVec[1] = directionVector.y;
                        femmDbloadType.DVec[2] = directionVector.z;

                        //Get the rotation axis here, after the vector transformation:
                        datGridItem = datModel.Nodes[item.G];
                        // Point is the position of grid G as stored in X1..X3. A grid id missing
                        // from Nodes makes the lookup throw.
                        femmDbloadType.Point[0] = datGridItem.X1;
                        femmDbloadType.Point[1] = datGridItem.X2;
                        femmDbloadType.Point[2] = datGridItem.X3;


                        //Each finite element has self weight
                        foreach (var item2 in datModel.Elements)
                        {
                            femmDbload = femmModel.AddDBLoad();
                            femmDbload.TypId = femmDbloadType.Id;
                            femmDbload.ElemId = item2.Key;
                        }
                    }

                    if (item.RACC != 0)
                    {
                        foundIds.Add(item.SID);

                        femmDbloadType = femmModel.AddDBLoadType();
                        femmDbloadType.Code = item.GetFEMMCodeRACC();
                        factor = item.RACC * activeLoadIdAndScaleFactor[item.SID];
                        femmDbloadType.Value = (2 * Math.PI) * factor;

                        directionVector = item.GetDirectionVectorInWCS(datModel.CoordinateSystems);
                        femmDbloadType.DVec[0] = directionVector.x;
                        femmDbloadType.DVec[1] = directionVector.y;
                        femmDbloadType.DVec[2] = directionVector.z;

                        datGridItem = datModel.Nodes[item.G];
                        femmDbloadType.Point[0] = datGridItem.X1;
                        femmDbloadType.Point[1] = datGridItem.X2;
                        femmDbloadType.Point[2] = datGridItem.X3;

                        foreach (var item2 in datModel.Elements)
                        {
                            femmDbload = femmModel.AddDBLoad();
                            femmDbload.TypId = femmDbloadType.Id;
                            femmDbload.ElemId = item2.Key;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Unlike the other body loads, ACCEL1 items are attached by NodeId to the grids listed on
        /// the card rather than to every element.
        /// </summary>
        private void ProcessAccel(Model femmModel, XCommandSubcase subcase, Dictionary<int, double> activeLoadIdAndScaleFactor, HashSet<int> foundIds)
        {
            double factor;
            XDBLoad femmDbload;
            XDBLoadType femmDbloadType;
            Vec3D directionVector;

            foreach (XAccel1 item in datModel.Accel1)
            {
                if (activeLoadIdAndScaleFactor.ContainsKey(item.SID))
                {
                    foundIds.Add(item.SID);

                    femmDbloadType = femmModel.AddDBLoadType();
                    femmDbloadType.Code = item.GetFEMMCode();
                    factor = item.A * activeLoadIdAndScaleFactor[item.SID];
                    femmDbloadType.Value = factor;

                    directionVector = item.GetDirectionVectorInWCS(datModel.CoordinateSystems);
                    femmDbloadType.DVec[0] = directionVector.x;
                    femmDbloadType.DVec[1] = directionVector.y;
                    femmDbloadType.DVec[2] = directionVector.z;

                    foreach (int gridId in item.GridIds)
                    {
                        femmDbload = femmModel.AddDBLoad();
                        femmDbload.TypId = femmDbloadType.Id;
                        femmDbload.NodeId = gridId;
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the subcase's LOAD reference into load ids with total scale factors. Every LOAD
        /// card whose SID equals the reference contributes S times each Si. LOAD 5 with S 2 and
        /// pairs (11, 0.5) and (12, 3) gives {11: 1.0, 12: 6.0}. A subcase without LOAD gets an
        /// empty map. Dictionary.Add throws if the matching cards list the same load id twice.
        /// </summary>
        private Dictionary<int, double> GetActveLoadIdAndScaleFactorPairs(XCommandSubcase subcase)
        {
            int loadDatasetSetID;
            double scaleFactor;
            Dictionary<int, double> activeLoadIdAndScaleFactorPairs = new Dictionary<int, double>();

            if (subcase.Load != null)
            {
                int loadSetid = subcase.Load.N;

                foreach (XLoad item in datModel.Loads)
                {
                    if (item.SID == loadSetid)
                    {
                        foreach (var pair in item.LoadSetScaleFactorPairs)
                        {
                            loadDatasetSetID = pair.Key;
                            scaleFactor = item.S * pair.Value;

                            activeLoadIdAndScaleFactorPairs.Add(loadDatasetSetID, scaleFactor);
                        }
                    }
                }

                //No suitable datasets could be found, still the subcase has SID to it. Probably some legacy NASTRAN jargon left!
                //Use the loadSetId value to apply a unitary load:
                if (activeLoadIdAndScaleFactorPairs.Count == 0)
                {
                    // For example, LOAD = 5 with no LOAD card of SID 5 gives {5: 1}, so set 5 is
                    // matched directly against FORCE, PLOAD4 and the other load cards.
                    activeLoadIdAndScaleFactorPairs.Add(loadSetid, 1);
                }

            }

            return activeLoadIdAndScaleFactorPairs;
        }

        //========================================================================================================
        // Fields
        //========================================================================================================
        private string datBaseFileName;
        /// <summary>
        /// datModel is non-null only while ImportToFemm runs, and every private stage reads it.
        /// </summary>
        private DAT.Model datModel;

        /// <summary>
        /// File suffixes such as Mesh, Geo1 and LCase0001 are appended directly to this prefix.
        /// </summary>
        private string femmFileNameRoot;
        private List<string> femmLCFileNames;

        /// <summary>
        /// Shared by ProcessDSLoads and ProcessCLoads and never reset, so surface ids keep counting
        /// across subcases and across repeated imports.
        /// </summary>
        private IdProvider surfacesIdStore;
    }

}
