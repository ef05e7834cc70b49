/*
 * Engine acts as a static hub for one modelled part, one configured part, one analyzed part, one
 * optimized part, one export part, one coordinate system and the body metrics. Its load methods
 * fill one of these parts and set DrawPartType and the matching mode field. DrawSolid, DrawWire,
 * DrawWireFast and DrawCSys read those fields on each call to pick what to render. LoadMetrics
 * should run before PartModLoad, because PartModLoad applies whatever metrics are held at that
 * moment, and the same metrics object goes to the coordinate system and to every export.
 * FeaStateInfoTxt shows FEA figures that were copied from Ds.Session when the analyzed or
 * optimized part last loaded.
 */
using SharpGL;
using System.Globalization;

namespace TorsaNor.Gr
{
	/// <summary>
	/// All members are static, so there is one shared engine state for the process, and every
	/// caller sees the same parts and modes.
	/// </summary>
	public class Engine
	{
        // metrics
		private static BodyMetrics metrics = new BodyMetrics();

		// metrics file
		private const string MxaMetricsFileName = "mxa.mmetr";
		
		// ------ solid draw modes -------------------------------------
		public static PartModel PartMod = new PartModel();
		/// <summary>
		/// The part objects are created once and reused; Empty and the load methods change their
		/// contents but never replace them.
		/// </summary>
		public static PartConfig PartCfg = new PartConfig();
		public static PartAnalyzed PartAna = new PartAnalyzed();
        public static PartOptimized PartOpt = new PartOptimized();
		public static PartExport PartExp = new PartExport();
        public static CSystem CSys = new CSystem();

		/// <summary>
		/// This selects which part the draw methods render. With None, every draw method runs no
		/// branch and draws nothing.
		/// </summary>
		public static DrawPartTypes DrawPartType = DrawPartTypes.None;
		public enum DrawPartTypes
		{
			None = 0,
			PartMod,PartCfg,PartAna,PartOpt,PartExp
		}

		/// <summary>
		/// This is read only while DrawPartType is PartMod. The PartMod load and flag methods each
		/// set both fields together.
		/// </summary>
		public static DrawPartModModes DrawPartModMode = DrawPartModModes.Part;
		public enum DrawPartModModes
		{
			Part = 0,
			LCase,VRegion,SRegion,CSystem,VRegionCSystem,MRegion
		}

		/// <summary>
		/// DrawCSys reads this only while DrawPartType is PartCfg, and only PartCSystem draws the
		/// coordinate system.
		/// </summary>
		public static DrawPartCfgModes DrawPartCfgMode = DrawPartCfgModes.Part;
		public enum DrawPartCfgModes
		{
			Part = 0,
			PartCSystem
		}

		/// <summary>
		/// PartAnaLoad passes this to LoadFea, and DrawSolid reads it again to choose plain
		/// geometry or the result field. A change after loading only switches the draw call until
		/// the next PartAnaLoad.
		/// </summary>
		public static DrawPartAnaModes DrawPartAnaMode = DrawPartAnaModes.Geometry;
		public enum DrawPartAnaModes
		{
            Geometry = 0,
            Displacements,AMStress,SgnAMStress,Eigenmode
		}

		/// <summary>
		/// PartOptLoad passes this to LoadFea, and DrawSolid uses it the same way as the analyzed
		/// mode.
		/// </summary>
		public static DrawPartOptModes DrawPartOptMode = DrawPartOptModes.Geometry;
		public enum DrawPartOptModes
		{
            Geometry = 0,
            Displacements, AMStress, SgnAMStress, Eigenmode
		}

		/// <summary>
		/// In VRegionCSystem mode this is cast to int and passed to CSys.Draw, so All=0, X=1, Y=2
		/// and Z=3. CSystem and PartCSystem modes pass 0 instead.
		/// </summary>
		public static DrawAxisModes DrawAxisMode = DrawAxisModes.All;
		public enum DrawAxisModes
		{
			All=0,
			X,Y,Z
		}


		/// <summary>
		/// PartOptLoad passes this as the load case for both geometry and FEA data, while
		/// PartAnaLoad always passes 0.
		/// </summary>
		public static int DrawLoadCaseId = 0;

		// project
		private static string projectName = string.Empty;

