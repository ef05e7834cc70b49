/*
 * Converts a base input file plus any extra load-case and geometry-export input files into FEMM
 * output files under the working directory. ImportToFemm loads each file in turn into inpModel and
 * records the base mesh parameters or checks later files against them through Global.
 * ImportSourceToFemm then writes the mesh (first file only), an optional geometry file and one
 * load-case file per qualifying step. The counters and surfacesIdStore persist across all files
 * handled by one Engine, so surface IDs and load-case numbers keep growing from file to file.
 * LoadSourceModel must run before each ImportSourceToFemm, because the latter clears inpModel when
 * it finishes.
 */
using ZenreNo.Femm.FEMM;
using ZenreNo.Inp.INP;
using System;
using System.Collections.Generic;
using System.IO;
using Model = ZenreNo.Femm.FEMM.Model;
using XMaterial = ZenreNo.Femm.FEMM.XMaterial;
using XNode = ZenreNo.Femm.FEMM.XNode;
using XElement = ZenreNo.Femm.FEMM.XElement;

namespace ZenreNo.Inp
{
  /// <summary>
  /// Class that reads an input file and exports data.
  /// </summary>
  public class Engine
  {
    private string inpBaseFileName;
    private INP.Model inpModel;

    private string femmFileNameRoot;
    private List<string> femmLCFileNames;

    private int sourceFileCounter;    /* Equal to 0 when processing base, otherwise it is equal to a position in input files list. */
    private int loadCaseCounter;      /* Counter of generated FEMM files inc. also those not to pass to parent post-proc. */
    private int geometryExportCounter;/* Owns surface IDs store for currently exported set of surfaces. */
    /// <summary>
    /// Hands out IDs from 1 upward for the "DS" and "CL" keys of every file this Engine processes,
    /// so the 64-surface limit counts keys from all files together.
    /// </summary>
    private IdProvider surfacesIdStore;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="inpfile">ABAQUS input file.</param>
    /// <param name="workdir">Current directory.</param>
    public Engine(string inpfile, string workdir)
    {
      // SetFileName also empties the static log lists, so messages from any earlier Engine are
      // discarded; the log goes to inpfile + ".implog.txt".
      ImpLog.SetFileName(inpfile);
      sourceFileCounter = 0;
      loadCaseCounter = 0;
      geometryExportCounter = 0;
      surfacesIdStore = new IdProvider();

      inpBaseFileName = inpfile;
      // Output names are built by appending to this root, e.g. workdir/ModelMesh.femm,
      // ModelGeo1.femm and ModelLCase0001.femm.
      femmFileNameRoot = Path.Combine(workdir, "Model");
      femmLCFileNames = new List<string>();
    }

    /// <summary>
    /// Performes import.
    /// </summary>
    public void ImportToFemm()
    {
      try
      {
        ImpLog.AddInfo("IMPORT START OF: " + Path.GetFileName(inpBaseFileName));
        // The base file must be loaded first, because its node and element counts and sampled node
        // X coordinates become the reference for every later file.
        LoadSourceModel(inpBaseFileName);

        /* Process base inp file. */
        Global.ShraniParametreModela(inpModel);
        ImportSourceToFemm(true, false, false);
        // After the base file the counter is 1, so added files continue from 1; only counter 0
        // writes the mesh file, and the counter is part of the geometry surface keys.
        sourceFileCounter++;

        /* Process any remaining LCs inp files. */
        foreach (string file in Global.AddedSourceFilesListLCs)
        {
          ImpLog.AddInfo("IMPORT START OF: " + Path.GetFileName(file));
          LoadSourceModel(file);
          // Throws on a mesh mismatch (a different node or element count, or a sampled X
          // coordinate differing by more than the stored epsilon), which aborts the whole import
          // through the catch below.
          Global.PreveriParametreModela(inpModel);
          ImportSourceToFemm(false, true, false);
          sourceFileCounter++;
        }

        /* Process geometry export inp files. */
        foreach (string file in Global.AddedSourceFilesListExpGeo)
        {
          ImpLog.AddInfo("IMPORT START OF: " + Path.GetFileName(file));
          LoadSourceModel(file);
          Global.PreveriParametreModela(inpModel);
          // With both isBaseFile and isLCFile false, a geometry-export file yields geometry output
          // only and no load-case files.
          ImportSourceToFemm(false, false, true);
          sourceFileCounter++;
        }

        inpModel = null;
        GC.Collect();
        ImpLog.AddInfo("END OF IMPORT.");
        ImpLog.WriteToFile();
      }
      catch (Exception exc)
      {
        // The log is written on the failure path too, with the exception message as its last but
        // one line, and the exception is then rethrown to the caller.
        inpModel = null;
        GC.Collect();
        ImpLog.AddInfo(exc.Message);
        ImpLog.AddInfo("ERROR - END OF IMPORT.");
        ImpLog.WriteToFile();

        throw;
      }
    }

