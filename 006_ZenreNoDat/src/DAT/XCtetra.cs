/*
 * Represents a tetrahedral solid read from a CTETRA record and maps grid IDs to a face number. It
 * accepts the four-corner and ten-node forms, and the node count decides both the node list and
 * the element type string.
 */
using ZenreNo.Dat.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNo.Dat.DAT
{
    class XCtetra : XElement
    {
        /// <summary>
        /// Local node positions of the four faces; a returned face number is the set's position
        /// plus one.
        /// </summary>
        static HashSet<int>[] _faceNodes = { 
            new HashSet<int>{ 0, 1, 2 },
            new HashSet<int>{ 0, 3, 1 },
            new HashSet<int>{ 1, 3, 2 },
            new HashSet<int>{ 2, 3, 0 }};

        private int _EID;
        private int _PID;
        private int _G1;
        private int _G2;
        private int _G3;
        private int _G4;
        private int _G5;
        private int _G6;
        private int _G7;
        private int _G8;
        private int _G9;
        private int _G10;
        private int _numOfNodes;
        private int[] _nodes;
        private string _femmElType;

        public override int EID { get { return _EID; } }
        public override int PID { get { return _PID; } }
        public override int NumNodes { get { return _numOfNodes; } }
        public override int[] Nodes { get { return _nodes; } }
        public override string FemmElType { get { return _femmElType; } }

        public XCtetra(DataRecord record)
        {
            // Corners come from fields 3–6 and G5, G6 from fields 7–8. G7–G10 come from fields
            // 9–12 and are read only when the record has more than 10 fields. Each positive ID
            // beyond the corners adds one, so a record with all ten IDs counts 10.
            _numOfNodes = 4;
            _EID = record.FieldToInt(1);
            _PID = record.FieldToInt(2);
            _G1 = record.FieldToInt(3);
            _G2 = record.FieldToInt(4);
            _G3 = record.FieldToInt(5);
            _G4 = record.FieldToInt(6);
            _G5 = record.FieldToInt(7);
            if (_G5 > 0) _numOfNodes++;
            _G6 = record.FieldToInt(8);
            if (_G6 > 0) _numOfNodes++;
            if (record.NumFields > 10)
            {
                _G7 = record.FieldToInt(9);
                if (_G7 > 0) _numOfNodes++;
                _G8 = record.FieldToInt(10);
                if (_G8 > 0) _numOfNodes++;
                _G9 = record.FieldToInt(11);
                if (_G9 > 0) _numOfNodes++;
                _G10 = record.FieldToInt(12);
                if (_G10 > 0) _numOfNodes++;
            }

            // Currently supporting only up to 10-node CTETRAs
            if (_numOfNodes != 4 && _numOfNodes != 10)
            {
                ImpLog.AddErrorEx("The CTETRA element " + _EID + " has unsupported number of nodes: " + _numOfNodes + ".");
            }

            if (_numOfNodes == 4)
            {
                _nodes = new int[] { _G1, _G2, _G3, _G4 };
            }
            else if (_numOfNodes == 10)
            {
                _nodes = new int[] { _G1, _G2, _G3, _G4, _G5, _G6, _G7, _G8, _G9, _G10 };
            }

            if (_numOfNodes == 4)
            {
                _femmElType = "TTH4S";
            }
            else if (_numOfNodes == 10)
            {
                _femmElType = "TTH10S";
            }

        }

        /// <summary>
        /// Maps each grid ID to its position in Nodes and leaves -1 when the ID is absent; -1 is in
        /// no face set. The result is the first face, numbered from 1, that passes the test below,
        /// or -1.
        /// </summary>
        public override int GetFaceIdFromNodeIds(int nodeId1, int nodeId2)
        {
            int localNodeId1 = -1;
            int localNodeId2 = -1;
            for (int i = 0; i < _nodes.Length; i++)
            {
                if (_nodes[i] == nodeId1)
                {
                    localNodeId1 = i;
                }
                else if (_nodes[i] == nodeId2)
                {
                    localNodeId2 = i;
                }
            }

            for (int i = 0; i < _faceNodes.Length; i++)
            {
                if (_faceNodes[i].Contains(localNodeId1)
                    && !_faceNodes[i].Contains(localNodeId2))
                {
                    return i + 1;
                }
            }
            return -1;
        }
    }
}
