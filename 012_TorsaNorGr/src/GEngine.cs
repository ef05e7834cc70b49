/*
 * Holds one shared instance of each stage of a part (model, configuration, analysis, optimisation,
 * export), a coordinate system and the body metrics, along with a draw selection made of a stage
 * type and a mode for each stage. The load methods read a stage from a work directory, set
 * DrawPartType, and in a finally block empty the other stages. Every load except the model load
 * keeps the model stage. Drawing, status text and file export are dispatched on DrawPartType and
 * the current mode. The metrics must be loaded before the model so that ApplyMetrics and the
 * exports use them.
 */
namespace TorsaNor.Gr
{
	using System.Linq;
	using System.IO;
	using SharpGL;
	using System.Drawing.Imaging;
	using System.Globalization;
	using Form = System.Windows.Forms.Form;
	using TorsaNor.Ds;

	/// <summary>
	/// Static facade: all state is static and shared by every caller, so a load or mode change made
	/// anywhere changes what every later draw call shows.
	/// </summary>
	public class GEngine
	{
		/// <summary>
		/// Chooses which stage DrawSolid, DrawWire, DrawWireFast, FeaStateInfoTxt and
		/// SaveCurrentToXobj act on; None makes all of them draw nothing, and the status text is
		/// then just the project name.
		/// </summary>
		public enum DrawPartTypes
		{
			None,
			Model,
			PartCfg,
			Analysis,
			Optimization,
			PartExp
		}
		/// <summary>
		/// Picks the branch used for the model stage. CSystem draws no solid, draws the wire at
		/// scaling 0 and shows all axes. VRegionCSystem draws like VRegion and shows the axes
		/// chosen by DrawAxisMode.
		/// </summary>
		public enum DrawPartModModes
		{
			All,
			LCase,
			VRegion,
			SRegion,
			CSystem,
			VRegionCSystem,
			MRegion
		}
		public enum DrawPartCfgModes
		{
			Part,
			PartCSystem
		}
		/// <summary>
		/// Geometry draws through DrawSolidPartGeometry with specular lighting; any other value
		/// draws the field through DrawSolidPart, turns specular off, and its name is passed to
		/// LoadFea and to the xobj export.
		/// </summary>
		public enum DrawPartAnaModes
		{
			Geometry,
			Displacements,
			AMStress,
			SgnAMStress,
			Eigenmode
		}
		public enum DrawPartOptModes
		{
			Geometry,
			Displacements,
			AMStress,
			SgnAMStress,
			Eigenmode
		}
		/// <summary>
		/// Cast to int before being passed to CSys.Draw, so the declared order of these values
		/// matters to that call.
		/// </summary>
		public enum DrawAxisModes
		{
			All,
			X,
			Y,
			Z
		}


		/// <summary>
		/// Shared by the model load, the coordinate-system loader, picking and every export, which
		/// all read the same instance.
		/// </summary>
		private static BodyMetrics				metrics = new BodyMetrics();

		public static PartModel					PartMod = new PartModel();
		public static PartConfig				PartCfg = new PartConfig();
		public static PartAnalyzed				PartAna = new PartAnalyzed();
		public static PartOptimized				PartOpt = new PartOptimized();
		public static PartExport				PartExp = new PartExport();

		public static CSystem					CSys = new CSystem();

		public static DrawPartTypes				DrawPartType = DrawPartTypes.None;
		public static DrawPartModModes			DrawPartModMode = DrawPartModModes.All;
		public static DrawPartCfgModes			DrawPartCfgMode = DrawPartCfgModes.Part;
		public static DrawPartAnaModes			DrawPartAnaMode = DrawPartAnaModes.Geometry;
		public static DrawPartOptModes			DrawPartOptMode = DrawPartOptModes.Geometry;
		public static DrawAxisModes				DrawAxisMode = DrawAxisModes.All;

		/// <summary>
		/// Read only by PartOptLoadDefault; set it before that call to load another load case.
		/// </summary>
		public static int						DrawLoadCaseId = 0;