    /// <summary>
    /// Returns the live list in creation order, including load cases saved with Error status.
    /// </summary>
    public List<string> GetFemmLCFileNames()
    {
      return femmLCFileNames;
    }

    /// <summary>
    /// These are the "Warning&lt;Msg:...&gt;" entries from ImpLog's static list, which SetFileName
    /// resets.
    /// </summary>
    public List<string> GetWarningMessages()
    {
      return ImpLog.WarningMessages();
    }

    #region Private methods

    /* Load ABAQUS input file. */
    private void LoadSourceModel(string sourcefile)
    {
      inpModel = new INP.Model();
      inpModel.Vcitaj(sourcefile);
      inpModel.Finaliziraj();
    }

    private void ImportSourceToFemm(bool isBaseFile, bool isLCFile, bool isExpGeoFile)
    {
      // The geometry and load-case steps both read inpModel, so they must run here before it is
      // set to null below.
      ImportAndOutputMesh();
      CreateAndOutputGeometry(isBaseFile, isExpGeoFile);
      CreateAndOutputLoadCases(isBaseFile, isLCFile);

      inpModel = null;
      GC.Collect();
    }

    private void ImportAndOutputMesh()
    {
      Model m = new Model();
      m.Name = "Mesh";

      ProcessNodes(m);
      ProcessElements(m);
      ProcessMaterials(m);
      ProcessIniConditions(m);

      // The mesh model is built for every source file but saved only for the base file; later
      // files have to match it through the Global check.
      if (sourceFileCounter == 0)
      {
        string meshfile = femmFileNameRoot + "Mesh" + ".femm";
        m.SaveMeshToFile(meshfile);
      }
    }

    /* Nodes. */
    private void ProcessNodes(Model femmModel)
    {
      foreach (XNodeItem item in inpModel.TotalNodesList)
      {
        XNode femmNode = femmModel.AddNode();
        femmNode.Id = item.Id;
        femmNode.X = item.X;
        femmNode.Y = item.Y;
        femmNode.Z = item.Z;
      }
    }

    /* Elements. */
    private void ProcessElements(Model femmModel)
    {
      foreach (string data in inpModel.ElementTypesList)
      {
        // Types are added in ElementTypesList order, each getting its Code before Configure is
        // called; elements below keep the TypId values from the source unchanged.
        XElementType et = femmModel.AddElementType();
        et.Code = data;
        et.Configure();
      }

      foreach (XElementItem el in inpModel.TotalElementsList)
      {
        // The element is created with room for exactly as many node IDs as the source element has,
        // and they are copied in the same order.
        XElement femmel = femmModel.AddElement(el.Nodes.Length);
        femmel.Id = el.Id;
        femmel.TypId = el.TypId;
        femmel.MatId = el.MatId;
        for (int j = 0; j < el.Nodes.Length; j++)
          femmel.ENodes[j] = el.Nodes[j];
      }
    }

    /* Materials. */
    private void ProcessMaterials(Model femmModel)
    {
      femmModel.AddMaterialType();
      foreach (INP.XMaterial item in inpModel.TotalMaterialsList)
      {
        XMaterial mat = femmModel.AddMaterial();
        mat.Name = item.Name;
        mat.ElaM = item.ElaM;
        mat.PoissR = item.PoissR;
        mat.MasDen = item.MasDen;
        mat.ThExp = item.ThExp;
        mat.YStress = item.YStress;
      }
    }

    private void ProcessIniConditions(Model femmModel)
    {
      /* Initial conditions. */
      foreach (XInitialCondition ini in inpModel.InitialConditionList)
      {
        foreach (XInitialConditionItem item in ini.InitialConditionItemList)
        {
          // Every node of the referenced set gets its own initial temperature entry with the
          // item's value.
          List<int> nlist = inpModel.NodeIdsBySetRef(item.NodeSetRef);
          foreach (int nodid in nlist)
          {
            XFTempIni femmFTempIni = femmModel.AddFTempIni();
            femmFTempIni.NodId = nodid;
            femmFTempIni.Value = item.Value;
          }
        }
      }
    }