		// analyzed
		private static float feaAnaVolumePart = 0.0f;
		/// <summary>
		/// The feaAna fields are snapshots of Ds.Session, taken by LoadFeaAnaData after a
		/// successful analyzed load. FeaStateInfoTxt reads them.
		/// </summary>
		private static float feaAnaMaxRBStress = 0.0f;
		private static float feaAnaMaxMaxDisp = 0.0f;
		private static float feaAnaMaxSEner = 0.0f;
		private static float feaAnaMinLowEigFrq = 0.0f;

		// optimized
		private static int feaOptCycle = 0;
		/// <summary>
		/// The feaOpt fields are snapshots taken by LoadFeaOptData after a successful optimized
		/// load.
		/// </summary>
		private static float feaOptVolumePart = 0.0f;
		private static float feaOptMaxRBStress = 0.0f;
		private static float feaOptMaxMaxDisp = 0.0f;
		private static float feaOptMaxSEner = 0.0f;
		private static float feaOptMinLowEigFrq = 0.0f;

		/// <summary>
		/// Empty resets the metrics to defaults, clears every part and the coordinate system, and
		/// sets DrawPartType to None, so nothing draws until a load method picks a part again.
		/// </summary>
		public static void Empty()
		{
            // set default metrics
            metrics.SetDefault();
			// empty data
			PartMod.Empty();
            PartCfg.Empty();
			PartAna.Empty();
			PartOpt.Empty();
			PartExp.Empty();
			CSys.Empty();

			// attach draw parts
			DrawPartType = DrawPartTypes.None;
			DrawPartModMode = DrawPartModModes.Part;

			// project
			projectName = string.Empty;

			// analyzed
			feaAnaVolumePart = 0.0f;
			feaAnaMaxRBStress = 0.0f;
			feaAnaMaxMaxDisp = 0.0f;
			feaAnaMinLowEigFrq = 0.0f;

			// optimized 
			feaOptCycle = 0;
			feaOptVolumePart = 0.0f;
			feaOptMaxRBStress = 0.0f;
			feaOptMaxMaxDisp = 0.0f;
			feaOptMinLowEigFrq = 0.0f;
		}

		/// <summary>
		/// The name is shown at the start of every FeaStateInfoTxt result.
		/// </summary>
		public static void SetProjectName(string proname)
		{
			projectName = proname;
		}
		
		// ---------------------------------------------------------------

		#region Model metrics

		public static void LoadMetrics(string modeldirectory)
		{
            // load metrics
            string metrfile = System.IO.Path.Combine(modeldirectory, MxaMetricsFileName);
			// The metrics file is the model directory joined with the fixed name mxa.mmetr.
			metrics.Load(metrfile);
		}

		/// <summary>
		/// This gives the ScF value of the metrics currently held: the defaults after Empty, or the
		/// loaded values after LoadMetrics.
		/// </summary>
		public static float ModelMetricsScale
		{
            get { return metrics.ScF; }
        }

		#endregion

		#region Load model geometry data

		/// <summary>
		/// Geometry must load before ApplyMetrics, because the metrics are applied to the loaded
		/// geometry. The view then switches to the plain modelled part.
		/// </summary>
		public static void PartModLoad(string modeldirectory)
		{
			// load geometry
			PartMod.LoadGeo(modeldirectory);
            // apply model metrics
            PartMod.ApplyMetrics(metrics);
			DrawPartType = DrawPartTypes.PartMod;
			DrawPartModMode = DrawPartModModes.Part;
		}

		/// <summary>
		/// Material indexing works on the loaded modelled part, and the view returns to plain Part
		/// mode.
		/// </summary>
		public static void PartModIndexMaterials()
		{
            // all index
            PartMod.IndexMaterials();
			DrawPartType = DrawPartTypes.PartMod;
			DrawPartModMode = DrawPartModModes.Part;
		}

		/// <summary>
		/// The modelled part flags the load case given by lcinx and expcode, read from the model
		/// directory. LCase mode then draws those flags with culling off.
		/// </summary>
		public static void PartModFlagLCases(string modeldirectory, int lcinx, int expcode)
		{
            // flag load cases
			PartMod.FlagLCases(modeldirectory, lcinx, expcode);
			DrawPartType = DrawPartTypes.PartMod;
			DrawPartModMode = DrawPartModModes.LCase;
		}

