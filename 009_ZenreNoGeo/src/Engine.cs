/*
 * Converts an ANSYS GEO model, plus any extra GEO files listed in Global, into FEMM files in a
 * work directory, and logs progress through ImpLog. ImportToFemm reads the base file first and
 * records its mesh as the reference. It then reads each load-case file and each geometry-export
 * file, checking each against that reference mesh. For each file, the parsed model is held in
 * geoModel, converted into a mesh model, a geometry model and a load-case model in that order, and
 * then released. The counters on the instance persist across all files of a run, so they number
 * the output files and surface IDs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ZenreNo.Femm.FEMM;

namespace ZenreNo.Geo
{
    /// <summary>
    /// Glavni modul za uvoz datoteke GEO, ki je bila ustvarjena s programom ANSYS.
    /// </summary>
    public class Engine
    {
        /// <summary>
        /// Ime datoteke geometrijskega modela.
        /// </summary>
        private string geoBaseFileName;


        /// <summary>
        /// Model obdelan iz datoteke GEO.
        /// </summary>
        private GEO.Model geoModel;


        /// <summary>
        /// Ime trenutne datoteke.
        /// </summary>
        private string currentFileName;


        /// <summary>
        /// Mapa za shranjevanje izhodnih datotek.
        /// </summary>
        private string femmFileNameRoot;


        /// <summary>
        /// Imena FEMM datotek, ki vsebujejo obtežne primere.
        /// </summary>
        private List<string> femmLCFileNames;

    
        /// <summary>
        /// Zaščitno brojilo datotek za pretvorbo.
        /// </summary>
        private int sourceFileCounter;


        /// <summary>
        /// Brojilo obtežnih primerov.
        /// </summary>
        private int loadCaseCounter;


        /// <summary>
        /// Brojilo izvoza geometrije.
        /// </summary>
        private int geometryExportCounter;


        /// <summary>
        /// Generator ID-jev za geometrijo.
        /// </summary>
        private Util.IdProvider surfacesIdStore;  



        /// <summary>
        /// Inicializira uvoz.
        /// </summary>
        /// <param name="geoFile">Ime datoteke geometrije.</param>
        /// <param name="workDirectory">Delovna mapa.</param>
        public Engine(string geoFile, string workDirectory)
        {
            // Resets ImpLog's static message lists and points the log at the GEO file name plus
            // ".implog.txt", so creating a new Engine discards messages from any earlier run.
            ImpLog.SetFileName(geoFile);
            // A sourceFileCounter of 0 marks the base file, which is the only file whose mesh is
            // saved.
            sourceFileCounter = 0;
            loadCaseCounter = 0;
            geometryExportCounter = 0;         
            // Surface IDs are handed out 1-based, in order of first request, across all
            // geometry-export files of this run.
            surfacesIdStore = new Util.IdProvider();
            
            geoBaseFileName = geoFile;
            // "Model" here is a file-name prefix, not a folder: later names are appended by plain
            // string concatenation, as in ModelGeo1.femm for geometry exports.
            femmFileNameRoot = Path.Combine(workDirectory, "Model"); //Output files: ModelMesh.femm, ModelLCase0001.femm, ...
            femmLCFileNames = new List<string>();
        }





        #region ENGINE CODE





        /// <summary>
        /// Glavna metoda za izvoz.
        /// </summary>
		public void ImportToFemm()
        {
            // Any exception from parsing, mesh checks or conversion lands in the catch below,
            // which still writes the log before rethrowing.
            try
            {
                ImpLog.AddInfo("IMPORT START OF: " + Path.GetFileName(geoBaseFileName));
                // Base file: its node count, element count and sampled node X coordinates are
                // stored in Global as the reference mesh before conversion. The flags make it
                // write the mesh file and load case 1.
                LoadSourceModel(geoBaseFileName);
                Global.ShraniParametreModela(this.geoModel);
                ImportSourceToFemm(true, false, false);
                // Incrementing after each file keeps sourceFileCounter equal to the number of
                // files already converted, so it is zero only while the base file is processed.
                sourceFileCounter++;


                //process additional files with LCs
                foreach (string src_file in Global.AddedSourceFilesListLCs)
                {
                    ImpLog.AddInfo("IMPORT START OF: " + Path.GetFileName(src_file));
                    LoadSourceModel(src_file);
                    // Throws through ImpLog.AddErrorEx if the node count, the element count or a
                    // sampled node X coordinate differs from the base file, which aborts the whole
                    // import.
                    Global.PreveriParametreModela(this.geoModel);
                    // Load-case files write only a load-case file; their mesh is converted but not
                    // saved, because sourceFileCounter is no longer zero.
                    ImportSourceToFemm(false, true, false);
                    sourceFileCounter++;
                }


                //process additional files with geometry
                foreach (string src_file in Global.AddedSourceFilesListExpGeo)
                {
                    ImpLog.AddInfo("IMPORT START OF: " + Path.GetFileName(src_file));
                    LoadSourceModel(src_file);
                    Global.PreveriParametreModela(this.geoModel);
                    // Geometry-export files write only a geometry file built from their nodal
                    // forces; no load case is produced for them.
                    ImportSourceToFemm(false, false, true);
                    sourceFileCounter++;
                }


                //save a log file
                ImpLog.AddInfo("END OF IMPORT.");
                // The log is written only here or in the catch block, so the message file is
                // written once per run.
                ImpLog.WriteToFile();
                
            }
            catch (Exception ex)
            {
                //reset
                this.geoModel = null;
                // Dropping the model and forcing a collection releases the parsed data before the
                // exception goes back to the caller.
                GC.Collect();

                //log and abort
                ImpLog.AddInfo(ex.Message);
                ImpLog.AddInfo("ERROR - END OF IMPORT.");
                ImpLog.WriteToFile();
                // Rethrowing keeps the original exception; output files already written for
                // earlier source files stay on disk.
                throw;
            }
        }


        /// <summary>
        /// Dobi imena uvoženih izhodnih datotek.
        /// </summary>
        /// <returns></returns>
        public List<string> GetFemmLCFileNames()
        {
            // Returns the live list, filled in load-case order, including load cases saved with
            // Error status, so callers see later additions.
            return femmLCFileNames;
        }


        /// <summary>
        /// Dobi opozorilna sporočila.
        /// </summary>
        /// <returns></returns>
        public List<string> GetWarningMessages()
        {
            // Warnings collected since the constructor reset ImpLog, including the messages from
            // load cases whose conversion failed.
            return ImpLog.WarningMessages();
        }


        /// <summary>
        /// Naloži model.
        /// </summary>
        /// <param name="sourceFile"></param>
        private void LoadSourceModel(string sourceFile)
        {
            // A fresh model is created for every file; the previous one was released after its
            // conversion.
            this.geoModel = new GEO.Model();
            // Only the file name without its folder is kept; the load-case model is named LC_ plus
            // this name.
            currentFileName = Path.GetFileName(sourceFile);
            this.geoModel.Read(sourceFile);
        }


        /// <summary>
        /// Glavna metoda za pretvorbo.
        /// </summary>
        /// <param name="isBaseFile"></param>
        /// <param name="isLCFile"></param>
        /// <param name="isExpGeoFile"></param>
        private void ImportSourceToFemm(bool isBaseFile, bool isLCFile, bool isExpGeoFile)
        {
            //Import-ANSYS: Mind the data consistency between model parts !!!
            //Import-ANSYS: all file parsing work
            ImportAndOutputMesh();
            // ImportAndOutputMesh converts every file's mesh but saves it only for the base file.
            // The next two calls write a geometry file only for export files with nodal forces,
            // and a load-case file only for the base and load-case files.
            CreateAndOutputGeometry(isBaseFile, isExpGeoFile);
            CreateAndOutputLoadCases(isBaseFile, isLCFile);

            //free memory
            this.geoModel = null;
            // Releasing the model here means the next LoadSourceModel starts without the previous
            // file's data still referenced.
            GC.Collect();
        }






        #region IMPORT MESH





        /// <summary>
        /// Import mreže in izvoz v FEMM datoteko.
        /// </summary>
        private void ImportAndOutputMesh()
        {
            // The mesh model is built for every source file, so bad element types or material data
            // in any file can throw here, even though only the base mesh is saved.
            Femm.FEMM.Model femmModel = new Femm.FEMM.Model();
            femmModel.Name = "Mesh";

            // Nodes are added before elements, and elements before materials and coordinate
            // systems.
            ProcessNodes(femmModel);
            ProcessElements(femmModel);
            ProcessMaterials(femmModel);
            ProcessCSystems(femmModel);

            //Save to mesh file
            if (sourceFileCounter == 0)
            {
                string fileName = femmFileNameRoot + femmModel.Name + ".femm";
                femmModel.SaveMeshToFile(fileName);
            }
        }


        /// <summary>
        /// Metoda za pretvorbo vozlišč.
        /// </summary>
        /// <param name="femmModel"></param>
        private void ProcessNodes(Femm.FEMM.Model femmModel)
        {
            // Every GEO node becomes one FEMM node, in the model's node order.
            foreach (GEO.XNd nd in geoModel.Nodes)
            {
                // GEO node labels are kept as FEMM ids, so element node lists and load node ids
                // need no renumbering.
                Femm.FEMM.XNode femmNode = femmModel.AddNode();
                femmNode.Id = nd.Label;
                femmNode.X = nd.X;
                femmNode.Y = nd.Y;
                femmNode.Z = nd.Z;
            }
        }


        /// <summary>
        /// Metoda za pretvorbo elementov.
        /// </summary>
        /// <param name="femmModel"></param>
        private void ProcessElements(Femm.FEMM.Model femmModel)
        {
            // Maps each element type's string code to a 1-based type id in listing order; for
            // example, the second listed type gets id 2.
            Dictionary<string, int> typeMap = new Dictionary<string, int>();
            int id = 1;
            foreach (GEO.FemmElType elType in geoModel.FemmElTypes)
            {
                Femm.FEMM.XElementType femmElType = femmModel.AddElementType();
                femmElType.Code = elType.ToString(); //Import-ANSYS: Femm.FEMM.XElement does not know about geo types.
                femmElType.Configure();
                // Dictionary.Add throws if two types produce the same code string, which ends the
                // import.
                typeMap.Add(femmElType.Code, id++);
            }

            foreach (GEO.XEl el in geoModel.Elements)
            {
                Femm.FEMM.XElement femmElement = femmModel.AddElement(el.NumNodes);
                femmElement.Id = el.Label;
                // Looks up the element's type by the same ToString code used as the key; a type
                // missing from FemmElTypes throws KeyNotFoundException.
                femmElement.TypId = typeMap[el.FemmElType.ToString()];
                // The material set number is passed through unchanged as the element's material
                // id.
                femmElement.MatId = el.MP;
                // Copies the element's node labels into the FEMM element's node array starting at
                // index 0.
                el.NodeIds.CopyTo(femmElement.ENodes, 0);
            }
        }


        /// <summary>
        /// Metoda za pretvorbo materialov.
        /// </summary>
        /// <param name="femmModel"></param>
        private void ProcessMaterials(Femm.FEMM.Model femmModel)
        {
            // A single material type is added before any material.
            femmModel.AddMaterialType();

			foreach (KeyValuePair<int, GEO.XMprop> kvp in geoModel.Materials)
			{
				GEO.XMprop mp = kvp.Value;
	            Femm.FEMM.XMaterial femmMaterial = femmModel.AddMaterial(); //set material to default isotropic
                // Names are Mat_ plus the material set number, for example Mat_3, so each name
                // depends only on that number.
                femmMaterial.Name = "Mat_" + mp.MatSetNum.ToString(); //Import-ANSYS: material names unique?
                // Elastic modulus, Poisson ratio, density, thermal expansion and yield stress are
                // copied one to one; no other material property is set here.
                femmMaterial.ElaM = mp.EX;
                femmMaterial.PoissR = mp.NUXY;
                femmMaterial.MasDen = mp.DENS;
                femmMaterial.ThExp = mp.ALPX;
                femmMaterial.YStress = mp.SIGYLD;
            }
        }


        /// <summary>
        /// Metoda za pretvorbo koordinatnih sistemov.
        /// </summary>
        /// <param name="femmModel"></param>
        private void ProcessCSystems(Femm.FEMM.Model femmModel)
        {
            // Each coordinate system keeps its GEO id, name and type code.
            foreach (KeyValuePair<int, GEO.CoordinateSystem> kvp in this.geoModel.CoordninateSystems)
            {
                GEO.CoordinateSystem cs = kvp.Value;
                Femm.FEMM.XCSystem femmCs = femmModel.AddCSystem();
                femmCs.Id = cs.Id;
                femmCs.Name = cs.Name;
                femmCs.CsType = cs.TypeId;
                // Copies the three axis vectors and the origin component by component, over
                // indices 0 to 2.
                for (int i = 0; i < 3; ++i)
				{
					femmCs.E1[i] = cs.XVec[i];
					femmCs.E2[i] = cs.YVec[i];
					femmCs.E3[i] = cs.ZVec[i];
					femmCs.Origin[i] = cs.Origin[i];
				}
            }
        }


        #endregion IMPORT MESH






        #region IMPORT GEOMETRY





        /// <summary>
        /// Process and output geometry data
        /// </summary>
        /// <param name="isBaseFile"></param>
        /// <param name="isExpGeoFile"></param>
        private void CreateAndOutputGeometry(bool isBaseFile, bool isExpGeoFile)
        {
            // A fresh model is created for each file; it stays empty unless this is a
            // geometry-export file with nodal forces.
            Femm.FEMM.Model femmModel = new Femm.FEMM.Model();

            //Stress export (from ANSYS)
            if (isExpGeoFile && geoModel.Fnds.Count > 0)
            {
                //assign a new Surface ID to this source file
                string k = sourceFileCounter.ToString();
                // The surface key is CL plus the source file index. For example, CL3 is the first
                // export file after a base file and two load-case files. The index is unique per
                // file, so each export file gets a new key.
                string surfName = "CL" + k;
                // A new key receives the next 1-based id, so the first export file gets surface 1.
                int surfaceId = surfacesIdStore.GetKeyId(surfName);
                // An id above 64 means a 65th export file; the exception propagates out of
                // ImportToFemm and ends the import.
                if (surfaceId > 64)
                {
                    throw new Exception("Bad geometry export load case data. A maximum of 64 surfaces can be exported.");
                }

                foreach (GEO.XFnd fnd in geoModel.Fnds)
                {
                    // Each force record's magnitude becomes a float sort value shared by all of
                    // its nodes.
                    float sortValue = Convert.ToSingle(fnd.Value);
                    // One set item is added per node of the record, so a node listed in several
                    // records appears several times.
                    foreach (int nodId in fnd.NodeIds)
                    {
                        Femm.FEMM.XNSetItem nsetItem = femmModel.AddNSetItem();
                        nsetItem.SurfaceId = surfaceId;
                        nsetItem.NodeId = nodId;
                        nsetItem.SortValue = sortValue;
                    }
                }
            }

            // Saving depends on the model reporting geometry data, and the counter advances only
            // when a file is saved, so geometry files are numbered Geo1, Geo2 and so on without
            // gaps.
            if (femmModel.AnyGeoDataPresent())
            {
                geometryExportCounter++;
                femmModel.Name = "Geo" + geometryExportCounter.ToString();
                string fileName = femmFileNameRoot + femmModel.Name + ".femm";
                femmModel.SaveGeoToFile(fileName);
            }
        }






        #endregion IMPORT GEOMETRY




        #region LOADCASES




        /// <summary>
        /// Process and output LC data.
        /// </summary>
        /// <param name="isBaseFile"></param>
        /// <param name="isLCFile"></param>
        private void CreateAndOutputLoadCases(bool isBaseFile, bool isLCFile)
        {
            // Geometry-export files skip this block, so they neither advance loadCaseCounter nor
            // add a load-case file.
            if (isBaseFile || isLCFile)
            {
                // Incremented before conversion, so the base file is load case 1 and the warning
                // text and the file name carry the same number.
                this.loadCaseCounter++;
                Femm.FEMM.Model femmModel = new Femm.FEMM.Model();
                femmModel.Name = "LC_" + this.currentFileName;
                // Ok stays unless one of the conversions below throws.
                femmModel.ModelStatus = Femm.FEMM.Model.ModelStatusTypes.Ok; //default
                // Errors in any load type, including a missing rotation centre reported through
                // ImpLog.AddErrorEx, are caught here. Steps already done stay in the model, later
                // ones are skipped, and the import moves on to the next file.
                try
                {
                    // Order: displacements, concentrated forces, body loads, then temperatures.
                    ProcessBoundary(femmModel);
                    ProcessCload(femmModel);
                    ProcessDBload(femmModel);
                    ProcessTemperature(femmModel);
                }
                catch (Exception ex)
                {
                    femmModel.ModelStatus = Femm.FEMM.Model.ModelStatusTypes.Error;
                    ImpLog.AddWarning("Problematic import of load case: " + this.loadCaseCounter.ToString() + ".");
                    ImpLog.AddWarning(ex.Message);
                }

                // Zero-padded to four digits; for example, load case 12 gives ModelLCase0012.femm.
                // The file is saved and listed even when ModelStatus is Error.
                string fileName = femmFileNameRoot + "LCase" + loadCaseCounter.ToString("0000") + ".femm";
                femmModel.SaveBCToFile(fileName);
                femmLCFileNames.Add(fileName);
            }
        }


        /// <summary>
        /// Metoda za pretvorbo robnih pogojev.
        /// </summary>
        /// <param name="femmModel"></param>
        private void ProcessBoundary(Femm.FEMM.Model femmModel)
        {
            // One displacement condition is added per node of each record, all sharing that
            // record's coordinate system, fix code and value.
            foreach (GEO.XDnd dnd in geoModel.Dnds)
            {
                foreach(int nodId in dnd.NodeIds)
                {
                    Femm.FEMM.XBCDisp femmDisp = femmModel.AddBCDisp();
                    femmDisp.NodId = nodId;
                    femmDisp.CSysId = dnd.CSysId;
                    femmDisp.NodeFixCode = dnd.FemmFixCode;
                    femmDisp.Disp = dnd.Value;
                }
            }
        }


        /// <summary>
        /// Metoda za pretvorbo obtežbe.
        /// </summary>
        /// <param name="femmModel"></param>
        private void ProcessCload(Femm.FEMM.Model femmModel)
        {
            // The same force records are used for geometry export; here they become nodal loads
            // instead.
            foreach (GEO.XFnd fnd in geoModel.Fnds)
            {
                foreach (int nodId in fnd.NodeIds)
                {
                    Femm.FEMM.XCLoad femmCLoad = femmModel.AddCLoad();
                    femmCLoad.NodId = nodId;
                    femmCLoad.CSysId = fnd.CSysId;
                    // The force vector is the magnitude times the direction; for example, Value
                    // 100 along (0, 0, -1) gives (0, 0, -100).
                    femmCLoad.FVec[0] = fnd.Value * fnd.ForceDir.x;
                    femmCLoad.FVec[1] = fnd.Value * fnd.ForceDir.y;
                    femmCLoad.FVec[2] = fnd.Value * fnd.ForceDir.z;
                }
            }
        }


        /// <summary>
        /// Metoda za pretvorbo Body Force.
        /// </summary>
        /// <param name="femmModel"></param>
        private void ProcessDBload(Femm.FEMM.Model femmModel)
        {
            // Each handler adds one load type per record and attaches it to every element; a throw
            // in a later handler keeps the loads the earlier ones added.
            this.ProcessGravity(femmModel);
            this.ProcessCgomega(femmModel);
            this.ProcessDcgomega(femmModel);
        }


        /// <summary>
        /// Metoda za pretvorbo gravitacije.
        /// </summary>
        /// <param name="femmModel"></param>
        private void ProcessGravity(Femm.FEMM.Model femmModel)
        {
            Util.Vec3D gravity;
            foreach (GEO.XAcel acel in this.geoModel.Acels)
            {
                // One body-load type is added per acceleration record.
                Femm.FEMM.XDBLoadType femmDBLoadType = femmModel.AddDBLoadType();
                femmDBLoadType.Code = acel.GetFEMMCode();
                // Acceleration load types always use coordinate system 0.
                femmDBLoadType.CSysId = 0;
                gravity = new Util.Vec3D(acel.X, acel.Y, acel.Z);
                // Value takes what Normalize returns, and the direction components below are read
                // from the vector only after that call.
                femmDBLoadType.Value = gravity.Normalize(); //fix length
                femmDBLoadType.DVec[0] = gravity.x;
                femmDBLoadType.DVec[1] = gravity.y;
                femmDBLoadType.DVec[2] = gravity.z;
                // Every element receives this load type, so k acceleration records on m elements
                // give k times m body loads.
                foreach (GEO.XEl el in geoModel.Elements)
                {
                    Femm.FEMM.XDBLoad femmDBLoad = femmModel.AddDBLoad();
                    femmDBLoad.TypId = femmDBLoadType.Id;
                    femmDBLoad.ElemId = el.Label;
                }
            }
        }


        /// <summary>
        /// Metoda za pretvorbo centrifugalnega Body Force.
        /// </summary>
        /// <param name="femmModel"></param>
        private void ProcessCgomega(Femm.FEMM.Model femmModel)
        {
            Femm.FEMM.XDBLoadType femmDBLoadType;
            Util.Vec3D angVel;
            Util.Vec3D cgPoint = null;
            foreach (GEO.XCgomega cgomega in this.geoModel.Cgomega)
            {
                // The rotation centre is a single model-wide point, read again for each record.
                if (this.geoModel.Cgloc != null)
                {
                    cgPoint = new Util.Vec3D(this.geoModel.Cgloc.X, this.geoModel.Cgloc.Y, this.geoModel.Cgloc.Z);
                }
                else
                {
                    // AddErrorEx throws, so the point is never used while null; the exception ends
                    // this load case, which is then saved with Error status.
                    ImpLog.AddErrorEx("The rotation center is not defined: CGOMEGA");
                }

                femmDBLoadType = femmModel.AddDBLoadType();
                femmDBLoadType.Code = cgomega.GetFEMMCode();
                femmDBLoadType.CSysId = 0;
                angVel = new Util.Vec3D(cgomega.X, cgomega.Y, cgomega.Z);
                femmDBLoadType.Value = angVel.Normalize(); //fix length
                femmDBLoadType.DVec[0] = angVel.x;
                femmDBLoadType.DVec[1] = angVel.y;
                femmDBLoadType.DVec[2] = angVel.z;
                // The rotation centre becomes the load type's reference point.
                femmDBLoadType.Point[0] = cgPoint.x;
                femmDBLoadType.Point[1] = cgPoint.y;
                femmDBLoadType.Point[2] = cgPoint.z;
                // As with gravity, every element receives this angular velocity load.
                foreach (GEO.XEl el in geoModel.Elements)
                {
                    Femm.FEMM.XDBLoad femmDBLoad = femmModel.AddDBLoad();
                    femmDBLoad.TypId = femmDBLoadType.Id;
                    femmDBLoad.ElemId = el.Label;
                }
            }
        }


        /// <summary>
        /// Metoda za pretvorbo rotacijskega pospeška.
        /// </summary>
        /// <param name="femmModel"></param>
        private void ProcessDcgomega(Femm.FEMM.Model femmModel)
        {
            Femm.FEMM.XDBLoadType femmDBLoadType;
            Util.Vec3D angAcc;
            Util.Vec3D cgPoint = null;
            // Same steps as ProcessCgomega, but for angular acceleration records, which carry the
            // AngAcc code.
            foreach (GEO.XDcgomega dcgomega in this.geoModel.Dcgomega)
            {
                if (this.geoModel.Cgloc != null)
                {
                    cgPoint = new Util.Vec3D(this.geoModel.Cgloc.X, this.geoModel.Cgloc.Y, this.geoModel.Cgloc.Z);
                }
                else
                {
                    // Throws like the CGOMEGA case, so a missing centre marks the load case as
                    // Error.
                    ImpLog.AddErrorEx("The rotation center is not defined: DCGOMEGA");
                }

                femmDBLoadType = femmModel.AddDBLoadType();
                femmDBLoadType.Code = dcgomega.GetFEMMCode();
                femmDBLoadType.CSysId = 0;
                angAcc = new Util.Vec3D(dcgomega.X, dcgomega.Y, dcgomega.Z);
                femmDBLoadType.Value = angAcc.Normalize(); //fix length
                femmDBLoadType.DVec[0] = angAcc.x;
                femmDBLoadType.DVec[1] = angAcc.y;
                femmDBLoadType.DVec[2] = angAcc.z;
                femmDBLoadType.Point[0] = cgPoint.x;
                femmDBLoadType.Point[1] = cgPoint.y;
                femmDBLoadType.Point[2] = cgPoint.z;
                // Every element receives this angular acceleration load.
                foreach (GEO.XEl el in this.geoModel.Elements)
                {
                    Femm.FEMM.XDBLoad femmDBLoad = femmModel.AddDBLoad();
                    femmDBLoad.TypId = femmDBLoadType.Id;
                    femmDBLoad.ElemId = el.Label;
                }
            }
        }


        /// <summary>
        /// Metoda za pretvorbo temperature.
        /// </summary>
        /// <param name="femmModel"></param>
        private void ProcessTemperature(Femm.FEMM.Model femmModel)
        {
            // Without nodal temperatures, the reference temperature is not read and no warning is
            // raised.
            if (this.geoModel.Ntnd.Count > 0)
            {
                double tRef = 0.0;
                if (this.geoModel.Tref != null)
				{
					tRef = this.geoModel.Tref.Value;
				}
				else
				{
					// Raised once per load case that has nodal temperatures but no reference
					// temperature.
					ImpLog.AddWarning("The reference temperature is not set. A default value of 0 will be used.");
				}
				
                foreach (GEO.XNtnd ntnd in geoModel.Ntnd)
                {
                    // One temperature entry is added per node in the record's expanded node list.
                    foreach (int id in ntnd.NodeIds)
                    {
                        Femm.FEMM.XFTemp femmTemp = femmModel.AddFTemp();
                        femmTemp.NodId = id;
                        // Stored temperatures are relative to the reference; for example, 120 at a
                        // node with reference 20 gives 100.
                        femmTemp.Value = ntnd.Value - tRef;
                    }
                }
            }
        }





        #endregion LOADCASES





        #endregion ENGINE CODE



    }
}
