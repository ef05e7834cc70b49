/*
 * Builds one placed instance of a part. The constructor copies the part's node, element, set,
 * section, surface, transform and orientation lists into new lists. Vcitaj reads the instance's
 * placement rows and keyword blocks until *ENDINSTANCE. ProcessNodes and ProcessElements then
 * flatten all blocks into total lists, build id-to-position maps, apply the placement and per-set
 * transforms, and number the element types. AssignMaterials must run after them, since it uses
 * ElementMap and TotalElementItemList.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Inp.INP
{
	/// <summary>
	/// Class that represents the *INSTANCE keyword in the inp file.
	/// </summary>
	internal class XInstance
	{
		internal string Name;

		private XSystem system;
		private TrRot transRot;

		internal List<XNode> NodeList;
		internal List<XElement> ElementList;

		internal List<XNset> NsetList;
		internal List<XElset> ElsetList;

		internal List<XSolidSection> SolidSectionList;
		internal List<XSurface> SurfaceList;

		internal List<XTransform> TransformList;
		internal List<XOrientation> OrientationList;

		internal IdProvider ElementTypes;

		internal List<XNodeItem> TotalNodeItemList;
		/// <summary>
		/// Index id − 1 holds the 1-based position of that node in TotalNodeItemList, or 0 when no
		/// node has that id.
		/// </summary>
		internal int[] NodeMap;
		internal List<XElementItem> TotalElementItemList;
		internal int[] ElementMap;

		internal XInstance(string attrib, XPart part)
		{
			var a = AttributeReader.Split(attrib);
			this.Name = AttributeReader.GetValueByKey(a, "NAME");

			string partname = AttributeReader.GetValueOrEmptyByKey(a, "PART");
			if (partname == string.Empty)
				ImpLog.AddErrorEx("Missing PART attribute in *INSTANCE definition. Imported " +
				                  "parts are not supported.");

			if(AttributeReader.HasAttribute(a, "INSTANCE"))
				ImpLog.AddErrorEx("Imported parts (attribute INSTANCE) in *INSTANCE" +
				                  " definition are not supported.");

			if(AttributeReader.HasAttribute(a, "LIBRARY"))
				ImpLog.AddErrorEx("Imported parts (attribute LIBRARY) in *INSTANCE" +
				                   " definition are not supported.");

			this.system = new XSystem();
			this.transRot = new TrRot();

			if (part.Name == partname)
			{
				// The new lists hold the same block objects as the part, so blocks added here stay
				// out of the part's lists while changes to shared objects, such as node moves in
				// ProcessNodes, are seen through both.
				this.NodeList = new List<XNode>(part.NodeList);
				this.ElementList = new List<XElement>(part.ElementList);
				this.NsetList = new List<XNset>(part.NsetList);
				this.ElsetList = new List<XElset>(part.ElsetList);
				this.SolidSectionList = new List<XSolidSection>(part.SolidSectionList);
				this.SurfaceList = new List<XSurface>(part.SurfaceList);
				this.TransformList = new List<XTransform>(part.TransformList);
				this.OrientationList = new List<XOrientation>(part.OrientationList);
				return;
			}

			// With no matching part, the lists stay null.
			ImpLog.AddErrorEx("Bad *INSTANCE part name: " + partname);
		}

		internal void Vcitaj()
		{
			LineReader lr = new LineReader();

			int lc = 0;
			bool finished = false;
			while (!finished)
			{
				int res = FileReader.CheckGetNextLine();
				// lc counts every line read, keywords included, so placement rows are recognized
				// only as the first and second lines after *INSTANCE.
				lc++;

				if (res != FileReader.NEW_KEYWORD)
				{
					if (res != FileReader.NEW_DATAROW) break;

					if (lc == 1)
					{
						// The first row gives a translation from fields 0 to 2.
						lr.SplitLine(FileReader.CurrentLine());
						Vec3D translation = new Vec3D();
						lr.GetVec3DAtInx(0, ref translation);
						this.transRot.SetTraslation(translation);
					}
					else if (lc == 2)
					{
						// The second row gives a rotation about the axis from the point in fields
						// 0 to 2 to the point in fields 3 to 5, by the angle in field 6.
						lr.SplitLine(FileReader.CurrentLine());
						Vec3D axisStart = new Vec3D();
						lr.GetVec3DAtInx(0, ref axisStart);
						Vec3D axisEnd = new Vec3D();
						lr.GetVec3DAtInx(3, ref axisEnd);
						double angle = lr.GetDblAtInx(6);
						this.transRot.SetAxisRotationDeg(axisStart, axisEnd, angle);
					}
					// Later data rows are ignored.
					continue;
				}

				switch (FileReader.CurrentKey())
				{
					case "*ENDINSTANCE":
						finished = true;
						break;

					case "*SYSTEM":
						// A new *SYSTEM replaces the one passed to later *NODE blocks.
						this.system = new XSystem();
						this.system.Vcitaj();
						break;

					case "*NODE":
						XNode n = new XNode(FileReader.CurrentAttributes());
						n.Vcitaj(this.system, this.NsetList);
						this.NodeList.Add(n);
						break;

					case "*ELEMENT":
						XElement e = new XElement(FileReader.CurrentAttributes());
						e.Vcitaj(this.ElsetList);
						this.ElementList.Add(e);
						break;

					case "*NSET":
						XNset ns = new XNset(FileReader.CurrentAttributes());
						ns.Vcitaj(this.NsetList);
						// A set is read against the current lists, so its references must name
						// earlier sets; it is then merged by name.
						ns.AddToList(this.NsetList);
						break;

					case "*ELSET":
						XElset es = new XElset(FileReader.CurrentAttributes());
						es.Vcitaj(this.ElsetList);
						es.AddToList(this.ElsetList);
						break;

					case "*SOLIDSECTION":
						XSolidSection xss = new XSolidSection(FileReader.CurrentAttributes());
						xss.Vcitaj();
						this.SolidSectionList.Add(xss);
						break;

					case "*SURFACE":
						XSurface xss2 = new XSurface(FileReader.CurrentAttributes());
						xss2.Vcitaj(this.ElsetList, null);
						this.SurfaceList.Add(xss2);
						break;

					case "*TRANSFORM":
						XTransform xt = new XTransform(FileReader.CurrentAttributes());
						xt.Vcitaj();
						this.TransformList.Add(xt);
						break;

					case "*ORIENTATION":
						XOrientation xo = new XOrientation(FileReader.CurrentAttributes());
						xo.Vcitaj();
						this.OrientationList.Add(xo);
						break;

					case "*INCLUDE":
						XInclude xin = new XInclude(FileReader.CurrentAttributes());
						xin.Preusmeri();
						break;

					default:
						ImpLog.AddNotSupNoticeEx("Insupported keyword within the *INSTANCE " +
						                         "definition: " + FileReader.CurrentKey() + ".");
						// An unknown keyword returns without processing nodes or elements, leaving
						// the total lists and maps unset.
						return;
				}
			}

			// Both steps also run when reading stops at a result that is neither a data row nor a
			// keyword.
			ProcessNodes();
			ProcessElements();
		}

		internal void ProcessNodes()
		{
			this.TotalNodeItemList = new List<XNodeItem>();

			foreach (XNode n in this.NodeList)
			{
				this.TotalNodeItemList.AddRange(n.NodeItemList);
			}

			int maxval = 0;
			for (int i = 0; i < this.TotalNodeItemList.Count; i++)
			{
				maxval = Math.Max(this.TotalNodeItemList[i].Id, maxval);
			}

			// Ids 3 and 5 in that order give maxval 5 and NodeMap 0, 0, 1, 0, 2.
			this.NodeMap = new int[maxval];
			for (int i = 0; i < this.NodeMap.Length; i++)
			{
				this.NodeMap[i] = 0;
			}

			for (int i = 0; i < this.TotalNodeItemList.Count; i++)
			{
				this.NodeMap[TotalNodeItemList[i].Id - 1] = i +  1;
			}

			// The instance placement is applied to every node before the per-set transforms are
			// assigned.
			if (transRot.AnyTransformation)
			{
				foreach (XNodeItem u in this.TotalNodeItemList)
				{
					transRot.TranslateAndRotate(ref u.X, ref u.Y, ref u.Z);
				}
			}

			foreach (XTransform xt in this.TransformList)
			{
				// An empty set name stands for all nodes; a node in several sets keeps the last
				// transform in list order.
				foreach (int id in GetNsetByName(xt.NsetName).NodeIdsList)
				{
					TotalNodeItemList[this.NodeMap[id - 1 ] - 1 ].Transform = xt;
				}
			}
		}

		internal void ProcessElements()
		{
			this.ElementTypes = new IdProvider();

			foreach (XElement e in ElementList)
			{
				// Every element of a block gets the id that ElementTypes returns for the block's
				// FEMM type name.
				ElementTypes.AddKey ( e.GetFemmType() );

				int id = ElementTypes.GetKeyId(e.GetFemmType());

				foreach (XElementItem ei in e.ElementItemList)
				{
					ei.TypId = id;
				}
			}

			this.TotalElementItemList = new List<XElementItem>();

			foreach (XElement e in ElementList)
			{
				this.TotalElementItemList.AddRange(e.ElementItemList);
			}

			int maxval = 0;
			for (int i = 0; i < this.TotalElementItemList.Count; i++)
			{
				maxval = Math.Max(this.TotalElementItemList[i].Id, maxval);
			}

			this.ElementMap = new int[maxval];
			for (int i = 0; i < this.ElementMap.Length; i++)
			{
				this.ElementMap[i] = 0;
			}

			for (int i = 0; i < this.TotalElementItemList.Count; i++)
			{
				// Same scheme as NodeMap: position + 1 at index id − 1, and 0 for unused ids.
				ElementMap[this.TotalElementItemList[i].Id - 1] = i + 1;
			}
		}

		internal void AssignMaterials(List<XMaterial> materials)
		{
			foreach (XSolidSection ss in this.SolidSectionList)
			{
				foreach (XMaterial m in materials)
				{
					if (ss.MatName == m.Name)
					{
						// The first material with a matching name wins; a MatId still 0 after the
						// search is reported as not found.
						ss.MatId = m.Id;
						break;
					}
				}

				if(ss.MatId == 0)
					ImpLog.AddErrorEx ( "Could not find material with the name: " +
					                    ss.MatName );
			}

			foreach (XSolidSection ss in this.SolidSectionList)
			{
				foreach (int id in GetElsetByName(ss.ElsetName).ElemIdsList)
				{
					// An empty elset name covers all elements, and a later section overwrites an
					// earlier one's material on shared elements.
					TotalElementItemList[ElementMap[id - 1] - 1].MatId = ss.MatId;
				}
			}
		}

		private XNset GetNsetByName(string nsetname)
		{
			if (nsetname == string.Empty)
			{
				// The all-nodes set is built afresh on each call and is not stored in NsetList.
				XNset all = new XNset(string.Empty, TotalNodeItemList.Count);
				foreach (XNodeItem u in TotalNodeItemList)
				{
					all.NodeIdsList.Add(u.Id);
				}
				return all;
			}

			foreach (XNset ns in NsetList)
			{
				if (ns.Name == nsetname) return ns;
			}

			ImpLog.AddErrorEx("Could not find node set with the name: " + nsetname);
			return null;
		}

		private XElset GetElsetByName(string elsetname)
		{
			if (elsetname == string.Empty)
			{
				XElset all = new XElset(string.Empty, this.TotalElementItemList.Count);
				foreach (XElementItem u in this.TotalElementItemList)
				{
					all.ElemIdsList.Add(u.Id);
				}
				return all;
			}

			foreach (XElset es in this.ElsetList)
			{
				if (es.Name == elsetname) return es;
			}

			// With no match, it logs an error and returns null.
			ImpLog.AddErrorEx("Could not find element set with the name: " +
			                  elsetname);
			return null;
		}
	}
}
