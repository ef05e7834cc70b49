/*
 * Loads a NASTRAN input deck into in-memory collections, one per entry type, some keyed by ID and
 * some plain lists. Read drives the whole process. ReadModel clears the previous contents, loads
 * all lines and splits the deck at CEND and BEGIN BULK. It then parses the case control section
 * into subcases and passes each bulk data record to an Add method that builds the matching entry
 * object. After parsing, materials are sorted and renumbered from 1, and solid properties are
 * pointed at the new numbers. The collections are created once in the constructor and only emptied
 * afterwards, so references handed out by the properties stay tied to this model across reads.
 */
using ZenreNo.Dat.Util;
using System;
using System.Collections.Generic;
using System.IO;

namespace ZenreNo.Dat.DAT
{
    /// <summary>
    /// Structure storing the model represented in the NASTRAN input file
    /// </summary>
    class Model
    {
        /// <summary>
        /// Holds the raw deck only while a read is in progress; it is set to null afterwards so the
        /// text is not kept alongside the parsed model.
        /// </summary>
        private string[] _allLines;

        private List<XCommandSubcase> _subCases;
        private List<XParam> _parameters;
        /// <summary>
        /// Coordinate systems of all three CORD2 kinds share one ID space here, and Dictionary.Add
        /// throws on a repeated ID.
        /// </summary>
        private Dictionary<int, XCSystem> _coordinateSystems;
        /// <summary>
        /// Grids and elements are keyed by their IDs and Dictionary.Add throws on a repeated ID, so
        /// duplicate GRID or element numbers abort the read, including a CTETRA and a CHEXA that
        /// share an EID.
        /// </summary>
        private Dictionary<int, XGrid> _nodes;
        private Dictionary<int, XElement> _elements;
        private List<XPsolid> _solidProperties;
        private List<XMat1> _materials;
        private List<XSpc> _spcs;
        private List<XSpc1> _spcs1;
        private List<XSpcAdd> _scpAdd;
        private List<XSpcd> _spcsd;
        private List<XForce> _forces;
        private List<XMoment> _moments;
        private List<XPload4> _pLoads4;
        private List<XAccel1> _accel1;
        private List<XGrav> _grav;
        private List<XRforce> _rforce;
        private List<XLoad> _loads;
        private List<XRbe2> _rbe2s;
        private List<XRbe3> _rbe3s;

        public Dictionary<int, XCSystem> CoordinateSystems { get { return _coordinateSystems; } }
        public Dictionary<int, XGrid> Nodes { get { return _nodes; } }
        public Dictionary<int, XElement> Elements { get { return _elements; } }
        public List<XPsolid> SolidProperties { get { return _solidProperties; } }
        public List<XMat1> Materials { get { return _materials; } }
        public List<XCommandSubcase> Subcases { get { return _subCases; } }
        public List<XSpc> Spcs { get { return _spcs; } }
        public List<XSpc1> Spcs1 { get { return _spcs1; } }
        public List<XSpcAdd> SpcAdd { get { return _scpAdd; } }
        public List<XSpcd> Spcsd { get { return _spcsd; } }
        public List<XForce> Forces { get { return _forces; } }
        public List<XMoment> Moments { get { return _moments; } }
        public List<XPload4> Ploads4 { get { return _pLoads4; } }
        public List<XAccel1> Accel1 { get { return _accel1; } }
        public List<XGrav> Grav { get { return _grav; } }
        public List<XRforce> Rforce { get { return _rforce; } }
        public List<XLoad> Loads { get { return _loads; } }
        public List<XRbe2> Rbe2s { get { return _rbe2s; } }
        public List<XRbe3> Rbe3s { get { return _rbe3s; } }

        /// <summary>
        /// Parses the file and post-processes materials. On any exception the model is emptied by
        /// Clear before the exception is passed on, so a failed read leaves no partially filled
        /// collections. The import log is written in the finally block after success and failure
        /// alike.
        /// </summary>
        public void Read(string fileName)
        {
            try
            {
                ReadModel(fileName);
                _allLines = null;
                // Renumbering must follow the complete bulk read because it needs every MAT1 and
                // PSOLID; it can throw as well, which also triggers the clear.
                SortAndRenumberMaterials();
            }
            catch (Exception ex)
            {
                Clear();
                throw ex;
            }
            finally
            {
                ImpLog.WriteToFile();
            }
        }