    private void CreateAndOutputGeometry(bool isBaseFile, bool isExpGeoFile)
    {
      /* Geometry export. */
      Model m = new Model();

      /* Process export load cases. */
      int stepNum = 0;  /* Local load case pointer. */
      foreach (XStep sp in inpModel.StepList)
      {
        // & binds tighter than |, so this is (base file and step is a geometry export case) or any
        // geometry-export file; a base-file step that is not an export case gives false, every
        // step of a geometry-export file gives true.
        bool expgeo = isBaseFile & sp.IsGeometryExportCase() | isExpGeoFile;
        // With more than 64 surface loads in one step, all of them share a single key and ID, so
        // one step alone cannot exceed the ID limit.
        bool manySurfaces = sp.DsloadItemList.Count > 64;

        stepNum++;

        if (expgeo)
        {
          foreach (XDsloadItem item in sp.DsloadItemList)
          {
            // Example: step 3 of the first added file with an item value printing as 2 gives
            // "DS1_3_2"; items of that step with equal values share an ID, and with manySurfaces
            // the key stays "DS1_3".
            string semodelinxs = "DS" + sourceFileCounter.ToString() + "_" + stepNum.ToString();
            if (!manySurfaces)
              semodelinxs = semodelinxs + "_" + item.Value.ToString();
            int semid = surfacesIdStore.GetKeyId(semodelinxs);
            // IDs come from IdProvider in first-use order starting at 1, so the 65th distinct key
            // over the whole run triggers this exception.
            if (semid > 64)
              throw new Exception("Bad geometry export load case data. A maximum of 64 surfaces can be exported.");

            foreach (ElemFaceItem ef in inpModel.SurfaceByRef(item.SurfaceRef).ElemFaceList)
            {
              XEFaceSetItem set = m.AddEFaceSetItem();
              set.SurfaceId = semid;
              set.ElemId = ef.ElemId;
              set.EFaceId = ef.FaceId;
            }
          }
        }

        if (expgeo && sp.CloadItemList.Count > 0)
        {
          // All concentrated loads of a step share one key, e.g. "CL0_1" for the first step of the
          // base file, drawn from the same ID store as the surface keys.
          string nsmodelinxs = "CL" + sourceFileCounter.ToString() + "_" + stepNum.ToString();
          int nsid = surfacesIdStore.GetKeyId(nsmodelinxs);
          if (nsid > 64)
            throw new Exception("Bad geometry export load case data. A maximum of 64 surfaces can be exported.");

          foreach (XCloadItem item in sp.CloadItemList)
          {
            List<int> nlist = inpModel.NodeIdsBySetRef(item.NodeSetRef);
            float sortvalue = Convert.ToSingle(item.Value);
            foreach (int nodid in nlist)
            {
              XNSetItem nset = m.AddNSetItem();
              nset.SurfaceId = nsid;
              nset.NodeId = nodid;
              nset.SortValue = sortvalue;
            }
          }
        }
      }

      // No geometry file is written when no step contributed face or node entries, and only
      // written files advance the number, so names run Geo1, Geo2 without gaps.
      if (m.AnyGeoDataPresent() == true)
      {
        geometryExportCounter += 1;
        m.Name = "Geo" + geometryExportCounter.ToString();
        string geofile = femmFileNameRoot + m.Name + ".femm";
        m.SaveGeoToFile(geofile);
      }
    }

    private void CreateAndOutputLoadCases(bool isBaseFile, bool isLCFile)
    {
      /* Process load cases. */
      foreach (XStep sp in inpModel.StepList)
      {
        // Base file: every step that is not a geometry export case; load-case file: every step;
        // geometry-export file: none.
        if ((isBaseFile & !sp.IsGeometryExportCase()) | isLCFile)
        {
          // Incremented before naming, so the first file is LCase0001, and the number runs on
          // across all source files.
          loadCaseCounter += 1;
          Model m = new Model();
          m.Name = "LC_" + sp.Name;
          m.ModelStatus = Model.ModelStatusTypes.Ok;
          try
          {
            ProcessBoundary(m, sp);
            ProcessCload(m, sp);
            ProcessDsload(m, sp);
            ProcessDload(m, sp);
            ProcessTemperature(m, sp);
          }
          catch (Exception e)
          {
            // A failing step does not stop the import: the partly filled model is marked Error,
            // two warnings are logged, and the file is still saved and its name returned.
            m.ModelStatus = Model.ModelStatusTypes.Error;
            ImpLog.AddWarning("Problematic import of load case: " + loadCaseCounter.ToString() + ".");
            ImpLog.AddWarning(e.Message);
          }
          // "0000" pads to four digits, e.g. counter 7 gives LCase0007; from 10000 the number
          // simply gets longer.
          string lcfile = femmFileNameRoot + "LCase" + loadCaseCounter.ToString("0000") + ".femm";
          m.SaveBCToFile(lcfile);
          femmLCFileNames.Add(lcfile);
        }
      }
    }

