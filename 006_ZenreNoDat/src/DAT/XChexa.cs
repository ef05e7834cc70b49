/*
 * Represents an eight-node hexahedral solid read from a CHEXA record and maps a pair of its grid
 * IDs to a face number. Up to twenty grid IDs are read, but only the eight corners become the
 * element's node list.
 */
using ZenreNo.Dat.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNo.Dat.DAT
{
    class XChexa : XElement
    {
        /// <summary>
        /// Each set lists the local corner positions (0 to 7) of one face; the face number returned
        /// is the set's position plus one.
        /// </summary>
        static HashSet<int>[] _faceNodes = {
            new HashSet<int>{ 0, 1, 2, 3 },
            new HashSet<int>{ 4, 7, 6, 5 },
            new HashSet<int>{ 0, 4, 5, 1 },
            new HashSet<int>{ 1, 5, 6, 2 },
            new HashSet<int>{ 2, 6, 7, 3 },
            new HashSet<int>{ 3, 7, 4, 0 }};

        private int _EID;
        private int _PID;
        private int[] _G;
        private int _numOfNodes;
        private int[] _nodes;
        private string _femmElType;

        public override int EID { get { return _EID; } }
        public override int PID { get { return _PID; } }
        public override int NumNodes { get { return _numOfNodes; } }
        public override int[] Nodes { get { return _nodes; } }
        public override string FemmElType { get { return _femmElType; } }

        public XChexa(DataRecord record)
        {
            _numOfNodes = 8;
            _EID = record.FieldToInt(1);
            _PID = record.FieldToInt(2);
            // Fields read here: G1–G8 from fields 3–10, G9–G12 from fields 11–14, G13–G16 from
            // fields 19–22 and G17–G20 from fields 15–18. The last eight are read only when the
            // record has enough fields, and each positive value adds one to the node count.
            _G = new int[20];
            for (int i = 0; i < 8; i++)
            {
                _G[i] = record.FieldToInt(i + 3);
            }
            // Next 4 gridPoints
            for (int i = 8; i < 12; i++)
            {
                _G[i] = record.FieldToInt(i + 3);
                if (_G[i] > 0) _numOfNodes++;
            }
            // Next 4 grid points - optionally present
            for (int i = 12; i < 16; i++)
            {
                int v = (i + 4) + 3;
                if (record.NumFields > v)
                {
                    _G[i] = record.FieldToInt(v);
                    if (_G[i] > 0) _numOfNodes++;
                }
            }
            // Final up to 4 grid points - optionally present
            for (int i = 16; i < 20; i++)
            {
                int v = (i - 4) + 3;
                if (record.NumFields > v)
                {
                    _G[i] = record.FieldToInt(v);
                    if (_G[i] > 0) _numOfNodes++;
                }
            }

            // Any count other than 8 is reported, yet the element is still built from its eight
            // corners with type HXH8S.
            if (_numOfNodes != 8)
            {
                ImpLog.AddErrorEx("The CHEXA element " + _EID + " has unsupported number of nodes: " + _numOfNodes + ".");
            }

            _nodes = new int[8];
            for (int i = 0; i < 8; i++)
            {
                _nodes[i] = _G[i];
            }

            _femmElType = "HXH8S";
        }

        /// <summary>
        /// Looks up both grid IDs among all twenty stored positions. Midside positions 8 and above
        /// belong to no face set, so only corner matches lead to a face. Example: corners at
        /// positions 0 and 1 are both in faces 1 and 3, and the first, 1, is returned; -1 means no
        /// face holds both.
        /// </summary>
        public override int GetFaceIdFromNodeIds(int nodeId1, int nodeId2)
        {
            int localNodeId1 = -1; 
            int localNodeId2 = -1;
            for (int i = 0; i < _G.Length; i++)
            {
                if (_G[i] == nodeId1)
                {
                    localNodeId1 = i;
                }
                else if (_G[i] == nodeId2)
                {
                    localNodeId2 = i;
                }
            }

            for (int i = 0; i < _faceNodes.Length; i++)
            {
                if (_faceNodes[i].Contains(localNodeId1)
                    && _faceNodes[i].Contains(localNodeId2))
                {
                    return i + 1;
                }
            }
            return -1; 
        }
    }
}