        public Model()
        {
            _allLines = null;
            _subCases = new List<XCommandSubcase>();
            _parameters = new List<XParam>();
            _coordinateSystems = new Dictionary<int, XCSystem>();
            _nodes = new Dictionary<int, XGrid>();
            _elements = new Dictionary<int, XElement>();
            _solidProperties = new List<XPsolid>();
            _materials = new List<XMat1>();
            _spcs = new List<XSpc>();
            _spcs1 = new List<XSpc1>();
            _scpAdd = new List<XSpcAdd>();
            _spcsd = new List<XSpcd>();
            _forces = new List<XForce>();
            _moments = new List<XMoment>();
            _pLoads4 = new List<XPload4>();
            _accel1 = new List<XAccel1>();
            _grav = new List<XGrav>();
            _rforce = new List<XRforce>();
            _loads = new List<XLoad>();
            _rbe2s = new List<XRbe2>();
            _rbe3s = new List<XRbe3>();
        }

        private void ReadModel(string fileName)
        {
            // Clear
            Clear();
            _allLines = File.ReadAllLines(fileName);

            // Read case control statements
            int i = 0;
            int endIx = -1;
            int bulkId = -1;

            string line;
            // If no line begins with BEGIN BULK, indexing runs past the array and throws
            // IndexOutOfRangeException, which Read turns into a cleared model.
            do
            {
                line = _allLines[i++].ToUpperInvariant();
                if (line.StartsWith("CEND"))
                {
                    endIx = i;
                }
            } while (line.StartsWith("BEGIN BULK") == false);
            bulkId = i;
            // Without a CEND line no case control is read, so Subcases stays empty.
            if (endIx > 0)
            {
                ReadCaseControlCommands(_allLines, endIx, bulkId - 2);
            }
            // Just read 'em all
            ReadBulkDataEntries(_allLines, bulkId);
        }

        /// <summary>
        /// endLineId is inclusive. Commands before the first subcase header go into a root subcase.
        /// SubcaseCommandsReader receives i by reference, and the loop below continues from
        /// wherever it leaves i.
        /// </summary>
        private void ReadCaseControlCommands(string[] lines, int startLineId, int endLineId)
        {
            int i = startLineId;
            // Read and enter first mandatory piece
            XCommandSubcase rootSubcase = new XCommandSubcase();
            SubcaseCommandsReader.ReadSubcaseCommands(lines, ref i, endLineId, ref rootSubcase);
            // The root block becomes a subcase of its own only when it names both a LOAD and an
            // SPC set.
            if (rootSubcase.Load != null && rootSubcase.Spc != null)
                _subCases.Add(rootSubcase);

            // Each remaining block begins with a header line that is parsed for the subcase
            // number. The new subcase first inherits the root's title, subtitle, label, SPC and
            // LOAD as clones, and then its own commands are read into it.
            while (i <= endLineId)
            {
                string str = lines[i];
                XCommandSubcase subCase = new XCommandSubcase(str);
                subCase.CopyFrom(rootSubcase);
                i++;
                SubcaseCommandsReader.ReadSubcaseCommands(lines, ref i, endLineId, ref subCase);
                _subCases.Add(subCase);
            }
            // Guarantees at least one subcase: when the root lacked LOAD or SPC and no header
            // followed it, the root is added anyway.
            if (_subCases.Count == 0)
            {
                _subCases.Add(rootSubcase);
            }
        }