		/// <summary>
		/// Starts every status line and is passed to each xobj export.
		/// </summary>
		private static string					projectName = string.Empty;
		/// <summary>
		/// Snapshots of Session values taken when a stage loads successfully; FeaStateInfoTxt shows
		/// them, and they do not follow later Session changes.
		/// </summary>
		private static float					feaAnaVolumePart = 0f;
		private static float					feaAnaMaxRBStress = 0f;
		private static float					feaAnaMaxMaxDisp = 0f;
		private static float					feaAnaMaxSEner = 0f;
		private static float					feaAnaMinLowEigFrq = 0f;
		private static int						feaOptCycle = 0;
		private static float					feaOptVolumePart = 0f;
		private static float					feaOptMaxRBStress = 0f;
		private static float					feaOptMaxMaxDisp = 0f;
		private static float					feaOptMaxSEner = 0f;
		private static float					feaOptMinLowEigFrq = 0f;

		private const string					MxaMetricsFileName = "mxm.mmetr";

		/// <summary>
		/// Bit numbers within the per-item flag words tested by the IsBit helpers below;
		/// IsBitZeroLevel tests bit 15, mask 0x8000.
		/// </summary>
		private const int						BitPositionIsFree = 0;
		private const int						BitPositionIsFixed = 1;
		private const int						BitPositionIsContact = 2;
		private const int						BitPositionIsBCDisp = 3;
		private const int						BitPositionIsBCLoad = 4;
		private const int						BitPositionIsTopActive = 5;
		private const int						BitPositionIsTopDisabled = 6;
		private const int						BitPositionIsCAD = 7;
		private const int						BitPositionIsMarked = 8;
		private const int						BitPositionIsNotMarked = 9;
		private const int						BitPositionIsZeroLevel = 15;

		/// <summary>
		/// Unlike Clear, also forgets the project name and resets the metrics to their defaults.
		/// </summary>
		public static void Empty()
		{
			projectName = string.Empty;
			metrics.SetDefault();
			Clear();
		}

		/// <summary>
		/// DrawPartCfgMode, the analysis and optimisation modes, DrawAxisMode and DrawLoadCaseId
		/// keep their values, so the next load uses the modes chosen last.
		/// </summary>
		public static void Clear()
		{
			DrawPartType = DrawPartTypes.None;
			DrawPartModMode = DrawPartModModes.All;
			feaAnaVolumePart = 0f;
			feaAnaMaxRBStress = 0f;
			feaAnaMaxMaxDisp = 0f;
			feaAnaMinLowEigFrq = 0f;
			feaOptCycle = 0;
			feaOptVolumePart = 0f;
			feaOptMaxRBStress = 0f;
			feaOptMaxMaxDisp = 0f;
			feaOptMinLowEigFrq = 0f;
			CSys.Empty();
			Tracer.Clear();
			PartMod.Empty();
			PartCfg.Empty();
			PartAna.Empty();
			PartOpt.Empty();
			PartExp.Empty();
		}

		public static void SetProjectName(string proname)
		{
			projectName = proname;
		}

		/// <summary>
		/// Call before PartModLoad or PartModUpdate, since both apply whatever metrics are current
		/// at that moment.
		/// </summary>
		public static void LoadMetrics(string modeldirectory)
		{
			var path = Path.Combine(modeldirectory, MxaMetricsFileName);
			metrics.Load(path);
		}

		/// <summary>
		/// Scale factor of the current metrics; the same metrics are applied to the model geometry
		/// and handed to each export.
		/// </summary>
		public static float ModelMetricsScale
		{
			get { return metrics.ScF; }
		}

		// centre of the model in model units (normalised = (x - Cx) * ScF)
		public static float ModelMetricsCx
		{
			get { return metrics.Cx; }
		}

		public static float ModelMetricsCy
		{
			get { return metrics.Cy; }
		}

		public static float ModelMetricsCz
		{
			get { return metrics.Cz; }
		}