    /* Displacements. */
    private void ProcessBoundary(Model femmModel, XStep step)
    {
      foreach (XBoundaryItem bc in step.BoundaryItemList)
      {
        // Only the low three bits are kept, one per DOF 1 to 3; e.g. FixCode 13 (binary 1101)
        // gives 5, fixing DOFs 1 and 3, and a result of 0 skips the item.
        int code = bc.FixCode & 7;
        if (code != 0)
        {
          double value = bc.Value;

          /* Assign boundary conditions, proper handling of transformed nodes. */
          List<int> nlist = inpModel.NodeIdsBySetRef(bc.NodeSetRef);
          foreach (int nodid in nlist)
          {
            XNodeItem node = inpModel.GetNodeItemById(nodid);
            // A node without a transform gets a single entry carrying the whole code.
            if (node.Transform == null)
            {
              XBCDisp femmBC = femmModel.AddBCDisp();
              femmBC.NodId = nodid;
              femmBC.NodeFixCode = code;
              femmBC.Disp = value;
            }
            else
            {
              /* Take into account DOFs local fix codes. */
              for (int dof = 0; dof < 3; dof++)
              {
                // A transformed node gets one entry per set bit, e.g. two entries for code 5, each
                // using the code and value that SingleDofFixCodeValue returns for that DOF from a
                // fresh copy of the input value.
                if ((code & (1 << dof)) > 0)
                {
                  double loadValue = value;
                  int loadCode = node.Transform.SingleDofFixCodeValue(dof + 1, ref loadValue);
                  XBCDisp femmBC = femmModel.AddBCDisp();
                  femmBC.NodId = nodid;
                  femmBC.NodeFixCode = loadCode;
                  femmBC.Disp = loadValue;
                }
              }
            }
          }
        }
      }
    }

    /* Concetrated Force. */
    private void ProcessCload(Model femmModel, XStep step)
    {
      foreach (XCloadItem item in step.CloadItemList)
      {
        List<int> nlist = inpModel.NodeIdsBySetRef(item.NodeSetRef);
        foreach (int nodid in nlist)
        {
          XCLoad femmCLoad = femmModel.AddCLoad();
          femmCLoad.NodId = nodid;
          femmCLoad.CSysId = 0;
          // Only component DofId - 1 is set (DofId 1 fills index 0); for a node with a transform
          // the whole vector is then passed by reference to WCSVector, and CSysId stays 0.
          femmCLoad.FVec[item.DofId - 1] = item.Value;
          XNodeItem node = inpModel.GetNodeItemById(nodid);
          if (node.Transform != null)
            node.Transform.WCSVector(ref femmCLoad.FVec);
        }
      }
    }

    /* Distributed load on surface. */
    private void ProcessDsload(Model femmModel, XStep step)
    {
      foreach (XDsloadItem item in step.DsloadItemList)
      {
        XSurface surface = inpModel.SurfaceByRef(item.SurfaceRef);

        /* This applies to force per area loads. */
        if (surface.ElemFaceList.Count < 3)
        {
          /* Don't reuse values as int type codes!!! */
          int codeint = item.GetFEMMIntCode();
          // With fewer than 3 faces each load carries its own value and direction and stores the
          // negated integer code in TypId instead of a type Id; e.g. 2 faces give 2 self-contained
          // loads.
          foreach (ElemFaceItem el in surface.ElemFaceList)
          {
            XDSLoad dsload = femmModel.AddDSLoad();
            dsload.TypId = -codeint;
            dsload.ElemId = el.ElemId;
            dsload.FaceId = el.FaceId;
            dsload.Value = item.Value;
            dsload.DVec[0] = item.DVecX;
            dsload.DVec[1] = item.DVecY;
            dsload.DVec[2] = item.DVecZ;
          }
          continue;
        }

        // With 3 or more faces one shared load type holds value and direction and each face load
        // only references its Id; e.g. 10 faces give one type and 10 loads.
        XDSLoadType femmdsltype = femmModel.AddDSLoadType();
        femmdsltype.Code = item.GetFEMMCode();
        femmdsltype.Value = item.Value;
        femmdsltype.DVec[0] = item.DVecX;
        femmdsltype.DVec[1] = item.DVecY;
        femmdsltype.DVec[2] = item.DVecZ;
        foreach (ElemFaceItem el in surface.ElemFaceList)
        {
          XDSLoad femmdsl = femmModel.AddDSLoad();
          femmdsl.TypId = femmdsltype.Id;
          femmdsl.ElemId = el.ElemId;
          femmdsl.FaceId = el.FaceId;
        }
      }
    }