		/// <summary>
		/// Only the mflags mask reaches PartMod here. VRegion mode then draws the flagged regions
		/// with DrawVSRegionHigh.
		/// </summary>
		public static void PartModFlagVReg(string modeldirectory, long mflags)
		{
            // flag volume regions
            PartMod.FlagVReg(mflags);
			DrawPartType = DrawPartTypes.PartMod;
			DrawPartModMode = DrawPartModModes.VRegion;
		}

		/// <summary>
		/// Volume regions are flagged first and surface patches second. The invert flag goes to
		/// FlagPatches only.
		/// </summary>
		public static void PartModFlagSReg(string modeldirectory, long mflags, long sflags, bool invert)
		{
            // flag volume regions and surface patches
            PartMod.FlagVReg(mflags);
			PartMod.FlagPatches(modeldirectory, sflags, invert);
			DrawPartType = DrawPartTypes.PartMod;
			DrawPartModMode = DrawPartModModes.SRegion;
		}

		/// <summary>
		/// The coordinate system loads only when the modelled part has data. The mode switches to
		/// CSystem either way, so with no data the earlier CSys contents get drawn.
		/// </summary>
		public static void PartModLoadCSys(Ds.PTDataSet.CSystemsRow rw)
		{
			if (PartMod.HasData())
			{
				CSys.Nalozi(metrics, rw);
			}

			DrawPartType = DrawPartTypes.PartMod;
			DrawPartModMode = DrawPartModModes.CSystem;
		}

		/// <summary>
		/// This overload resolves the key through Ds.Project.DsMain and returns true only when a
		/// row exists and the modelled part has data. A missing row empties CSys, and a found row
		/// with no part data leaves CSys unchanged. Unlike the row overload, it never changes
		/// DrawPartType or the mode.
		/// </summary>
		public static bool PartModLoadCSys(string csidkey)
		{
			string idkey = Ds.Project.DsMain.IdKljuc(csidkey);
			Ds.PTDataSet.CSystemsRow rw = Ds.Project.DsMain.CSystemsFindByIdKey(idkey);

			if (rw != null)
			{
				if (PartMod.HasData())
				{
					CSys.Nalozi(metrics, rw);
					return true;
				}
			}
			else
			{
				Engine.CSys.Empty();
			}

			return false;
		}

		/// <summary>
		/// DrawPartCfgMode returns to Part, so a coordinate system shown with the configured part
		/// is hidden after a reload.
		/// </summary>
		public static void PartCfgLoad(string modeldirectory)
		{
			// load geometry
			PartCfg.LoadGeo(modeldirectory);
			DrawPartType = DrawPartTypes.PartCfg;
			DrawPartCfgMode = DrawPartCfgModes.Part;
		}

		public static void PartCfgIndexMaterials()
		{
			// all index
			PartCfg.IndexMaterials();
			DrawPartType = DrawPartTypes.PartCfg;
			DrawPartCfgMode = DrawPartCfgModes.Part;
		}

		/// <summary>
		/// Geometry loads, then FEA data for load case 0, then the session figures. DrawPartType
		/// switches only if all three succeed. Any exception empties PartAna and leaves
		/// DrawPartType as it was.
		/// </summary>
		public static void PartAnaLoad(string workdirectory)
		{
			// load geometry
			try
			{
				PartAna.LoadGeo(workdirectory);
				PartAna.LoadFea(workdirectory, DrawPartAnaMode, 0);
                LoadFeaAnaData();
                DrawPartType = DrawPartTypes.PartAna;
			}
			catch
			{
				PartAna.Empty();			
			}
		}

		/// <summary>
		/// The minimum and maximum are passed unchanged to PartAna.SetScale.
		/// </summary>
		public static void PartAnaSetRange(float rangemin, float rangemax)
		{
			// set scale range
			PartAna.SetScale(rangemin, rangemax);
		}
				
		private static void LoadFeaAnaData()
		{
			// The volume fraction becomes a percentage, so 0.375 is stored as 37.5.
			feaAnaVolumePart = 100.0f * Ds.Session.CurrentVolumePart;
			feaAnaMaxRBStress = Ds.Session.CurrentMaxRBStress;
			feaAnaMaxMaxDisp  = Ds.Session.CurrentMaxUppDisp;
			feaAnaMaxSEner    = Ds.Session.CurrentMaxSEner;
			feaAnaMinLowEigFrq = Ds.Session.CurrentMinLowEigFrq;
		}