		/// <summary>
		/// The stage type is set first, so a failed load leaves the Model stage selected but empty.
		/// The exception is swallowed, and the finally block empties the other four stages whether
		/// the load succeeded or not.
		/// </summary>
		public static void PartModLoad(string workdirectory)
		{
			try
			{
				DrawPartType = DrawPartTypes.Model;
				DrawPartModMode = DrawPartModModes.All;
				PartMod.LoadGeo(workdirectory);
				PartMod.ApplyMetrics(metrics);
			}
			catch
			{
				PartMod.Empty();
			}
			finally
			{
				PartCfg.Empty();
				PartAna.Empty();
				PartOpt.Empty();
				PartExp.Empty();
			}
		}

		/// <summary>
		/// Unlike PartModLoad, leaves the draw selection and the analysis, optimisation and export
		/// stages untouched; the configuration call is in finally, so it runs even when loading
		/// fails.
		/// </summary>
		public static void PartModUpdate(string workdirectory)
		{
			try
			{
				PartMod.LoadGeo(workdirectory);
				PartMod.ApplyMetrics(metrics);
			}
			catch
			{
				PartMod.Empty();
			}
			finally
			{
				PartCfg.DeleteGeo(workdirectory);
			}
		}

		/// <summary>
		/// Switches the view back to the whole model after indexing, so the new indices show at
		/// once.
		/// </summary>
		public static void PartModIndexMaterials()
		{
			PartMod.IndexMaterials();
			DrawPartType = DrawPartTypes.Model;
			DrawPartModMode = DrawPartModModes.All;
		}

		/// <summary>
		/// The LCase mode is drawn by DrawSolidLCases with culling off, whatever the cross-section
		/// setting.
		/// </summary>
		public static void PartModFlagLCases(string modeldirectory, int lcinx, int expcode)
		{
			PartMod.FlagLCases(modeldirectory, lcinx, expcode);
			DrawPartType = DrawPartTypes.Model;
			DrawPartModMode = DrawPartModModes.LCase;
		}

		public static void PartModFlagVReg(string modeldirectory, long mflags)
		{
			PartMod.FlagVReg(mflags);
			DrawPartType = DrawPartTypes.Model;
			DrawPartModMode = DrawPartModModes.VRegion;
		}

		/// <summary>
		/// Volume flags are applied before the patch flags. The SRegion mode always draws with
		/// culling off and two-sided lighting, unlike VRegion, which does so only in cross-section
		/// view.
		/// </summary>
		public static void PartModFlagSReg(string modeldirectory, long mflags, long sflags, bool invert)
		{
			PartMod.FlagVReg(mflags);
			PartMod.FlagPatches(modeldirectory, sflags, invert);
			DrawPartType = DrawPartTypes.Model;
			DrawPartModMode = DrawPartModModes.SRegion;
		}

		/// <summary>
		/// CSys is loaded only when the model has data, but the mode switches to CSystem in every
		/// case, so with no model the previous CSys contents are what DrawCSys shows.
		/// </summary>
		public static void PartModLoadCSys(SDataSet.CSystemsRow rw)
		{
			if (PartMod.HasData())
				CSys.Nalozi(metrics, rw);
			DrawPartType = DrawPartTypes.Model;
			DrawPartModMode = DrawPartModModes.CSystem;
		}

		/// <summary>
		/// True only when the key finds a row and the model has data. A row found without model
		/// data leaves CSys unchanged and returns false; a missing row empties CSys. The draw
		/// selection is never changed.
		/// </summary>
		public static bool PartModLoadCSys(string csidkey)
		{
			var idkey = TorsaNor.Ds.Session.DsMain.IdKljuc(csidkey);
			var rw = TorsaNor.Ds.Session.DsMain.CSystemsFindByIdKey(idkey);
			if (rw != null)
			{
				if (PartMod.HasData())
				{
					CSys.Nalozi(metrics, rw);
					return true;
				}
			}
			else
				CSys.Empty();
			return false;
		}