    /* Distributed load on element. */
    private void ProcessDload(Model femmModel, XStep step)
    {
      foreach (XDloadItem item in step.DloadItemList)
      {
        // The same fewer-than-3 split as for surface loads applies, counted over the element set;
        // IsDsload then picks face loads on the item's FaceId or body loads that also carry a
        // point.
        List<int> elset = inpModel.ElementIdsBySetRef(item.ElemSetRef);

        /* This applies to force per volume/area loads. */
        if (elset.Count < 3)
        {
          /* Don't reuse values as int type codes!!! */
          int codeint = item.GetFEMMIntCode();
          if (item.IsDsload)
          {
            foreach (int elid in elset)
            {
              XDSLoad dswrload = femmModel.AddDSLoad();
              dswrload.TypId = -codeint;
              dswrload.ElemId = elid;
              dswrload.FaceId = item.FaceId;
              dswrload.Value = item.Value;
              dswrload.DVec[0] = item.DVecX;
              dswrload.DVec[1] = item.DVecY;
              dswrload.DVec[2] = item.DVecZ;
            }
          }
          else
          {
            foreach (int elid in elset)
            {
              XDBLoad dblwrload = femmModel.AddDBLoad();
              dblwrload.TypId = -codeint;
              dblwrload.ElemId = elid;
              dblwrload.Value = item.Value;
              dblwrload.DVec[0] = item.DVecX;
              dblwrload.DVec[1] = item.DVecY;
              dblwrload.DVec[2] = item.DVecZ;
              dblwrload.Point[0] = item.PntX;
              dblwrload.Point[1] = item.PntY;
              dblwrload.Point[2] = item.PntZ;
            }
          }
        }
        else
        {
          // Larger sets get one shared type per item plus one referencing load per element.
          if (item.IsDsload)
          {
            XDSLoadType femmdsltype = femmModel.AddDSLoadType();
            femmdsltype.Code = item.GetFEMMCode();
            femmdsltype.Value = item.Value;
            femmdsltype.DVec[0] = item.DVecX;
            femmdsltype.DVec[1] = item.DVecY;
            femmdsltype.DVec[2] = item.DVecZ;
            foreach (int elid in elset)
            {
              XDSLoad femmdsl = femmModel.AddDSLoad();
              femmdsl.TypId = femmdsltype.Id;
              femmdsl.ElemId = elid;
              femmdsl.FaceId = item.FaceId;
            }
          }
          else
          {
            XDBLoadType femmdbltype = femmModel.AddDBLoadType();
            femmdbltype.Code = item.GetFEMMCode();
            femmdbltype.Value = item.Value;
            femmdbltype.DVec[0] = item.DVecX;
            femmdbltype.DVec[1] = item.DVecY;
            femmdbltype.DVec[2] = item.DVecZ;
            femmdbltype.Point[0] = item.PntX;
            femmdbltype.Point[1] = item.PntY;
            femmdbltype.Point[2] = item.PntZ;
            foreach (int elid in elset)
            {
              XDBLoad femmdbl = femmModel.AddDBLoad();
              femmdbl.TypId = femmdbltype.Id;
              femmdbl.ElemId = elid;
            }
          }
        }
      }
    }

    /* Temperature. */
    private void ProcessTemperature(Model femmModel, XStep step)
    {
      foreach (XTemperatureItem item in step.TemperatureItemList)
      {
        // One temperature entry per node; a node named by several items gets several entries.
        List<int> nlist = inpModel.NodeIdsBySetRef(item.NodeSetRef);
        foreach (int nodid in nlist)
        {
          XFTemp femmFTemp = femmModel.AddFTemp();
          femmFTemp.NodId = nodid;
          femmFTemp.Value = item.Value;
        }
      }
    }
    #endregion Private methods
  }
}
