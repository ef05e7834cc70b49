/*
 * Reads one part's model data into the part's lists. Vcitaj handles the keywords between *PART and
 * *ENDPART, and VcitajFlatModelKeyword handles a single keyword of a model without parts; both
 * dispatch to the matching reader. The current coordinate system is shared state: *SYSTEM replaces
 * it, and every later *NODE block goes through it. Node and element sets are merged by name as
 * they are read, so later keywords can refer to earlier sets. Material keywords found inside a
 * part go into the shared material list.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Inp.INP {
	class XPart {
		internal string Name;
		/// <summary>
		/// Starts as a default XSystem and is replaced by each *SYSTEM keyword. It affects only
		/// nodes read after that keyword.
		/// </summary>
		XSystem system;
		internal List<XNode> NodeList;// Lista nodeova
		internal List<XElement> ElementList;
		internal List<XNset> NsetList;
		internal List<XElset> ElsetList;
		internal List<XSolidSection> SolidSectionList;
		internal List<XSurface> SurfaceList;
		internal List<XTransform> TransformList;
		internal List<XOrientation> OrientationList;

		internal XPart(string attrib) {
			List<string> atlist = AttributeReader.Split(attrib);
			Name = AttributeReader.GetValueByKey(atlist, "NAME");
			system = new XSystem();
			NodeList = new List<XNode>();
			ElementList = new List<XElement>();
			NsetList = new List<XNset>();
			ElsetList = new List<XElset>();
			SolidSectionList = new List<XSolidSection>();
			SurfaceList = new List<XSurface>();
			TransformList = new List<XTransform>();
			OrientationList = new List<XOrientation>();
		}

		// Funkcija za vcitavanje (dohvatanje) keyowords-ova : system, node, section itd.
		internal void Vcitaj(List<XMaterial> materialList) {
			for(;;) {
				// Stray data rows, such as those of an unsupported keyword, are skipped. End of
				// input ends the part even without *ENDPART.
				switch(FileReader.CheckGetNextLine()) {
				case FileReader.NEW_DATAROW: {
						continue;
					}
				case FileReader.LineStatusEOF: {
						return;
					}
				case FileReader.NEW_KEYWORD: {
						switch(FileReader.CurrentKey()) {
						case "*SYSTEM": {
								// A new *SYSTEM replaces the previous system; it is not combined
								// with it.
								system = new XSystem();
								system.Vcitaj();
								break;
							}
						case "*NODE": {
								XNode node = new XNode(FileReader.CurrentAttributes());
								// NsetList is passed so the NSET attribute of *NODE merges into
								// this part's sets.
								node.Vcitaj(system, NsetList);
								NodeList.Add(node);
								break;
							}
						case "*ELEMENT": {
								XElement element = new XElement(FileReader.CurrentAttributes());
								element.Vcitaj(ElsetList);
								ElementList.Add(element);
								break;
							}
						case "*NSET": {
								XNset nset = new XNset(FileReader.CurrentAttributes());
								// The set reads its rows before it is added, so it can pull in ids
								// from sets defined earlier.
								nset.Vcitaj(NsetList);
								nset.AddToList(NsetList);
								break;
							}
						case "*ELSET": {
								XElset elset = new XElset(FileReader.CurrentAttributes());
								elset.Vcitaj(ElsetList);
								elset.AddToList(ElsetList);
								break;
							}
						case "*SOLIDSECTION": {
								XSolidSection solidSection = new XSolidSection(FileReader.CurrentAttributes());
								solidSection.Vcitaj();
								SolidSectionList.Add(solidSection);
								break;
							}
						case "*SURFACE": {
								XSurface surface = new XSurface(FileReader.CurrentAttributes());
								surface.Vcitaj(ElsetList, null);
								SurfaceList.Add(surface);
								break;
							}
						case "*TRANSFORM": {
								XTransform transform = new XTransform(FileReader.CurrentAttributes());
								transform.Vcitaj();
								TransformList.Add(transform);
								break;
							}
						case "*ORIENTATION": {
								XOrientation orientation = new XOrientation(FileReader.CurrentAttributes());
								orientation.Vcitaj();
								OrientationList.Add(orientation);
								break;
							}
						case "*INCLUDE": {
								XInclude include = new XInclude(FileReader.CurrentAttributes());
								include.Preusmeri();
								break;
							}
						case "*MATERIAL": {
								ImpLog.AddWarning("Misplaced MATERIAL keyword: within PART definition. Check correctness of the imported model.");
								XMaterial material = new XMaterial(FileReader.CurrentAttributes());
								// Ids are 1-based: with two materials already listed, this one
								// gets 3.
								material.Id = materialList.Count + 1;
								materialList.Add(material);
								break;
							}
						case "*ELASTIC": {
								XElastic elastic = new XElastic(FileReader.CurrentAttributes());
								// These property keywords always apply to the last material in the
								// list, so a *MATERIAL must come first. With an empty list, index
								// Count - 1 throws ArgumentOutOfRangeException.
								elastic.Vcitaj(materialList[materialList.Count - 1]);
								break;
							}
						case "*DENSITY": {
								XDensity density = new XDensity(FileReader.CurrentAttributes());
								density.Vcitaj(materialList[materialList.Count - 1]);
								break;
							}
						case "*PLASTIC": {
								XPlastic plast = new XPlastic(FileReader.CurrentAttributes());
								plast.Vcitaj(materialList[materialList.Count - 1]);
								break;
							}
						case "*EXPANSION": {
								XExpansion expansion = new XExpansion(FileReader.CurrentAttributes());
								expansion.Vcitaj(materialList[materialList.Count - 1]);
								break;
							}
						case "*ENDPART": {
								return;
							}
						default: {
								ImpLog.AddNotSupNoticeEx("Unsupported keyword within the *PART definition: " + FileReader.CurrentKey() + ".");
								break;
							}
						}
						// Leaves the outer switch; the for loop then reads the next line.
						break;
					}
				}
			}
		}

		/// <summary>
		/// Handles the one keyword that is current in FileReader, with the same readers as Vcitaj.
		/// Material, include and end keywords are not handled here, and any other keyword is not
		/// acted on.
		/// </summary>
		internal void VcitajFlatModelKeyword() {
			string key = FileReader.CurrentKey();
			switch(key) {
			case "*SYSTEM": {
					system = new XSystem();
					system.Vcitaj();
					break;
				}
			case "*NODE": {
					XNode node = new XNode(FileReader.CurrentAttributes());
					node.Vcitaj(system, NsetList);
					NodeList.Add(node);
					break;
				}
			case "*ELEMENT": {
					XElement element = new XElement(FileReader.CurrentAttributes());
					element.Vcitaj(ElsetList);
					ElementList.Add(element);
					break;
				}
			case "*NSET": {
					XNset nset = new XNset(FileReader.CurrentAttributes());
					nset.Vcitaj(NsetList);
					nset.AddToList(NsetList);
					break;
				}
			case "*ELSET": {
					XElset elset = new XElset(FileReader.CurrentAttributes());
					elset.Vcitaj(ElsetList);
					elset.AddToList(ElsetList);
					break;
				}
			case "*SOLIDSECTION": {
					XSolidSection solidSection = new XSolidSection(FileReader.CurrentAttributes());
					solidSection.Vcitaj();
					SolidSectionList.Add(solidSection);
					break;
				}
			case "*SURFACE": {
					XSurface surface = new XSurface(FileReader.CurrentAttributes());
					surface.Vcitaj(ElsetList, null);
					SurfaceList.Add(surface);
					break;
				}
			case "*TRANSFORM": {
					XTransform transform = new XTransform(FileReader.CurrentAttributes());
					transform.Vcitaj();
					TransformList.Add(transform);
					break;
				}
			case "*ORIENTATION": {
					XOrientation orientation = new XOrientation(FileReader.CurrentAttributes());
					orientation.Vcitaj();
					OrientationList.Add(orientation);
					break;
				}
			}
		}
	}


}