		/// <summary>
		/// Keeps the model stage, empties the analysis, optimisation and export stages, and resets
		/// the configuration mode to Part so the axes are hidden.
		/// </summary>
		public static void PartCfgLoad(string workdirectory)
		{
			try
			{
				DrawPartType = DrawPartTypes.PartCfg;
				DrawPartCfgMode = DrawPartCfgModes.Part;
				PartCfg.LoadGeo(workdirectory);
				PartCfg.IndexMaterials();
			}
			catch
			{
				PartCfg.Empty();
			}
			finally
			{
				PartAna.Empty();
				PartOpt.Empty();
				PartExp.Empty();
			}
		}

		/// <summary>
		/// LoadFea reads with the current DrawPartAnaMode, so set the mode before loading. The
		/// Session snapshot is taken only when every step before it succeeded; after a failure the
		/// previous figures stay in the status text.
		/// </summary>
		public static void PartAnaLoad(string workdirectory)
		{
			try
			{
				DrawPartType = DrawPartTypes.Analysis;
				PartAna.LoadGeo(workdirectory);
				PartAna.LoadFea(workdirectory, DrawPartAnaMode);
				PartAna.IndexMaterials();
				LoadFeaAnaData();
			}
			catch
			{
				PartAna.Empty();
			}
			finally
			{
				PartCfg.Empty();
				PartOpt.Empty();
				PartExp.Empty();
			}
		}

		/// <summary>
		/// Forwards the field range to the analysis stage.
		/// </summary>
		public static void PartAnaSetRange(float rangemin, float rangemax)
		{
			PartAna.SetScale(rangemin, rangemax);
		}

		private static void LoadFeaAnaData()
		{
			feaAnaVolumePart = Session.VolumePartCurrent;
			feaAnaMaxRBStress = Session.CurrentMaxRBStress;
			feaAnaMaxMaxDisp = Session.CurrentMaxUppDisp;
			feaAnaMaxSEner = Session.CurrentMaxSEner;
			feaAnaMinLowEigFrq = Session.CurrentMinLowEigFrq;
		}

		/// <summary>
		/// Geometry and field are read for DrawLoadCaseId with the current DrawPartOptMode. On
		/// failure the deform scale factor is zeroed before the stage is emptied.
		/// </summary>
		public static void PartOptLoadDefault(string workdirectory)
		{
			try
			{
				DrawPartType = DrawPartTypes.Optimization;
				PartOpt.LoadGeo(workdirectory, DrawLoadCaseId);
				PartOpt.LoadFea(workdirectory, DrawPartOptMode, DrawLoadCaseId);
				PartOpt.IndexMaterials();
				LoadFeaOptData();
			}
			catch
			{
				PartOpt.DeformScaleFactor = 0f;
				PartOpt.Empty();
			}
			finally
			{
				PartCfg.Empty();
				PartAna.Empty();
				PartExp.Empty();
			}
		}

		public static void PartOptSetRange(float rangemin, float rangemax)
		{
			PartOpt.SetScale(rangemin, rangemax);
		}

		/// <summary>
		/// Unlike the analysis snapshot, also records the cycle count.
		/// </summary>
		private static void LoadFeaOptData()
		{
			feaOptCycle = Session.TotalCyclesCount;
			feaOptVolumePart = Session.VolumePartCurrent;
			feaOptMaxRBStress = Session.CurrentMaxRBStress;
			feaOptMaxMaxDisp = Session.CurrentMaxUppDisp;
			feaOptMaxSEner = Session.CurrentMaxSEner;
			feaOptMinLowEigFrq = Session.CurrentMinLowEigFrq;
		}

		/// <summary>
		/// The export stage used by the ExportShell methods below is the one loaded here.
		/// </summary>
		public static void PartExpLoad(string workdirectory)
		{
			try
			{
				DrawPartType = DrawPartTypes.PartExp;
				PartExp.LoadGeo(workdirectory);
			}
			catch
			{
				PartExp.Empty();
			}
			finally
			{
				PartCfg.Empty();
				PartAna.Empty();
				PartOpt.Empty();
			}
		}