		/// <summary>
		/// Both loads use DrawLoadCaseId. On an exception the deform scale factor is zeroed before
		/// the part is emptied, and DrawPartType stays unchanged.
		/// </summary>
		public static void PartOptLoad(string workdirectory)
		{
			// load geometry
			try
			{
				PartOpt.LoadGeo(workdirectory, DrawLoadCaseId);
				PartOpt.LoadFea(workdirectory, DrawPartOptMode, DrawLoadCaseId);
				LoadFeaOptData();
				DrawPartType = DrawPartTypes.PartOpt;
			}
			catch
			{
				PartOpt.DeformScaleFactor = 0.0f;
				PartOpt.Empty();
			}
		}

		/// <summary>
		/// The minimum and maximum are passed unchanged to PartOpt.SetScale.
		/// </summary>
		public static void PartOptSetRange(float rangemin, float rangemax)
		{
			// set scale range
			PartOpt.SetScale(rangemin, rangemax);
		}

		private static void LoadFeaOptData()
		{
			// Unlike the analyzed snapshot, this one also records the total cycle count, which
			// FeaStateInfoTxt shows as Cycle.
			feaOptCycle = Ds.Session.TotalCyclesCount;
			feaOptVolumePart = 100.0f * Ds.Session.CurrentVolumePart;
			feaOptMaxRBStress = Ds.Session.CurrentMaxRBStress;
			feaOptMaxMaxDisp = Ds.Session.CurrentMaxUppDisp;
			feaOptMaxSEner = Ds.Session.CurrentMaxSEner;
			feaOptMinLowEigFrq = Ds.Session.CurrentMinLowEigFrq;
		}

		/// <summary>
		/// There is no try block and no DrawPartType change, so a failed load throws to the caller
		/// and the current view stays.
		/// </summary>
		public static void PartExpLoad(string workdirectory)
		{
			// load geometry
			PartExp.LoadGeo(workdirectory);
		}

		#endregion

		/// <summary>
		/// In each branch, a cross-section view disables back-face culling and turns on two-sided
		/// lighting, and a normal view enables culling with one-sided lighting. After the part is
		/// drawn, culling is enabled again and two-sided lighting turned off, so later drawing
		/// starts from that state. PartMod in CSystem mode draws no solid here.
		/// </summary>
		internal static void DrawSolid(OpenGL gl, bool crossSecView)
		{
			if (DrawPartType == DrawPartTypes.PartMod)
			{
				if (DrawPartModMode == DrawPartModModes.Part)
				{
					if (crossSecView)
					{
						gl.Disable(OpenGL.GL_CULL_FACE);
						gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,1.0f);
					}
					else
					{
						gl.Enable(OpenGL.GL_CULL_FACE);
						gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
					}
					PartMod.DrawSolidPart(gl);
					gl.Enable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
				}
				else if (DrawPartModMode == DrawPartModModes.MRegion)
				{
					// MRegion and LCase ignore crossSecView and always draw with culling off and
					// one-sided lighting.
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
					PartMod.DrawMRegion(gl);
					gl.Enable(OpenGL.GL_CULL_FACE);
				}
				else if (DrawPartModMode == DrawPartModModes.LCase)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
					PartMod.DrawSolidLCases(gl);
					gl.Enable(OpenGL.GL_CULL_FACE);
				}
				else if ((DrawPartModMode == DrawPartModModes.VRegion)|(DrawPartModMode == DrawPartModModes.VRegionCSystem))
				{
					if (crossSecView)
					{
						gl.Disable(OpenGL.GL_CULL_FACE);
						gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,1.0f);
					}
					else
					{
						gl.Enable(OpenGL.GL_CULL_FACE);
						gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
					}

					PartMod.DrawVSRegionHigh(gl);
					
					gl.Enable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
				}
				else if (DrawPartModMode == DrawPartModModes.SRegion)
				{
					// SRegion always uses culling off and two-sided lighting, whether or not the
					// view is a cross-section.
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,1.0f);

					PartMod.DrawVSRegionHigh(gl);

