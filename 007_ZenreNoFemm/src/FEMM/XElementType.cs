/*
 * Turns an element type code into the geometry data used elsewhere: family code, node count, a
 * node fix bitmask, and the table of faces to integrate, given as rows of 1-based local node
 * numbers. Configure is the only place that fills these fields, and Vcitaj and Clone both call it
 * after setting Code, so Faces stays null until one of them has run. ApplyFaceMap can then reorder
 * the face rows, and NumOfFaces and NumOfFaceNodes report the size of the table.
 */
using System;
using System.Linq;

namespace ZenreNo.Femm.FEMM
    {
    public class XElementType
        {
        private const int FamilyCodeTrilateral = 13;
        private const int FamilyCodeQuadrilateral = 14;
        private const int FamilyCodeTetrahedron = 44;
        private const int FamilyCodeHexahedron = 68; // 68 - 8nodes hexahedon

        public int Id;
        public string Code; // TRL3SH, QDL4SH, QDL4P, TTH4, TTH10ref, HXH8SH, 

        public int FamilyCode; // 13-trilateral; 14-quadrilateral; 44-tetrahedron
        public int NumNodes;
        /// <summary>
        /// Bitmask in the scheme of XNode.IsDofBitSet, where dof idof uses bit idof-1: 56 = 8+16+32
        /// flags dofs 4, 5 and 6, and 60 also flags dof 3.
        /// </summary>
        public int NodeFixCode;

        public int[,] Faces; // face list to integrate, local node numbers
        private int[,] GraphicFaces;

        public XElementType() { }

        // create string from attributes for the working file
        public string DataString()
            {
            return "{Id=" + this.Id + "; Code=" + this.Code + "}";
            }

        /// <summary>
        /// Copies only Id and Code and rebuilds everything else through Configure, so a face order
        /// changed by ApplyFaceMap is not carried into the copy.
        /// </summary>
        public XElementType Clone()
            {
            XElementType eltyp = new XElementType();
            eltyp.Id = this.Id;
            eltyp.Code = this.Code;
            eltyp.Configure();
            return eltyp;
            }

        /// <summary>
        /// Reads the Id and Code attributes, then derives all geometry from Code; an unknown code
        /// throws here.
        /// </summary>
        internal void Vcitaj(string dataline)
            {
            AttributeReader ar = new AttributeReader(dataline);
            this.Id = ar.GetIntValueByKey("Id");
            this.Code = ar.GetValueByKey("Code");
            this.Configure();
            }


        public void Configure()
            {
            // Branches are chosen by prefix. The TRL3 and QDL4 branches then demand an exact code,
            // while any code that begins with TTH4, TTH10 or HXH8 is accepted, "TTH10ref" for
            // example.
            if (this.Code.StartsWith("TRL3"))
                {
                this.FamilyCode = FamilyCodeTrilateral;
                this.NumNodes = 3;
                this.GraphicFaces = new int[,] { { 1, 2, 3 } };
                switch(this.Code)
                    {
                    case "TRL3SH":
                        this.NodeFixCode = 0; 
                        // The second row repeats the same three nodes in reverse winding order.
                        this.Faces = new int[,] { { 1, 2, 3 }, { 1, 3, 2 } };
                        break;
                    default:
                        throw (new Exception("Bad element type Code."));
                    }
                }
            else if (this.Code.StartsWith("QDL4"))
                {
                this.FamilyCode = FamilyCodeQuadrilateral;
                this.NumNodes = 4;
                this.GraphicFaces = new int[,] { { 1, 2, 3, 4 } };
                switch(this.Code)
                    {
                    case "QDL4P":
                        this.NodeFixCode = 60;
                        // These faces are the four edges given as node pairs, so NumOfFaceNodes
                        // returns 2 for this type.
                        this.Faces = new int[,] { { 1, 2 }, { 2, 3 }, { 3, 4 }, { 4, 1 } };
                        break;
                    case "QDL4SH":
                        this.NodeFixCode = 0;
                        this.Faces = new int[,] { { 1, 2, 3, 4 }, { 1, 4, 3, 2 } };
                        break;
                    default:
                        throw (new Exception("Bad element type Code."));
                    }
                }
            else if (this.Code.StartsWith("TTH4"))
                {
                this.FamilyCode = FamilyCodeTetrahedron;
                this.NumNodes = 4;
                this.GraphicFaces = new int[,] { { 1, 3, 2 }, { 1, 2, 4 }, { 2, 3, 4 }, { 3, 1, 4 } };
                this.NodeFixCode = 56;
                this.Faces = new int[,] { { 1, 3, 2 }, { 1, 2, 4 }, { 2, 3, 4 }, { 3, 1, 4 } };
                }
            else if (this.Code.StartsWith("TTH10"))
                {
                this.FamilyCode = FamilyCodeTetrahedron;
                this.NumNodes = 10;
                this.GraphicFaces = new int[,] { { 1, 3, 2 }, { 1, 2, 4 }, { 2, 3, 4 }, { 3, 1, 4 } };
                this.NodeFixCode = 56;
                // Each row begins with the same three corner numbers as the matching TTH4 face,
                // followed by three node numbers between 5 and 10.
                this.Faces = new int[,] { { 1, 3, 2, 5, 7, 6 }, { 1, 2, 4, 8, 5, 9 }, { 2, 3, 4, 9, 6, 10 }, { 3, 1, 4, 10, 7, 8 } };
                }
            else if (this.Code.StartsWith("HXH8"))
                {
                this.FamilyCode = FamilyCodeHexahedron;
                this.NumNodes = 8;
                this.GraphicFaces = new int[,] { { 1, 4, 3, 2}, { 5, 6, 7, 8 }, { 1, 2, 6, 5 }, { 2, 3, 7, 6 }, { 3, 4, 8, 7 }, { 4, 1, 5, 8 } };
                this.NodeFixCode = 56;
                this.Faces = new int[,] { { 1, 4, 3, 2}, { 5, 6, 7, 8 }, { 1, 2, 6, 5 }, { 2, 3, 7, 6 }, { 3, 4, 8, 7 }, { 4, 1, 5, 8 } };
                }
            else
                {
                // Any code without one of the five known prefixes ends here.
                throw (new Exception("Bad element type Code."));
                }
            }

        public void ApplyFaceMap(int[] facemap)
            {
            // Row i of the new table is the old row facemap[i], counted from 1, so facemap needs
            // at least NumOfFaces entries, each in 1..NumOfFaces. Example on TRL3SH: facemap {2,
            // 1} gives rows {1,3,2} and {1,2,3}. A repeated entry copies that row twice, and the
            // row count never changes.
            int nrows = this.Faces.GetLength(0);
            int ncols = this.Faces.GetLength(1);
            int[,] fmap = new int[nrows, ncols];
            for(int i=0; i<nrows; i++)
                {
                for (int j = 0; j < ncols; j++)
                    {
                    fmap[i, j] = this.Faces[facemap[i]-1, j];
                    }
                }
            this.Faces = fmap;
            }
        
        /// <summary>
        /// Both sizes are read from Faces, so Configure must have run first.
        /// </summary>
        public int NumOfFaces()
            {
            return (this.Faces.GetLength(0));
            }

        public int NumOfFaceNodes()
            {
            return (this.Faces.GetLength(1));
            }

        }
    }