		/// <summary>
		/// False only when the analysis or optimisation stage shows a field. For example, Analysis
		/// with Displacements gives false, Analysis with Geometry gives true, and every Model,
		/// PartCfg or PartExp view gives true.
		/// </summary>
		internal static bool NeedSpecularLighting()
		{
			if (DrawPartType == DrawPartTypes.Analysis)
				if (DrawPartAnaMode != DrawPartAnaModes.Geometry)
					return false;
				else;
			else if(DrawPartType == DrawPartTypes.Optimization)
				if (DrawPartOptMode != DrawPartOptModes.Geometry)
					return false;
				else;
			return true;
		}

		/// <summary>
		/// Each branch sets culling and two-sided lighting for its part, then re-enables culling
		/// and one-sided lighting, so every later draw starts from the same GL state; in
		/// cross-section view, culling off and two-sided lighting make the inside faces visible and
		/// lit.
		/// </summary>
		internal static void DrawSolid(OpenGL gl, bool crossSecView)
		{
			if (DrawPartType == DrawPartTypes.Model)
			{
				if (DrawPartModMode == DrawPartModModes.All)
				{
					 // Culling simulates cut-off plane (model slice)...
					if (crossSecView)
					{
						gl.Disable(OpenGL.GL_CULL_FACE);
						gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 1);
					}
					else
					{
						gl.Enable(OpenGL.GL_CULL_FACE);
						gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
					}
					PartMod.DrawSolidPart(gl);
					gl.Enable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
				}
				else if (DrawPartModMode == DrawPartModModes.MRegion)
				{
					// MRegion and LCase use culling off with one-sided lighting regardless of
					// crossSecView; afterwards only culling needs restoring, since lighting was
					// already one-sided.
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
					PartMod.DrawMRegion(gl);
					gl.Enable(OpenGL.GL_CULL_FACE);
				}
				else if (DrawPartModMode == DrawPartModModes.LCase)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
					PartMod.DrawSolidLCases(gl);
					gl.Enable(OpenGL.GL_CULL_FACE);
				}
				else if ((DrawPartModMode == DrawPartModModes.VRegion) || (DrawPartModMode == DrawPartModModes.VRegionCSystem))
				{
					// Culling simulates cut-off plane (model slice)...
					if (crossSecView)
					{
						gl.Disable(OpenGL.GL_CULL_FACE);
						gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 1);
					}
					else
					{
						gl.Enable(OpenGL.GL_CULL_FACE);
						gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
					}
					PartMod.DrawVSRegionHigh(gl);
					gl.Enable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
				}
				else if (DrawPartModMode == DrawPartModModes.SRegion)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 1);
					PartMod.DrawVSRegionHigh(gl);
					gl.Enable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
				}
			}
			else if (DrawPartType == DrawPartTypes.PartCfg)
			{
				 // Culling simulates cut-off plane (model slice)...
				if (crossSecView)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 1);
				}
				else
				{
					gl.Enable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
				}
				PartCfg.DrawSolidPart(gl);
				gl.Enable(OpenGL.GL_CULL_FACE);
				gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
			}
			else if (DrawPartType == DrawPartTypes.Analysis)
			{
				// Culling simulates cut-off plane (model slice)...
				if (crossSecView)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 1);
				}
				else
				{
					gl.Enable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
				}
				// The Geometry mode draws plain geometry; any other mode draws the loaded field.
				if (DrawPartAnaMode == DrawPartAnaModes.Geometry)
					PartAna.DrawSolidPartGeometry(gl);
				else
					PartAna.DrawSolidPart(gl);
				gl.Enable(OpenGL.GL_CULL_FACE);
				gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
			}
			else if (DrawPartType == DrawPartTypes.Optimization)
			{
				// Culling simulates cut-off plane (model slice)...
				if (crossSecView)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 1);
				}
				else
				{
					gl.Enable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
				}
				if (DrawPartOptMode == DrawPartOptModes.Geometry)
					PartOpt.DrawSolidPartGeometry(gl);
				else
					PartOpt.DrawSolidPart(gl);
				gl.Enable(OpenGL.GL_CULL_FACE);
				gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
			}
			else if (DrawPartType == DrawPartTypes.PartExp)
			{
				 // Culling simulates cut-off plane (model slice)...
				if (crossSecView)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 1);
				}
				else
				{
					gl.Enable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
				}
				PartExp.DrawSolidPart(gl);
				gl.Enable(OpenGL.GL_CULL_FACE);
				gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
			}
		}

		/// <summary>
		/// In cross-section view the wire is drawn a second time with the scaling negated. The
		/// model's CSystem mode passes 0 instead of scaling.
		/// </summary>
		internal static void DrawWire(OpenGL gl, float scaling, bool crossSecView)
		{
			if (DrawPartType == DrawPartTypes.Model)
			{
				if (DrawPartModMode == DrawPartModModes.All)
				{
					PartMod.DrawWirePart(gl, scaling);
					if (crossSecView)
						PartMod.DrawWirePart(gl, -scaling);
				}
				else if (DrawPartModMode == DrawPartModModes.MRegion)
				{
					PartMod.DrawWirePart(gl, scaling);
				}
				else if (DrawPartModMode == DrawPartModModes.LCase)
				{
					PartMod.DrawWirePart(gl, scaling);
				}
				else if ((DrawPartModMode == DrawPartModModes.VRegion) || (DrawPartModMode == DrawPartModModes.VRegionCSystem))
				{
					PartMod.DrawWirePart(gl, scaling);
				}
				else if (DrawPartModMode == DrawPartModModes.SRegion)
				{
					PartMod.DrawWirePart(gl, scaling);
				}
				else if (DrawPartModMode == DrawPartModModes.CSystem)
				{
					PartMod.DrawWirePart(gl, 0f);
				}
			}
			else if (DrawPartType == DrawPartTypes.PartCfg)
			{
				PartCfg.DrawWirePart(gl, scaling);
				if (crossSecView)
					PartCfg.DrawWirePart(gl, -scaling);
			}
			else if (DrawPartType == DrawPartTypes.Analysis)
			{
				PartAna.DrawWirePart(gl, scaling);
				if (crossSecView)
					PartAna.DrawWirePart(gl, -scaling);
			}
			else if (DrawPartType == DrawPartTypes.Optimization)
			{
				PartOpt.DrawWirePart(gl, scaling);
				if (crossSecView)
					PartOpt.DrawWirePart(gl, -scaling);

				// Either flag overlays the model wire on the optimised part; ShowWireframe is
				// switched on in the model and stays on after this call.
				if ((PartOpt.ShowDomainWire) || (PartOpt.DrawInitialWire))
				{
					if (!(PartMod.ShowWireframe))
						PartMod.ShowWireframe = true;
					PartMod.DrawWirePart(gl, scaling);
				}
			}
			else if (DrawPartType == DrawPartTypes.PartExp)
			{
				PartExp.DrawWirePart(gl, scaling);
				if (crossSecView)
					PartExp.DrawWirePart(gl, -scaling);
			}
		}

		/// <summary>
		/// Same stage dispatch as DrawWire, but it takes no scaling and sets no mode branches or GL
		/// state.
		/// </summary>
		internal static void DrawWireFast(OpenGL gl)
		{
			if (DrawPartType == DrawPartTypes.Model)
			{
				PartMod.DrawWireFast(gl);
			}
			else if (DrawPartType == DrawPartTypes.PartCfg)
			{
				PartCfg.DrawWireFast(gl);
			}
			else if (DrawPartType == DrawPartTypes.Analysis)
			{
				PartAna.DrawWireFast(gl);
			}
			else if (DrawPartType == DrawPartTypes.Optimization)
			{
				PartOpt.DrawWireFast(gl);
			}
			else if (DrawPartType == DrawPartTypes.PartExp)
			{
				PartExp.DrawWireFast(gl);
			}
		}

		/// <summary>
		/// Axes appear only in the model's CSystem and VRegionCSystem modes and the configuration's
		/// PartCSystem mode. Culling is off while they are drawn and is re-enabled afterwards.
		/// </summary>
		internal static void DrawCSys(OpenGL gl)
		{
			if (DrawPartType == DrawPartTypes.Model)
			{
				if (DrawPartModMode == DrawPartModModes.CSystem)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
					CSys.Draw(gl, (int)DrawAxisModes.All);
					gl.Enable(OpenGL.GL_CULL_FACE);
				}
				else if (DrawPartModMode == DrawPartModModes.VRegionCSystem)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
					CSys.Draw(gl, (int)DrawAxisMode);
					gl.Enable(OpenGL.GL_CULL_FACE);
				}
			}
			else if (DrawPartType == DrawPartTypes.PartCfg)
			{
				if (DrawPartCfgMode == DrawPartCfgModes.PartCSystem)
				{
					gl.Disable(OpenGL.GL_CULL_FACE);
					gl.LightModel(OpenGL.GL_LIGHT_MODEL_TWO_SIDE, 0);
					CSys.Draw(gl, (int)DrawAxisModes.All);
					gl.Enable(OpenGL.GL_CULL_FACE);
				}
			}
		}

		/// <summary>
		/// The volume uses "00.0" with the current culture, so 7.3 shows as "07.3" and the decimal
		/// separator can vary. The other figures use invariant scientific form, so 12345 shows as
		/// "1.23e+04".
		/// </summary>
		internal static string FeaStateInfoTxt()
		{
			if (DrawPartType == DrawPartTypes.Analysis)
			{
				string stateTxt = projectName
						+ "  VolPrt=" + feaAnaVolumePart.ToString("00.0")
						+ "  RBStr=" + feaAnaMaxRBStress.ToString("0.00e+00", CultureInfo.InvariantCulture)
						+ "  MaxDis=" + feaAnaMaxMaxDisp.ToString("0.00e+00", CultureInfo.InvariantCulture)
						+ "  SEner=" + feaAnaMaxSEner.ToString("0.00e+00", CultureInfo.InvariantCulture)
						+ "  EigFrq=" + feaAnaMinLowEigFrq.ToString("0.00e+00", CultureInfo.InvariantCulture);
				return stateTxt;
			}
			else if (DrawPartType == DrawPartTypes.Optimization)
			{
				string stateTxt = projectName
						+ "  Cycle=" + feaOptCycle.ToString()
						+ "  VolPrt=" + feaOptVolumePart.ToString("00.0")
						+ "  RBStr=" + feaOptMaxRBStress.ToString("0.00e+00", CultureInfo.InvariantCulture)
						+ "  MaxDis=" + feaOptMaxMaxDisp.ToString("0.00e+00", CultureInfo.InvariantCulture)
						+ "  SEner=" + feaOptMaxSEner.ToString("0.00e+00", CultureInfo.InvariantCulture)
						+ "  EigFrq=" + feaOptMinLowEigFrq.ToString("0.00e+00", CultureInfo.InvariantCulture);
				return stateTxt;
			}
			else
			{
				string stateTxt = projectName;
				return stateTxt;
			}
		}

		/// <summary>
		/// The ExportShell methods always act on the export stage, whatever DrawPartType shows, and
		/// pass the metrics so the output is in model units.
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

		/// <summary>
		/// Writes the shown stage to .xobj or .xobj.zip for the field viewer, with the shown field
		/// of the analysed and optimised stages. False when no stage with data is shown.
		/// </summary>
		public static bool SaveCurrentToXobj(string filename)
		{
			if (DrawPartType == DrawPartTypes.Model)
				return PartMod.ExportToXobj(filename, metrics, projectName);
			if (DrawPartType == DrawPartTypes.PartCfg)
				return PartCfg.ExportToXobj(filename, metrics, projectName);
			// The field passed is the mode's enum name, for example "AMStress"; the Geometry mode
			// passes an empty string.
			if (DrawPartType == DrawPartTypes.Analysis)
				return PartAna.ExportToXobj(filename, metrics, projectName,
					DrawPartAnaMode == DrawPartAnaModes.Geometry ? string.Empty : DrawPartAnaMode.ToString());
			if (DrawPartType == DrawPartTypes.Optimization)
				return PartOpt.ExportToXobj(filename, metrics, projectName,
					DrawPartOptMode == DrawPartOptModes.Geometry ? string.Empty : DrawPartOptMode.ToString());
			if (DrawPartType == DrawPartTypes.PartExp)
				return PartExp.ExportToXobj(filename, metrics, projectName);
			return false;
		}

		/// <summary>
		/// Picks the model vertex nearest the viewer within the tracer's tolerance of the ray from
		/// farpoint to nearpoint (display coordinates). Only the model stage is picked.
		/// </summary>
		public static bool TryGetClickedObject(double[] farpoint, double[] nearpoint, float viewscale)
		{
			// Vertices are traced only when the model stage is shown; in any other stage the
			// result depends only on the Tracer state left after Initialize.
			Tracer.Initialize(farpoint, nearpoint, viewscale);
			if (DrawPartType == DrawPartTypes.Model)
				PartMod.TraceVertices();
			return Tracer.HaveHit();
		}

		// index of the picked vertex of the model stage, -1 for none
		public static int ClickedObjectIndex()
		{
			return Tracer.ObjectIndex;
		}

		// 1-based node number (mx.nodes) of the picked vertex, -1 for none
		public static int ClickedObjectId()
		{
			return Tracer.ObjectId;
		}

		// picked vertex in display (normalised) coordinates; zeros when nothing is picked
		internal static void GetClickedVtxCoordinates(out float x, out float y, out float z)
		{
			// The outputs are zeroed before the hit test because out parameters must be assigned
			// on every path, including the early return.
			x = 0f; y = 0f; z = 0f;
			if (!Tracer.HaveHit()) return;
			var v = PartMod.GetVertex(Tracer.ObjectIndex);
			x = v.x; y = v.y; z = v.z;
		}

		// picked vertex in model (world) units; zeros when nothing is picked
		public static void GetClickedVtxWcsCoordinates(out float x, out float y, out float z)
		{
			x = 0f; y = 0f; z = 0f;
			if (!Tracer.HaveHit()) return;
			// Building a Vertex with the metrics turns the display coordinates back into model
			// units.
			var v = new Vertex(PartMod.GetVertex(Tracer.ObjectIndex), metrics);
			x = v.x; y = v.y; z = v.z;
		}

		private static bool IsBitSet(short flags, int ibit)
		{
			return ((flags & (1 << ibit)) != 0);
		}

		/// <summary>
		/// The short is widened to int for the shift and narrowed again. For example,
		/// SetBit(0x0001, 8) gives 0x0101, and ClearBit(0x0101, 0) gives 0x0100.
		/// </summary>
		private static short SetBit(short operand, int position)
		{
			int iniop = operand;
			return (short)(iniop | (1 << position));
		}

		private static short ClearBit(short operand, int position)
		{
			int iniop = operand;
			int msk = ~(1 << position);
			return (short)(iniop & msk);
		}

		/// <summary>
		/// These helpers take int flags. For example, flags 0x84 has bits 2 and 7 set, so
		/// IsBitContact and IsBitCAD return true and IsBitFixed returns false.
		/// </summary>
		internal static bool IsBitContact(int flags)
		{
			return ((flags & (1 << BitPositionIsContact)) != 0);
		}

		internal static bool IsBitCAD(int flags)
		{
			return ((flags & (1 << BitPositionIsCAD)) != 0);
		}

		internal static bool IsBitBCLoad(int flags)
		{
			return ((flags & (1 << BitPositionIsBCLoad)) != 0);
		}

		internal static bool IsBitBCDisp(int flags)
		{
			return ((flags & (1 << BitPositionIsBCDisp)) != 0);
		}

		internal static bool IsBitFixed(int flags)
		{
			return ((flags & (1 << BitPositionIsFixed)) != 0);
		}

		internal static bool IsBitMarked(int flags)
		{
			return ((flags & (1 << BitPositionIsMarked)) != 0);
		}

		internal static bool IsBitZeroLevel(int flags)
		{
			return ((flags & (1 << BitPositionIsZeroLevel)) != 0);
		}
	}
}
