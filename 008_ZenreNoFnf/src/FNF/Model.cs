/*
 * Parses a keyed text file into typed lists of model objects. VcitajModel pulls lines through
 * FileReader and sends each key line to a section reader. That reader runs LineAnalyzer on the
 * line's data, then constructs or updates objects that read LineAnalyzer's current state, so
 * construction must come right after Analyze. After reading, KreirajDispatchTabele fills the
 * dispatch tables, and IndexNodes and IndexElems build the id lookups that GetNodeById,
 * GetElemById and EdgeLength depend on. The other lookups scan their list and throw when the id or
 * name is absent.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ZenreNo.Fnf.FNF
{
	class Model
	{
		internal List<XElemType> ElemTypeList;
		internal List<XCoordSys> CoordSysList;
		internal List<XMaterial> MaterialList;
		internal List<XElemProp> ElemPropList;
		internal List<XNode> NodeList;
		internal List<XElem> ElemList;
		List<XEdge> edgeList;
		List<XSurface> surfaceList;
		List<XLoadType> loadTypeList;
		internal List<XConCase> ConCaseList;
		internal List<XLoad> LoadList;
		/// <summary>
		/// Filled only by KreirajDispatchTabele, from each element's type and property id pair and
		/// from each material id.
		/// </summary>
		internal DispatchTable2D DispatchElemTypesProp;
		internal DispatchTable1D DispatchMaterials;
		/// <summary>
		/// Null until IndexNodes runs; slot id - 1 holds that node's position in NodeList, or -1
		/// for an id that no node uses.
		/// </summary>
		int[] NodeIndices;
		/// <summary>
		/// Same layout as NodeIndices, built by IndexElems over ElemList.
		/// </summary>
		int[] ElementIndices;

		internal Model() {
			ElemTypeList = new List<XElemType>();
			CoordSysList = new List<XCoordSys>();
			MaterialList = new List<XMaterial>();
			ElemPropList = new List<XElemProp>();
			NodeList = new List<XNode>();
			ElemList = new List<XElem>();
			edgeList = new List<XEdge>();
			surfaceList = new List<XSurface>();
			loadTypeList = new List<XLoadType>();
			ConCaseList = new List<XConCase>();
			LoadList = new List<XLoad>();
			DispatchElemTypesProp = new DispatchTable2D();
			DispatchMaterials = new DispatchTable1D();
		}

		internal void Vcitaj(string file) {
			// The using block disposes the reader whether parsing finishes or throws.
			using (StreamReader sr = new StreamReader(file))
				VcitajModel(sr);
		}

		void VcitajModel(StreamReader sr) {
			FileReader.Initialize(sr);  // inicijalizacija citanja

			while (true) {
				int rv = FileReader.CheckGetNextLine();

				if (rv == FileReader.LineStatusEOF) break;
				// Only key lines are dispatched, and a key not matched in the switch below is
				// skipped silently.
				if (rv != FileReader.LineStatusKey) continue;

				switch (FileReader.CurrentKey) {
					case "%ELEM_TYPE": VcitajElemType(); break;
					case "%COORD_SYS": VcitajCoordSys(); break;
					case "%MATERIAL": VcitajMaterial(); break;
					case "%ELEM_PROP": VcitajElemProp(); break;
					case "%NODE": VcitajNode(); break;
					case "%ELEM": VcitajElem(); break;
					case "%EDGE": VcitajEdge(); break;
					case "%SURFACE": VcitajSurface(); break;
					case "%LOAD_TYPE": VcitajLoadType(); break;
					case "%CON_CASE": VcitajConCase(); break;
					case "%LOAD": VcitajLoad(); break;
				}
			}
		}

		/// <summary>
		/// Only definition lines create a type; a type has no data lines, so those are ignored.
		/// </summary>
		void VcitajElemType() {
			LineAnalyzer.Analyze(FileReader.CurrentData);
			if (LineAnalyzer.IsDefinition) {
				XElemType x = new XElemType();
				ElemTypeList.Add(x);
			}
		}

		void VcitajCoordSys() {
			LineAnalyzer.Analyze(FileReader.CurrentData);
			// A data line goes to every already-read coordinate system with its ObjectId, so a
			// data line that comes before its definition or names an unknown id is dropped; the
			// material, property, edge, surface and load readers work the same way.
			if (LineAnalyzer.IsDefinition) {
				XCoordSys x = new XCoordSys();
				CoordSysList.Add(x);
			}
			else
				foreach (XCoordSys x in CoordSysList)
					if (x.Id == LineAnalyzer.ObjectId)
						x.DodajPodatek();
		}

		void VcitajMaterial() {
			LineAnalyzer.Analyze(FileReader.CurrentData);
			if (LineAnalyzer.IsDefinition) {
				XMaterial x = new XMaterial();
				MaterialList.Add(x);
			}
			else
				foreach (XMaterial x in MaterialList)
					if (x.Id == LineAnalyzer.ObjectId)
						x.DodajPodatek();
		}

		void VcitajElemProp() {
			LineAnalyzer.Analyze(FileReader.CurrentData);
			if (LineAnalyzer.IsDefinition) {
				XElemProp x = new XElemProp();
				ElemPropList.Add(x);
			}
			else
				foreach (XElemProp x in ElemPropList)
					if (x.Id == LineAnalyzer.ObjectId)
						x.DodajPodatek();
		}

		void VcitajNode() {
			LineAnalyzer.Analyze(FileReader.CurrentData);
			// Nodes and elements are built from every line under their key, with no definition
			// check.
			XNode x = new XNode();
			NodeList.Add(x);
		}

		void VcitajElem() {
			LineAnalyzer.Analyze(FileReader.CurrentData);
			XElem x = new XElem();
			ElemList.Add(x);
		}

		void VcitajEdge() {
			LineAnalyzer.Analyze(FileReader.CurrentData);
			if (LineAnalyzer.IsDefinition) {
				XEdge x = new XEdge();
				edgeList.Add(x);
			}
			else
				foreach (XEdge x in edgeList)
					if (x.Id == LineAnalyzer.ObjectId)
						x.DodajPodatek();
		}

		void VcitajSurface() {
			LineAnalyzer.Analyze(FileReader.CurrentData);
			if (LineAnalyzer.IsDefinition) {
				XSurface x = new XSurface();
				surfaceList.Add(x);
			}
			else
				foreach (XSurface x in surfaceList)
					if (x.Id == LineAnalyzer.ObjectId)
						x.DodajPodatek();
		}

		void VcitajLoadType() {
			LineAnalyzer.Analyze(FileReader.CurrentData);
			if (LineAnalyzer.IsDefinition) {
				XLoadType x = new XLoadType();
				loadTypeList.Add(x);
			}
		}

		void VcitajConCase() {
			LineAnalyzer.Analyze(FileReader.CurrentData);
			if (LineAnalyzer.IsDefinition) {
				XConCase x = new XConCase();
				ConCaseList.Add(x);
			}
		}

		void VcitajLoad() {
			LineAnalyzer.Analyze(FileReader.CurrentData);
			if (LineAnalyzer.IsDefinition) {
				XLoad x = new XLoad();
				LoadList.Add(x);
			}
			else
				foreach (XLoad x in LoadList)
					if (x.Id == LineAnalyzer.ObjectId)
						x.DodajPodatek();
		}

		/// <summary>
		/// Call after reading, since it walks the filled element and material lists; it is called
		/// once per element, even when several elements share a pair.
		/// </summary>
		internal void KreirajDispatchTabele() {
			foreach (XElem x in ElemList)
				DispatchElemTypesProp.CreateDispatchId(x.TypeId, x.PropId);

			foreach (XMaterial x in MaterialList)
				DispatchMaterials.CreateDispatchId(x.Id);
		}

		internal XElemType GetElemTypeById(int id) {
			// Linear scan; with duplicate ids the first one in read order wins.
			foreach (XElemType x in ElemTypeList)
				if (x.Id == id)
					return x;

			throw new Exception("Element type inquiry error.");
		}

		internal XElemProp GetElemPropById(int id) {
			foreach (XElemProp x in ElemPropList)
				if (x.Id == id)
					return x;

			throw new Exception("Element properties inquiry error.");
		}

		internal XMaterial GetMaterialById(int id) {
			foreach (XMaterial x in MaterialList)
				if (x.Id == id)
					return x;

			throw new Exception("Material inquiry error.");
		}

		internal XCoordSys GetCoordSysById(int id) {
			foreach (XCoordSys x in CoordSysList)
				if (x.Id == id)
					return x;

			throw new Exception("Coordinate system inquiry error. Missing CS Id: " + id);
		}

		/// <summary>
		/// Exact, case-sensitive match against the trimmed name that XCoordSys stored.
		/// </summary>
		internal XCoordSys GetCoordSysByName(string csname) {
			foreach (XCoordSys x in CoordSysList)
				if (x.Name == csname)
					return x;

			throw new Exception("Coordinate system inquiry error. Missing CS name: " + csname);
		}

		internal XLoadType GetLoadTypeById(int id) {
			foreach (XLoadType x in loadTypeList)
				if (x.Id == id)
					return x;

			throw new Exception("Load type inquiry error.");
		}

		internal XEdge GetEdgeById(int id) {
			foreach (XEdge x in edgeList)
				if (x.Id == id)
					return x;

			throw new Exception("Edge inquiry error.");
		}

		internal XSurface GetSurfaceById(int id) {
			foreach (XSurface x in surfaceList)
				if (x.Id == id)
					return x;

			throw new Exception("Surface inquiry error.");
		}

		internal void IndexNodes() {
			// create and attach node table
			int max = 0;
			foreach (XNode node in NodeList)
				max = Math.Max(max, node.Id);

			NodeIndices = new int[max];
			for (int i = 0; i < max; i++)
				NodeIndices[i] = -1;

			int inx = -1;
			// Example: ids 3 and 1 in that order give max 3 and NodeIndices [1, -1, 0]; a repeated
			// id keeps the later position.
			foreach (XNode node in NodeList)
				NodeIndices[node.Id - 1] = ++inx;
		}

		internal XNode GetNodeById(int id) {
			// Needs IndexNodes first. An in-range id with no node yields -1, which the List
			// indexer rejects with ArgumentOutOfRangeException, and an id above the largest makes
			// the array throw IndexOutOfRangeException.
			return NodeList[NodeIndices[id - 1]];
		}

		internal void IndexElems() {
			// create and attach element table
			int max = 0;
			foreach (XElem elem in ElemList)
				max = Math.Max(max, elem.Id);

			ElementIndices = new int[max];
			for (int i = 0; i < max; i++)
				ElementIndices[i] = -1;

			int inx = -1;
			foreach (XElem elem in ElemList)
				ElementIndices[elem.Id - 1] = ++inx;
		}

		internal XElem GetElemById(int id) {
			// Same lookup rules as GetNodeById, after IndexElems has run.
			return ElemList[ElementIndices[id - 1]];
		}

		/// <summary>
		/// Both ids go through GetNodeById, so IndexNodes must have run.
		/// </summary>
		internal float EdgeLength(int node1Id, int node2Id) {
			XNode n1 = GetNodeById(node1Id);
			XNode n2 = GetNodeById(node2Id);
			return XNode.Distance(n1, n2);
		}
	}
}
