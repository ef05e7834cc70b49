/*
 * Holds a finite element model as separate lists of materials, coordinate systems, nodes,
 * elements, loads, temperatures, surface and node sets and rbars, and writes them into three text
 * files: mesh, geometry sets and boundary conditions. Callers create items through the Add
 * methods, which give each new item the next 1-based Id in its list and return it for filling,
 * then call a Save method. Every file opens with a "#Model {...}" header, writes each section as a
 * "#Tag {Num=n}" line, one DataString line per item and two "*" lines, and ends with "#EndModel".
 * Id lookups need CreateNodesMap or CreateElementsMap to run first, once the lists are complete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZenreNo.Femm.FEMM
{
    /// <summary>
    /// Predstavlja Model FEMM pripravljen za snemo v datoteko
    /// </summary>
    public class Model
    {
        /// <summary>
        /// Text written into the Version attribute of every saved header.
        /// </summary>
        private const string CurrentFormatVersionString = "350";
        private const int CurrentFormatVersion = 350;
        private const int MinimalFormatVersion = 350;

        private String name;
        /// <summary>
        /// Written as its integer value (Ok=0, Warning=1, Error=2) into the Status attribute; it
        /// can only be set, through ModelStatus.
        /// </summary>
        private ModelStatusTypes modelStatus;


        private List<XMaterialType> materialTypeList;
        private List<XMaterial> materialList;
        private List<XCSystem> csystemList;


        /* Mreža */
        private List<XNode> nodeList;
        /// <summary>
        /// Built by CreateNodesMap and null until then: index nodeId-1 holds the node's 1-based
        /// position in nodeList, or 0 when no node has that Id.
        /// </summary>
        private int[] nodeMap;
        private List<XElementType> elementTypeList;
        private List<XElement> elementList;
        /// <summary>
        /// Same layout as nodeMap for elements, built by CreateElementsMap.
        /// </summary>
        private int[] elementMap;

        /* Robni pogoji */
        private List<XBCDisp> bcdispList;
        private List<XCLoad> cloadList;
        private List<XDSLoadType> dsloadTypeList;
        private List<XDSLoad> dsloadList;
        private List<XDBLoadType> dbloadTypeList;
        private List<XDBLoad> dbloadList;
        private List<XFTempIni> ftempIniList;
        private List<XFTemp> ftempList;



        /// <summary>
        /// The surface and node set lists are written only by SaveGeoToFile.
        /// </summary>
        private List<XEFaceSetItem> efaceSetItemList;

        private List<XNSetItem> nodeSetItemList;

        /// <summary>
        /// Filled by AddEBar and written as the RBars section of the mesh file.
        /// </summary>
        private List<XRBar> rbarList;

        #region nested types
        public enum ModelStatusTypes
        {
            Ok = 0,
            Warning = 1,
            Error = 2
        }
        #endregion nested types

        #region Model assembling

        /// <summary>
        /// Every list starts empty, so a save before any Add still writes each section with Num=0;
        /// the two maps stay null.
        /// </summary>
        public Model()
        {
            name = string.Empty;

            materialTypeList = new List<XMaterialType>();
            materialList = new List<XMaterial>();
            csystemList = new List<XCSystem>();

            nodeList = new List<XNode>();
            elementTypeList = new List<XElementType>();
            elementList = new List<XElement>();

            bcdispList = new List<XBCDisp>();
            cloadList = new List<XCLoad>();
            dsloadTypeList = new List<XDSLoadType>();
            dsloadList = new List<XDSLoad>();
            dbloadTypeList = new List<XDBLoadType>();
            dbloadList = new List<XDBLoad>();
            ftempIniList = new List<XFTempIni>();
            ftempList = new List<XFTemp>();

            efaceSetItemList = new List<XEFaceSetItem>();
            nodeSetItemList = new List<XNSetItem>();
            rbarList = new List<XRBar>();

        }

        #endregion Model assembling

        #region Save

        /// <summary>
        /// Zapiše datoteko FEM z mrežo v podani datoteki
        /// </summary>
        /// <param name="filename">Polna pot do datoteke</param>
        public void SaveMeshToFile(string filename)
        {
            // The StreamWriter creates or overwrites the file, and the using block closes it even
            // if a DataString call throws.
            using (StreamWriter w = new StreamWriter(filename))
            {
                // One LineWriter instance is shared by all element lines of this file.
                LineWriter lw = new LineWriter();

                // Name goes in as it is; because AttributeReader removes spaces and splits on ';',
                // a name read back loses its spaces and breaks at any ';'.
                w.WriteLine("#Model {Type=FEMM; Version=" + CurrentFormatVersionString +
                    "; Name=" + name + "; Status=" + Convert.ToInt32(this.modelStatus) + "}");
                // Every section in all three files is followed by the same pair of "*" lines.
                w.WriteLine("*");
                w.WriteLine("*");

                //MaterialTypes
                w.WriteLine("#MaterialTypes {Num=" + this.materialTypeList.Count.ToString() + "}");
                foreach (XMaterialType mt in this.materialTypeList)
                {
                    w.WriteLine(mt.DataString());
                }

                w.WriteLine("*");
                w.WriteLine("*");

                //Materials
                w.WriteLine("#Materials {Num=" + this.materialList.Count.ToString() + "}");
                foreach (XMaterial mt in this.materialList)
                {
                    w.WriteLine(mt.DataString());
                }

                w.WriteLine("*");
                w.WriteLine("*");

                //CSystems
                w.WriteLine("#CSystem {Num=" + this.csystemList.Count.ToString() + "}");
                foreach (XCSystem xc in this.csystemList)
                {
                    w.WriteLine(xc.DataString());
                }

                w.WriteLine("*");
                w.WriteLine("*");

                //Nodes
                w.WriteLine("#Nodes {Num=" + this.nodeList.Count.ToString() + "}" + "  //   Id, X,Y,Z" );
                foreach (XNode n in this.nodeList)
                {
                    w.WriteLine(n.DataString());
                }

                w.WriteLine("*");
                w.WriteLine("*");

                //Element types
                w.WriteLine("#ElementTypes {Num=" + this.elementTypeList.Count.ToString() + "}");
                foreach (XElementType et in this.elementTypeList)
                {
                    w.WriteLine(et.DataString());
                }

                w.WriteLine("*");
                w.WriteLine("*");

                //Elements
                w.WriteLine("#Elements {Num=" + this.elementList.Count.ToString() + "}" +
                    "  //  Id, TypId, MatId, NodId1,...,NodIdn");
                foreach (XElement e in this.elementList)
                {
                    // Only elements take the LineWriter; every other section calls DataString
                    // without arguments.
                    w.WriteLine(e.DataString(lw));
                }

                w.WriteLine("*");
                w.WriteLine("*");

                //FTempIni
                /* Initial temperatures */
                w.WriteLine("#FTempIni {Num=" + this.ftempIniList.Count.ToString() + "}" + "   //  Id, NodId, Value");
                // Initial temperatures belong to the mesh file, while the FTemp values are written
                // by SaveBCToFile.
                foreach (XFTempIni f in this.ftempIniList)
                {
                    w.WriteLine(f.DataString());
                }

                w.WriteLine("*");
                w.WriteLine("*");


                //RBars
                w.WriteLine("#RBars {Num=" + this.rbarList.Count.ToString() + "}" + "   //  Id, DofCode, MasterId, SLaveId");
                foreach (XRBar rb in this.rbarList)
                {
                    w.WriteLine(rb.DataString());
                }

                w.WriteLine("*");
                w.WriteLine("*");

                w.WriteLine("#EndModel");
            }
        }

        /// <summary>
        /// Ali so na voljo geometrijski podatki za zapis.
        /// </summary>
        /// <returns></returns>
        public bool AnyGeoDataPresent()
        {
            // True when either set list has items, so callers can skip writing a geometry file
            // that would only hold empty sections.
            return (this.efaceSetItemList.Count > 0) || (this.nodeSetItemList.Count > 0);
        }

        public void SaveGeoToFile(string filename)
        {
            // Writes the same header as the mesh file, followed by the element face set and the
            // node set.
            using (StreamWriter w = new StreamWriter(filename))
            {

                w.WriteLine("#Model {Type=FEMM; Version=" + CurrentFormatVersionString +
                    "; Name=" + name + "; Status=" + Convert.ToInt32(this.modelStatus) + "}");
                w.WriteLine("*");
                w.WriteLine("*");

                //EFaceSet
                w.WriteLine("#SEFaces {Num=" + this.efaceSetItemList.Count.ToString() +
                    "; MaxSurfaceId=" + this.efaceSetItemList.Select(e => e.SurfaceId).DefaultIfEmpty(0).Max().ToString() + "}" +
                    "  // Inx, SurfaceId, ElemId, EFaceId");
                // The MaxSurfaceId written just above is the largest SurfaceId among the items, or
                // 0 for an empty list because of DefaultIfEmpty, since Max on an empty sequence
                // throws. For example, items with SurfaceIds 1, 3 and 2 give MaxSurfaceId=3, and
                // GetFemmMaxSurfaceId reads that value back.
                foreach (XEFaceSetItem e in this.efaceSetItemList)
                {
                    w.WriteLine(e.DataString());
                }

                w.WriteLine("*");
                w.WriteLine("*");

                //NodeSet
                w.WriteLine("#SNodes {Num=" + this.nodeSetItemList.Count.ToString() + "}" +
                    "  // Inx, SurfaceId, NodeId");
                foreach (XNSetItem n in this.nodeSetItemList)
                {
                    w.WriteLine(n.DataString());
                }

                w.WriteLine("*");
                w.WriteLine("*");

                w.WriteLine("#EndModel");
            }
        }


        /// <summary>
        /// Zapiše datoteko FEM z robnimi pogoji v podani datoteki
        /// </summary>
        /// <param name="filename">Polna pot do datoteke</param>
        public void SaveBCToFile(string filename)
        {
            // The sections are BCDisp, CLoads, DSLoadTypes, DSLoads, DBLoadTypes, DBLoads and
            // FTemp, and each type section comes right before the loads that point to it through
            // TypId.
            using (StreamWriter w = new StreamWriter(filename))
            {
                w.WriteLine("#Model {Type=FEMM; Version=" + CurrentFormatVersionString +
                    "; Name=" + name + "; Status=" + Convert.ToInt32(this.modelStatus) + "}");

                w.WriteLine("*");
                w.WriteLine("*");

                /* (1) Mechanical displacement */
                w.WriteLine("#BCDisp {Num=" + this.bcdispList.Count.ToString() + "}" +
                    "  //  Id, NodId, CSysId, NodeFixCode, Disp");
                foreach (XBCDisp bcd in this.bcdispList)
                {
                    w.WriteLine(bcd.DataString());
                }

                w.WriteLine("*");
                w.WriteLine("*");

                /* (2) Mechanical loads */
                w.WriteLine("#CLoads {Num=" + this.cloadList.Count.ToString() + "}" +
                    "  //  Id, NodId, CSysId, Force");
                foreach (XCLoad cl in this.cloadList)
                {
                    w.WriteLine(cl.DataString());
                }

                w.WriteLine("*");
                w.WriteLine("*");

                /* (3) Mechanical surface loads */
                w.WriteLine("#DSLoadTypes {Num=" + this.dsloadTypeList.Count.ToString() + "}");
                foreach (XDSLoadType dst in this.dsloadTypeList)
                {
                    w.WriteLine(dst.DataString());
                }

                w.WriteLine("*");
                w.WriteLine("*");

                w.WriteLine("#DSLoads {Num=" + this.dsloadList.Count.ToString() + "}" +
                    "  //  Id, TypId, ElemId, FaceId | CSysId, Value, DVec");
                foreach (XDSLoad ds in this.dsloadList)
                {
                    w.WriteLine(ds.DataString());
                }

                w.WriteLine("*");
                w.WriteLine("*");

                /* (4) Mechanical body loads */
                w.WriteLine("#DBLoadTypes {Num=" + this.dbloadTypeList.Count.ToString() + "}");
                foreach (XDBLoadType db in this.dbloadTypeList)
                {
                    w.WriteLine(db.DataString());
                }

                w.WriteLine("*");
                w.WriteLine("*");

                w.WriteLine("#DBLoads {Num=" + this.dbloadList.Count.ToString() + "}" +
                    "  //  Id, TypId, (ElemId/NodeId) | CSysId, Value, DVec, Point");
                foreach (XDBLoad db in this.dbloadList)
                {
                    w.WriteLine(db.DataString());
                }

                w.WriteLine("*");
                w.WriteLine("*");

                /* (5) Temperatures */
                w.WriteLine("#FTemp {Num=" + this.ftempList.Count.ToString() + "}" + "   //  Id, NodId, Value");
                foreach (XFTemp f in this.ftempList)
                {
                    w.WriteLine(f.DataString());
                }

                w.WriteLine("*");
                w.WriteLine("*");

                w.WriteLine("#EndModel");
            }

        }

        #endregion Save

        #region Public methods

        /// <summary>
        /// Each Add method sets Id to Count+1 before adding, so items added only through these
        /// methods get Ids 1, 2, 3... that match their list position plus one, which
        /// GetElementFaceNodesIds and CreateNodesCheckArray rely on.
        /// </summary>
        public XMaterialType AddMaterialType()
        {
            XMaterialType xmt = new XMaterialType();
            xmt.Id = this.materialTypeList.Count + 1;
            this.materialTypeList.Add(xmt);
            return xmt;
        }

        public XMaterial AddMaterial()
        {
            XMaterial xmat = new XMaterial();
            xmat.Id = this.materialList.Count + 1;
            this.materialList.Add(xmat);
            return xmat;
        }

        public XNode AddNode()
        {
            XNode xn = new XNode();
            xn.Id = this.nodeList.Count + 1;
            this.nodeList.Add(xn);
            return xn;
        }

        public XElementType AddElementType()
        {
            XElementType xet = new XElementType();
            xet.Id = this.elementTypeList.Count + 1;
            this.elementTypeList.Add(xet);
            return xet;
        }

        /// <summary>
        /// numNodes goes to the XElement constructor, which sizes the element for that many nodes.
        /// </summary>
        public XElement AddElement(int numNodes)
        {
            XElement xel = new XElement(numNodes);
            xel.Id = this.elementList.Count + 1;
            this.elementList.Add(xel);
            return xel;
        }

        public XCLoad AddCLoad()
        {
            XCLoad xcl = new XCLoad();
            xcl.Id = this.cloadList.Count + 1;
            this.cloadList.Add(xcl);
            return xcl;
        }


        public XDSLoadType AddDSLoadType()
        {
            XDSLoadType xdslt = new XDSLoadType();
            xdslt.Id = this.dsloadTypeList.Count + 1;
            this.dsloadTypeList.Add(xdslt);
            return xdslt;
        }

        public XDSLoad AddDSLoad()
        {
            XDSLoad xdsl = new XDSLoad();
            xdsl.Id = this.dsloadList.Count + 1;
            this.dsloadList.Add(xdsl);
            return xdsl;
        }


        public XDBLoadType AddDBLoadType()
        {
            XDBLoadType xdblt = new XDBLoadType();
            xdblt.Id = this.dbloadTypeList.Count + 1;
            this.dbloadTypeList.Add(xdblt);
            return xdblt;
        }

        public XDBLoad AddDBLoad()
        {
            XDBLoad xdbl = new XDBLoad();
            xdbl.Id = this.dbloadList.Count + 1;
            this.dbloadList.Add(xdbl);
            return xdbl;
        }


        /// <summary>
        /// XBCDisp is a class, so the returned object is the one stored in the list and fields set
        /// on it afterwards are the ones saved.
        /// </summary>
        public XBCDisp AddBCDisp()
        {
            XBCDisp xbcd = new XBCDisp();
            xbcd.Id = this.bcdispList.Count + 1;
            this.bcdispList.Add(xbcd);
            return xbcd;
        }


        public XFTempIni AddFTempIni()
        {
            XFTempIni xt = new XFTempIni();
            xt.Id = this.ftempIniList.Count + 1;
            this.ftempIniList.Add(xt);
            return xt;
        }

        public XFTemp AddFTemp()
        {
            XFTemp xt = new XFTemp();
            xt.Id = this.ftempList.Count + 1;
            this.ftempList.Add(xt);
            return xt;
        }

        public XCSystem AddCSystem()
        {
            XCSystem xc = new XCSystem();
            xc.Id = this.csystemList.Count + 1;
            this.csystemList.Add(xc);
            return xc;
        }

        public XEFaceSetItem AddEFaceSetItem()
        {
            XEFaceSetItem xef = new XEFaceSetItem();
            xef.Id = this.efaceSetItemList.Count + 1;
            this.efaceSetItemList.Add(xef);
            return xef;
        }

        public XNSetItem AddNSetItem()
        {
            XNSetItem xns = new XNSetItem();
            xns.Id = this.nodeSetItemList.Count + 1;
            this.nodeSetItemList.Add(xns);
            return xns;
        }

        /// <summary>
        /// Despite its name, this adds an XRBar to rbarList.
        /// </summary>
        public XRBar AddEBar()
        {
            XRBar xrb = new XRBar();
            xrb.Id = this.rbarList.Count + 1;
            this.rbarList.Add(xrb);
            return xrb;
        }



        public string Name { get => name; set => name = value; }
        /// <summary>
        /// Write-only; the value is only read when a header is written.
        /// </summary>
        public ModelStatusTypes ModelStatus { set => modelStatus = value; }
        /// <summary>
        /// The list properties return the model's own lists, so items added to them directly skip
        /// the Id numbering done by the Add methods.
        /// </summary>
        public List<XMaterialType> MaterialTypeList { get => materialTypeList; }
        public List<XMaterial> MaterialList { get => materialList; }
        public List<XNode> NodeList { get => nodeList; }
        public List<XElementType> ElementTypeList { get => elementTypeList; }
        public List<XElement> ElementList { get => elementList;}
        public List<XCLoad> CLoadList { get => cloadList; }
        public List<XDSLoadType> DSLoadTypeList { get => dsloadTypeList; }
        public List<XDSLoad> DSLoadList { get => dsloadList; }
        public List<XDBLoadType> DBLoadTypeList { get => dbloadTypeList; }
        public List<XDBLoad> DBLoadList { get => dbloadList; }
        public List<XBCDisp> BCDispList { get => bcdispList;}
        public List<XFTempIni> FTempIniList { get => ftempIniList;}
        public List<XFTemp> FTempList { get => ftempList;}
        public List<XCSystem> CSystemList { get => csystemList;}
        public List<XEFaceSetItem> EFaceSetItemList { get => efaceSetItemList;}

        /// <summary>
        /// Must run after all nodes are added and before GetNodeByMap, and again whenever nodes
        /// change. Example: nodes with Ids 2 and 5 at positions 0 and 1 give maxnodeid 5 and
        /// nodeMap [0,1,0,0,2]. An empty list gives a zero-length map, and any Id below 1 throws
        /// here.
        /// </summary>
        public void CreateNodesMap()
        {
            int maxnodeid = 0;


            /* Get the maximal node id */
            for (int i = 0; i < this.nodeList.Count; i++)
            {
                maxnodeid = Math.Max(this.nodeList[i].Id, maxnodeid);
            }

            //ID-ji v polju so glede 1-začetni
            //polje je glede 0-začetno
            //vsebine polja pa so tudi od 1-začetna inx
            this.nodeMap = new int[maxnodeid];

            //Vnnaprej nastavimo na 0.
            for (int i = 0; i < this.nodeMap.Length; i++)
            {
                this.nodeMap[i] = 0;
            }

            //Nato pa iz list zapišemo inodeMap[idnode - 1] = inodeList + 1
            //Tako, da so v polju tudi številke od 1-začetne.
            for (int i = 0; i < this.nodeList.Count; i++)
            {
                this.nodeMap[this.nodeList[i].Id - 1] = i + 1;
            }
        }

        /// <summary>
        /// Same construction as CreateNodesMap for elements; SetElementMaterialIdByMap needs it to
        /// have run.
        /// </summary>
        public void CreateElementsMap()
        {
            int maxelemid = 0;


            /* Get the maximal element id */
            for (int i = 0; i < this.elementList.Count; i++)
            {
                maxelemid = Math.Max(this.elementList[i].Id, maxelemid);
            }

            //ID-ji v polju so glede 1-začetni
            //polje je glede 0-začetno
            //vsebine polja pa so tudi od 1-začetna inx
            this.elementMap = new int[maxelemid];

            //Vnnaprej nastavimo na 0.
            for (int i = 0; i < this.elementMap.Length; i++)
            {
                this.elementMap[i] = 0;
            }

            //Nato pa iz list zapišemo elementMap[idelem - 1] = ielementList + 1
            //Tako, da so v polju tudi številke od 1-začetne.
            for (int i = 0; i < this.elementList.Count; i++)
            {
                this.elementMap[this.elementList[i].Id - 1] = i + 1;
            }
        }

        /// <summary>
        /// With the example map [0,1,0,0,2], nodeid 5 reads nodeMap[4]=2 and returns nodeList[1].
        /// An Id with no node reads 0 and indexes -1, and an Id above the largest one is outside
        /// the map; both throw.
        /// </summary>
        public XNode GetNodeByMap(int nodeid)
        {
            return this.nodeList[this.nodeMap[nodeid - 1] - 1];
        }


        /// <summary>
        /// Element Ids above the largest one, and gaps in the Ids that hold 0 in the map, are
        /// skipped without error, so a material list may name elements that are not in the model.
        /// </summary>
        public void SetElementMaterialIdByMap(int elemid, int matid)
        {
            if (elemid <= this.elementMap.Length)
            {
                int eleminx = elementMap[elemid - 1];
                if (eleminx > 0)
                {
                    this.elementList[eleminx - 1].MatId = matid;
                }
            }
        }

        /// <summary>
        /// Takes elemid and elem.TypId as 1-based list positions rather than going through
        /// elementMap, so it holds only while those Ids equal their positions plus one. Row
        /// faceid-1 of et.Faces lists 1-based local node positions, which are turned into the
        /// element's ENodes values. Example: face row {1,2,3} on an element with ENodes
        /// {10,11,12,13} returns {10,11,12}.
        /// </summary>
        public int[] GetElementFaceNodesIds(int elemid, int faceid)
        {
            XElement elem = this.ElementList[elemid - 1];
            XElementType et = this.elementTypeList[elem.TypId - 1];
            int numnodes = et.NumOfFaceNodes();
            int[] arr = new int[numnodes];
            for (int i = 0; i < numnodes; i++)
            {
                int elnodeinx = et.Faces[faceid -1, i]; //insx elementnode v elementu
                arr[i] = elem.ENodes[elnodeinx - 1];
            }
            return arr;
        }


        /// <summary>
        /// The array has one flag per node at index nodeId-1, so selected Ids must be between 1 and
        /// the node count or indexing throws; duplicate Ids just set the same flag twice.
        /// </summary>
        public bool[] CreateNodesCheckArray(List<int> selectionIds)
        {
            bool[] arr = new bool[ this.NodeList.Count ];
            for (int i = 0; i < this.NodeList.Count; i++)
                arr[i] = false;
            foreach (int selid in selectionIds)
            {
                arr[selid -1 ] = true;
            }
            return arr;
        }

        /// <summary>
        /// Gives the unit vector from n1 to n2; co[1..3] hold the difference and co[4] the
        /// reciprocal length. Example: (0,0,0) to (3,4,0) has length 5 and gives (0.6,0.8,0). When
        /// the points coincide, the reciprocal is infinite and the components come out as NaN.
        /// </summary>
        private double[] DirVectorByTwoPoints(XNode n1, XNode n2)
        {
            double[] co = new double[5];
            double[] r1, r2;
            double[] dirNV = new double[3];
            r1 = new double[3] { n1.X, n1.Y, n1.Z };
            r2 = new double[3] { n2.X, n2.Y, n2.Z };
            co[1] = -r1[0] + r2[0];
            co[2] = -r1[1] + r2[1];
            co[3] = -r1[2] + r2[2];
            co[4] = 1 / System.Math.Sqrt(Power(co[1], 2) + Power(co[2], 2) + Power(co[3], 2));
            dirNV[0] = co[4] * co[1];
            dirNV[1] = co[4] * co[2];
            dirNV[2] = co[4] * co[3];
            return dirNV;
        }

        /// <summary>
        /// Gives the unit normal (p2-p1)×(p3-p1) of the plane through the three nodes, with
        /// co[5..10] holding the six products of the cross product. Example: p1 at the origin,
        /// p2=(1,0,0) and p3=(0,1,0) give (0,0,1), and swapping p2 and p3 flips the sign. Collinear
        /// points give a zero vector and NaN components.
        /// </summary>
        private double[] DirVectorByCrossProduct(XNode n1, XNode n2, XNode n3)
        {
            double[] co = new double[11];
            double[] r1, r2, r3;
            double[] dirNV = new double[3];
            r1 = new double[3] { n1.X, n1.Y, n1.Z };
            r2 = new double[3] { n2.X, n2.Y, n2.Z };
            r3 = new double[3] { n3.X, n3.Y, n3.Z };
            // 2 vektorja tukaj sta: pt2-pt1 in pt3 - pt1
            double[] pt2m1, pt3m1;
            pt2m1 = new double[3] { r2[0] - r1[0], r2[1] - r1[1], r2[2] - r1[2] };
            pt3m1 = new double[3] { r3[0] - r1[0], r3[1] - r1[1], r3[2] - r1[2] };
            co[10] = pt2m1[0] * pt3m1[1];
            co[9] = -(pt2m1[1] * pt3m1[0]);
            co[8] = -(pt2m1[0] * pt3m1[2]);
            co[7] = pt2m1[2] * pt3m1[0];
            co[6] = pt2m1[1] * pt3m1[2];
            co[5] = -(pt2m1[2] * pt3m1[1]);
            co[1] = co[5] + co[6];
            co[2] = co[7] + co[8];
            co[3] = co[9] + co[10];
            co[4] = 1 / System.Math.Sqrt(Power(co[1], 2) + Power(co[2], 2) + Power(co[3], 2));
            dirNV[0] = co[4] * co[1];
            dirNV[1] = co[4] * co[2];
            dirNV[2] = co[4] * co[3];
            return dirNV;
        }

        private double Power(double a, double b)
        {
            return System.Math.Pow(a, b);
        }


        /// <summary>
        /// Returns the braced lines of the first section whose trimmed header starts with itemHead,
        /// and an empty list when the file or the header is absent. The match is by prefix, so
        /// "#DSLoad" would also match the "#DSLoadTypes" line written before it.
        /// </summary>
        public static List<string> GetFemmItemsList(string femmFile, string itemHead)
        {
            List<string> lst = new List<string>();
            if (!System.IO.File.Exists(femmFile))
            {
                return lst;
            }
            using (StreamReader r = new StreamReader(femmFile))
            {
                string l;
                while (true)
                {
                    l = r.ReadLine();
                    if (l == null)
                    {   // konec datoteke
                        r.Close();
                        return lst;
                    }
                    if (l.Trim().StartsWith(itemHead))
                    {
                        break;
                    }
                }

                // Blank lines are skipped, and the first line that does not start with '{' ends
                // the section.
                while (true)
                {
                    l = r.ReadLine().Trim();
                    if (l == string.Empty)
                    {
                        continue;
                    }

                    // Only braced item lines, such as those of XCSystem or XDBLoadType, are
                    // collected; a section of comma lists like BCDisp stops at its first item and
                    // returns an empty list.
                    if (l.StartsWith("{") == false)
                    {
                        break; //iz zanke
                    }
                    lst.Add(l);
                }
                r.Close();
                return lst;
            }
        }


        /// <summary>
        /// Določi max ID podpovršine v EFaceSetItemList množici v geometrijski datoteki
        /// </summary>
        /// <param name="femmGeoFile"></param>
        /// <returns></returns>
        public static int GetFemmMaxSurfaceId(string femmGeoFile)
        {
            int result = 0;

            if (!System.IO.File.Exists(femmGeoFile))
            {
                return result;
            }
            using (StreamReader r = new StreamReader(femmGeoFile))
            {
                string l;
                while (true)
                {
                    l = r.ReadLine();
                    if (l == null)
                    {   // konec datoteke
                        r.Close();
                        return result;
                    }
                    if (l.Trim().StartsWith("#SEFaces"))
                    {
                        break;
                    }
                }

                AttributeReader ar = new AttributeReader(l);
                result = ar.GetIntValueByKey("MaxSurfaceId");
                return result;
            }
        }

        #endregion Public methods

    }
}