					gl.Enable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
				}
			}
			else if (DrawPartType == DrawPartTypes.PartCfg)
			{
				if (crossSecView)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,1.0f);
				}
				else
				{
					gl.Enable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
				}
				PartCfg.DrawSolidPart(gl);
				gl.Enable(OpenGL.GL_CULL_FACE);
				gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
			}
			else if (DrawPartType == DrawPartTypes.PartAna)
			{
				if (crossSecView)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,1.0f);
				}
				else
				{
					gl.Enable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
				}

				// Geometry mode draws the plain shape; every other mode draws the loaded result
				// field.
				if (DrawPartAnaMode == DrawPartAnaModes.Geometry)
				{
					PartAna.DrawSolidPartGeometry(gl);
				}
				else 
				{
					PartAna.DrawSolidPart(gl);
				}

				gl.Enable(OpenGL.GL_CULL_FACE);
				gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
			}
			else if (DrawPartType == DrawPartTypes.PartOpt)
			{
				if (crossSecView)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,1.0f);
				}
				else
				{
					gl.Enable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
				}

				if (DrawPartOptMode == DrawPartOptModes.Geometry)
				{
					PartOpt.DrawSolidPartGeometry(gl);
				}
				else 
				{
					PartOpt.DrawSolidPart(gl);
				}
			
				gl.Enable(OpenGL.GL_CULL_FACE);
				gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
			}
			else if (DrawPartType == DrawPartTypes.PartExp)
			{
				if (crossSecView)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,1.0f);
				}
				else
				{
					gl.Enable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
				}

				PartExp.DrawSolidPart(gl);
				gl.Enable(OpenGL.GL_CULL_FACE);
				gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
			}
		}

		/// <summary>
		/// Each part draws its wireframe with the given scaling. In a cross-section view a second
		/// pass uses the negated scaling. PartMod in CSystem mode passes 0 and ignores both scaling
		/// and crossSecView.
		/// </summary>
		internal static void DrawWire(OpenGL gl, float scaling, bool crossSecView)
		{
			if (DrawPartType == DrawPartTypes.PartMod)
			{
				if (DrawPartModMode == DrawPartModModes.Part)
				{
					PartMod.DrawWirePart(gl, scaling);

					if (crossSecView)
					{
						PartMod.DrawWirePart(gl, -scaling);
					}
				}
				else if (DrawPartModMode == DrawPartModModes.MRegion)
				{
					PartMod.DrawWirePart(gl,scaling);
				}
				else if (DrawPartModMode == DrawPartModModes.LCase)
				{
					PartMod.DrawWirePart(gl,scaling);
				}
				else if ((DrawPartModMode == DrawPartModModes.VRegion)|(DrawPartModMode == DrawPartModModes.VRegionCSystem))
				{
					PartMod.DrawWirePart(gl,scaling);
				}
				else if (DrawPartModMode == DrawPartModModes.SRegion)
				{
					PartMod.DrawWirePart(gl,scaling);
				}
				else if (DrawPartModMode == DrawPartModModes.CSystem)
				{
					PartMod.DrawWirePart(gl,0.0f);
				}
			}
			else if (DrawPartType == DrawPartTypes.PartCfg)
			{
				// config part
				PartCfg.DrawWirePart(gl,scaling);

				// mirror
				if (crossSecView)
				{
					PartCfg.DrawWirePart(gl,-scaling);
				}
			}
			else if (DrawPartType == DrawPartTypes.PartAna)
			{
				// analyzed part
				PartAna.DrawWirePart(gl,scaling);

				// mirror
				if (crossSecView)
				{
					PartAna.DrawWirePart(gl,-scaling);
				}
			}
			else if (DrawPartType == DrawPartTypes.PartOpt)
			{
				PartOpt.DrawWirePart(gl,scaling);

				if (crossSecView)
				{
					PartOpt.DrawWirePart(gl,-scaling);
				}

				// When the optimized part asks for its domain or initial wire, the modelled part's
				// wireframe is drawn over it. ShowWireframe is set true here and stays true
				// afterwards.
				if (PartOpt.ShowDomainWire | PartOpt.DrawInitialWire)
				{
					if (!PartMod.ShowWireframe)
					{
						PartMod.ShowWireframe = true;
					}

					PartMod.DrawWirePart(gl, scaling);
				}
			}
			else if (DrawPartType == DrawPartTypes.PartExp)
			{
				PartExp.DrawWirePart(gl, scaling);
				
				if (crossSecView)
				{
					PartExp.DrawWirePart(gl,-scaling);
				}
			}
		}

		/// <summary>
		/// One fast wire call goes to the selected part, with no scaling and no cross-section pass;
		/// with None, nothing is drawn.
		/// </summary>
		internal static void DrawWireFast(OpenGL gl)
		{
			if (DrawPartType == DrawPartTypes.PartMod)
			{
				PartMod.DrawWireFast(gl);
			}
			else if (DrawPartType == DrawPartTypes.PartCfg)
			{
				PartCfg.DrawWireFast(gl);
			}
			else if (DrawPartType == DrawPartTypes.PartAna)
			{
				PartAna.DrawWireFast(gl);
			}
			else if (DrawPartType == DrawPartTypes.PartOpt)
			{
				PartOpt.DrawWireFast(gl);
			}
			else if (DrawPartType == DrawPartTypes.PartExp)
			{
				PartExp.DrawWireFast(gl);
			}
		}

		/// <summary>
		/// The coordinate system is drawn only in PartMod CSystem or VRegionCSystem mode, or in
		/// PartCfg PartCSystem mode. Each draw is wrapped with culling off and culling re-enabled
		/// afterwards.
		/// </summary>
		internal static void DrawCSys(OpenGL gl)
		{
            if (DrawPartType == DrawPartTypes.PartMod)
			{
				if (DrawPartModMode == DrawPartModModes.CSystem)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
					CSys.Draw(gl,0);
					gl.Enable(OpenGL.GL_CULL_FACE);
				}
				else if (DrawPartModMode == DrawPartModModes.VRegionCSystem)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
					CSys.Draw(gl, (int)DrawAxisMode);
					gl.Enable(OpenGL.GL_CULL_FACE);
				}
			}
			else if (DrawPartType == DrawPartTypes.PartCfg)
			{
				if (DrawPartCfgMode == DrawPartCfgModes.PartCSystem)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel (OpenGL.GL_LIGHT_MODEL_TWO_SIDE,0.0f);
					CSys.Draw(gl,0);
					gl.Enable(OpenGL.GL_CULL_FACE);
				}
			}
		}

		/// <summary>
		/// The result always starts with the project name. Analyzed and optimized views add their
		/// snapshot figures; for example a volume of 7.5 prints as 07.5, and a stress of 12345
		/// prints as 1.23e+04. VolPrt uses the current culture, while the exponent fields use the
		/// invariant culture.
		/// </summary>
		internal static string FeaStateInfoTxt()
		{
			string txt;
			
			if (DrawPartType == DrawPartTypes.PartAna)
			{
				txt = projectName + 
					      "  VolPrt="    + feaAnaVolumePart.ToString("00.0") + 
					      "  RBStr="     + feaAnaMaxRBStress.ToString("0.00e+00", CultureInfo.InvariantCulture) +
					      "  MaxDis="    + feaAnaMaxMaxDisp.ToString("0.00e+00", CultureInfo.InvariantCulture) +
                          "  SEner="     + feaAnaMaxSEner.ToString("0.00e+00", CultureInfo.InvariantCulture) +
                          "  EigFrq="    + feaAnaMinLowEigFrq.ToString("0.00e+00", CultureInfo.InvariantCulture);
				return txt;
			}
			else if (DrawPartType == DrawPartTypes.PartOpt)
			{
				txt = projectName + 
					      "  Cycle="     + feaOptCycle.ToString () +
					      "  VolPrt="    + feaOptVolumePart.ToString("00.0") + 
					      "  RBStr="     + feaOptMaxRBStress.ToString("0.00e+00", CultureInfo.InvariantCulture) +
					      "  MaxDis="    + feaOptMaxMaxDisp.ToString("0.00e+00", CultureInfo.InvariantCulture) +
                          "  SEner="     + feaOptMaxSEner.ToString("0.00e+00", CultureInfo.InvariantCulture) +
                          "  EigFrq="    + feaOptMinLowEigFrq.ToString("0.00e+00", CultureInfo.InvariantCulture);
				return txt;
			}
			else
			{
				txt = projectName;
				return txt;
			}
		}

		/// <summary>
		/// Each export passes the file name and the current metrics to the export part. They work
		/// on whatever PartExpLoad last loaded.
		/// </summary>
		public static void ExportShellToSTLBinary(string filename)
		{
			PartExp.ExportShellToSTLBinary(filename, metrics);
		}

		public static void ExportShellToSTLAscii(string filename)
		{
			PartExp.ExportShellToSTLAscii(filename, metrics);
		}

		public static void ExportShellToSTEP(string filename)
		{
			PartExp.ExportShellToSTEP(filename, metrics);
		}

		public static void ExportShellToAMF(string filename)
		{
			PartExp.ExportShellToAMF(filename, metrics);
		}

		public static void ExportShellToOBJ(string filename)
		{
			PartExp.ExportShellToOBJ(filename, metrics);
		}

		// node flags action : bit property
		private const int BitPositionIsFree = 0;
		/// <summary>
		/// These are bit positions inside a node flag word, not masks; the mask is 1 shifted left
		/// by the position.
		/// </summary>
		private const int BitPositionIsFixed = 1; // Clamped
		private const int BitPositionIsContact = 2; // Contact surface
		private const int BitPositionIsBCDisp = 3; // Fixed displacement BC
		private const int BitPositionIsBCLoad = 4; // Model load BC
		private const int BitPositionIsTopActive = 5; // Is top active
		private const int BitPositionIsTopDisabled = 6; // Is top disabled
        private const int BitPositionIsCAD = 7; // Model cad surface
        private const int BitPositionIsMarked = 8; // Displayed or otherwise marked node
		private const int BitPositionIsNotMarked = 9; // For marking domain boundary facets
        private const int BitPositionIsZeroLevel = 15; // 1 = destroyed voxels

		// returns true if flags contains bit at ibit
		private static bool IsBitSet(short flags, int ibit) 
		{
			// A short argument is sign-extended to int, so testing bit 15 still works for negative
			// values.
			return ((flags & (1 << ibit)) != 0);
		}

		// returns copy of initial variable with bit set
		private static short SetBit(short operand, int position) 
		{
			int intoper = operand;
			// The OR is done in int and cast back to short. Setting position 15 on 0 gives -32768.
			return (short)(intoper | (1 << position));
		}

		// returns copy of initial variable with bit cleared
		private static short ClearBit(short operand, int position) 
		{
			int intoper = operand;
			// The complement keeps every bit except the given one. For example, clearing position
			// 2 in 6 gives 2.
			int mask = ~(1 << position); // complement of mask position
			return (short)(intoper & mask);
		}

        // Returns a MxA node property bit
		
		// for contact surfaces
        internal static bool IsBitContact(int flags)
        {
            // Flags 132 (128 + 4) make both IsBitContact and IsBitCAD return true.
            return ((flags & (1 << Engine.BitPositionIsContact)) != 0);
        }

		// for CAD surfaces
        internal static bool IsBitCAD(int flags)
        {
            return ((flags & (1 << Engine.BitPositionIsCAD)) != 0);
        }

		// for model load boundary
        internal static bool IsBitBCLoad(int flags)
        {
            // This tests bit 4, the model load mark.
            return ((flags & (1 << Engine.BitPositionIsBCLoad)) != 0);
        }

		// for displacement boundary
		internal static bool IsBitBCDisp(int flags)
		{
			// This tests bit 3, the fixed displacement mark.
			return ((flags & (1 << Engine.BitPositionIsBCDisp)) != 0);
		}

		// for fixation
        internal static bool IsBitFixed(int flags)
        {
            // This tests bit 1, the clamped mark.
            return ((flags & (1 << Engine.BitPositionIsFixed)) != 0);
        }

		// for marked nodes
		internal static bool IsBitMarked(int flags)
		{
			// This tests bit 8, so a flags value of 256 alone returns true.
			return ((flags & (1 << Engine.BitPositionIsMarked)) != 0);
		}

		// for destroyed voxels
		internal static bool IsBitZeroLevel(int flags)
		{
			// This tests bit 15. In a flag word read from a short, that is the sign bit, so such
			// values are negative.
			return ((flags & (1 << Engine.BitPositionIsZeroLevel)) != 0);
		}
	}
}