        /// <summary>
        /// Reads records one after another from startLineId; DataRecordReader advances currId
        /// through the lines, so each call returns the next record, and the loop stops at ENDDATA.
        /// </summary>
        private void ReadBulkDataEntries(string[] lines, int startLineId)
        {
            int currId = startLineId;
            DataRecord record;
            while (true)
            {
                record = DataRecordReader.ReadNextDataRecord(_allLines, ref currId);
                // A null record means the lines ran out before ENDDATA; this is reported through
                // ImpLog.AddErrorEx.
                if (record == null)
                {
                    ImpLog.AddErrorEx("The bulk data entries do not end with ENDDATA.");
                }
                if (record.Type == DataRecordType.ENDDATA)
                {
                    break;
                }
                switch (record.Type)
                {
                    case DataRecordType.NOTSUPPORTED:
                        // The first field holds the entry name. It is used as the key, so each
                        // unsupported name is warned about only once, and it also appears in the
                        // message.
                        string text = record.FieldFirst();
                        ImpLog.AddWarningOnce(text, "The " + text + " data record type is not supported and will be ignored.");
                        break;

                    case DataRecordType.PARAM:
                        AddPARAM(record);
                        break;

                    case DataRecordType.CORD2R:
                        AddCORD2R(record);
                        break;

                    case DataRecordType.CORD2C:
                        AddCORD2C(record);
                        break;

                    case DataRecordType.CORD2S:
                        AddCORD2S(record);
                        break;

                    case DataRecordType.GRID:
                        AddGRID(record);
                        break;

                    case DataRecordType.CTETRA:
                        AddCTETRA(record);
                        break;

                    case DataRecordType.CHEXA:
                        AddCHEXA(record);
                        break;

                    case DataRecordType.PSOLID:
                        AddPSOLID(record);
                        break;

                    case DataRecordType.MAT1:
                        AddMAT1(record);
                        break;

                    case DataRecordType.SPC:
                        AddSPC(record);
                        break;

                    case DataRecordType.SPC1:
                        AddSPC1(record);
                        break;

                    case DataRecordType.SPCADD:
                        AddSPCADD(record);
                        break;

                    case DataRecordType.SPCD:
                        AddSPCD(record);
                        break;

                    case DataRecordType.FORCE:
                        AddFORCE(record);
                        break;

                    case DataRecordType.PLOAD4:
                        AddPLOAD4(record);
                        break;

                    case DataRecordType.ACCEL1:
                        AddACCEL1(record);
                        break;

                    case DataRecordType.GRAV:
                        AddGRAV(record);
                        break;

                    case DataRecordType.RFORCE:
                        AddRFORCE(record);
                        break;

                    case DataRecordType.LOAD:
                        AddLOAD(record);
                        break;

                    case DataRecordType.RBE2:
                        AddRBE2(record);
                        break;

                    case DataRecordType.RBE3:
                        AddRBE3(record);
                        break;

                    // Record types without a case here are skipped with no log entry.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Type codes passed to XCSystem are 0 for CORD2R, 1 for CORD2C and 3 for CORD2S.
        /// </summary>
        private void AddCORD2R(DataRecord record)
        {
            XCSystem cs = new XCSystem(0, record);
            // Add or update coordinate system
            _coordinateSystems.Add(cs.Id, cs);
        }

        private void AddCORD2C(DataRecord record)
        {
            XCSystem cs = new XCSystem(1, record);
            // Add or update coordinate system
            _coordinateSystems.Add(cs.Id, cs);
        }

        private void AddCORD2S(DataRecord record)
        {
            XCSystem cs = new XCSystem(3, record);
            // Add or update coordinate system
            _coordinateSystems.Add(cs.Id, cs);
        }

        private void AddPARAM(DataRecord record)
        {
            XParam par = new XParam(record);
            _parameters.Add(par);
        }

        private void AddGRID(DataRecord record)
        {
            XGrid node = new XGrid(record);
            _nodes.Add(node.ID, node);
        }

        private void AddCTETRA(DataRecord record)
        {
            XCtetra cte = new XCtetra(record);
            _elements.Add(cte.EID, cte);
        }

        private void AddCHEXA(DataRecord record)
        {
            XChexa che = new XChexa(record);
            _elements.Add(che.EID, che);
        }

        private void AddPSOLID(DataRecord record)
        {
            XPsolid psolid = new XPsolid(record);
            _solidProperties.Add(psolid);
        }

        private void AddMAT1(DataRecord record)
        {
            XMat1 mat = new XMat1(record);
            _materials.Add(mat);
        }

        private void AddSPC(DataRecord record)
        {
            XSpc spc = new XSpc(record);
            _spcs.Add(spc);
        }

        private void AddSPC1(DataRecord record)
        {
            XSpc1 spc1 = new XSpc1(record);
            _spcs1.Add(spc1);
        }

        private void AddSPCADD(DataRecord record)
        {
            XSpcAdd spcadd = new XSpcAdd(record);
            _scpAdd.Add(spcadd);
        }

        private void AddSPCD(DataRecord record)
        {
            XSpcd spcd = new XSpcd(record);
            _spcsd.Add(spcd);
        }

        private void AddFORCE(DataRecord record)
        {
            XForce force = new XForce(record);
            _forces.Add(force);
        }

        private void AddMOMENT(DataRecord record)
        {
            XMoment moment = new XMoment(record);
            _moments.Add(moment);
        }

        private void AddPLOAD4(DataRecord record)
        {
            XPload4 p = new XPload4(record);
            _pLoads4.Add(p);
        }

        private void AddACCEL1(DataRecord record)
        {
            XAccel1 a = new XAccel1(record);
            _accel1.Add(a);
        }

        private void AddLOAD(DataRecord record)
        {
            XLoad l = new XLoad(record);
            _loads.Add(l);
        }

        private void AddRFORCE(DataRecord record)
        {
            XRforce f = new XRforce(record);
            _rforce.Add(f);
        }

        private void AddGRAV(DataRecord record)
        {
            XGrav g = new XGrav(record);
            _grav.Add(g);
        }

        private void AddRBE2(DataRecord record)
        {
            XRbe2 r = new XRbe2(record);
            _rbe2s.Add(r);
        }

        private void AddRBE3(DataRecord field)
        {
            XRbe3 rbe3 = new XRbe3(field);
            _rbe3s.Add(rbe3);
        }

        /// <summary>
        /// Renumber the materials, so they have always nice order
        /// </summary>
        private void SortAndRenumberMaterials()
        {
            // New numbers follow list order, so the order XMat1.CompareXMat1 produces decides
            // which material becomes 1.
            _materials.Sort(XMat1.CompareXMat1);
            RenumberMaterials();
        }

        /// <summary>
        /// Gives materials consecutive IDs from 1 in list order and rewrites each PSOLID material
        /// reference through a map keyed by the old MID. Example: materials ordered MID 10, 3, 7
        /// become 1, 2, 3, and a PSOLID with MID 7 is set to 3.
        /// </summary>
        private void RenumberMaterials()
        {
            Dictionary<int, int> oldToNewIds = new Dictionary<int, int>();
            int newid = 1;
            foreach (XMat1 mat in _materials)
            {
                // The map entry is added before SetNewMatId, so its key is the MID read from the
                // deck; a repeated MID makes Dictionary.Add throw.
                oldToNewIds.Add(mat.MID, newid);
                mat.SetNewMatId(newid);
                newid++;
            }
            foreach (XPsolid prop in _solidProperties)
            {
                // A PSOLID naming a MID with no MAT1 throws KeyNotFoundException here. This runs
                // before the empty-list check, so any PSOLID in a deck without materials throws.
                int newMatId = oldToNewIds[prop.MID];
                prop.SetNewMatId(newMatId);
            }
            int mc = _materials.Count;
            if (mc == 0)
            {
                // No materials in the model
                return;
            }
            // Checks that the list now runs from 1 to its count, so three materials must end with
            // MID 3; otherwise the read fails.
            if (_materials[0].MID != 1
                || _materials[mc - 1].MID != mc)
            {
                throw new Exception("Bad material numbering.");
            }
        }
        /// <summary>
        /// Empties each collection in place instead of replacing it, so objects returned by the
        /// properties stay valid. Runs at the start of every read and again after a failed one.
        /// </summary>
        private void Clear()
        {
            _allLines = null;
            _subCases.Clear();
            _parameters.Clear();
            _coordinateSystems.Clear();
            _nodes.Clear();
            _elements.Clear();
            _solidProperties.Clear();
            _materials.Clear();
            _spcs.Clear();
            _spcs1.Clear();
            _scpAdd.Clear();
            _spcsd.Clear();
            _forces.Clear();
            _moments.Clear();
            _pLoads4.Clear();
            _accel1.Clear();
            _grav.Clear();
            _rforce.Clear();
            _loads.Clear();
            _rbe2s.Clear();
            _rbe3s.Clear();
        }
    }
}
