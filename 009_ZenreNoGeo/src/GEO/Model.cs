/*
 * Loads a line-based model file into lists and dictionaries of nodes, elements, materials,
 * coordinate systems, constraints, loads and single-valued settings. Read clears the model, loads
 * all lines and hands them to ReadCommands. ReadCommands takes one DataRecord at a time from
 * DataRecordReader and sends it by type to a Process method. ACTSET records update a shared
 * XActset whose current EG, MP and CS values are stamped onto later EL, DND and FND records, so
 * record order in the file decides which group, material and coordinate system each entity gets.
 * On any exception the model is emptied again, and ImpLog.WriteToFile runs on both outcomes.
 */
using ZenreNo.Femm;
using ZenreNo.Geo.Util;
using System;
using System.Collections.Generic;
using System.IO;

namespace ZenreNo.Geo.GEO
{
    ///<summary>
    /// A class for containing model information
    ///</summary>
    internal class Model
    {
        #region Fields        
        /// <summary>
        /// Holds the raw file lines only while a read is in progress; ReadCommands walks it by
        /// index and Read sets it back to null afterwards.
        /// </summary>
        private string[] _allLines;

        /// <summary>
        /// Current ACTSET values; Clear replaces it with a fresh XActset so values from a previous
        /// read do not carry into the next one.
        /// </summary>
        private XActset _activeSets;

        /// <summary>
        /// Element groups keyed by group number; ProcessEL looks up the active EG here, so an
        /// EGROUP record must come before the elements that use it.
        /// </summary>
        private Dictionary<int, XEgroup> _eGroups;

        /// <summary>
        /// Keyed by CSMATRX id; Dictionary.Add throws on a repeated id, which Read turns into a
        /// cleared model.
        /// </summary>
        private Dictionary<int, CoordinateSystem> _coordninateSystems;

        /// <summary>
        /// One XMprop per material set number; later MPROP records with the same number are merged
        /// into the first one.
        /// </summary>
        private Dictionary<int, XMprop> _materials;

        private List<XNd> _nodes;

        private List<XEl> _elements;

        /// <summary>
        /// Distinct element types among the accepted elements, so the set never holds NOTSUPPORTED.
        /// </summary>
        private HashSet<FemmElType> _femmElTypes;

        private List<XDnd> _dnds;

        private List<XFnd> _fnds;

        private List<XAcel> _acels;

        /// <summary>
        /// CGLOC, TREF and TOFFSET are single-valued: each new record replaces the previous one,
        /// and the field stays null when the file has none.
        /// </summary>
        private XCgloc _cgLoc;

        private List<XCgomega> _cgOmega;

        private List<XDcgomega> _dcgOmega;

        private XTref _tref;

        private XToffset _toffset;

        private List<XNtnd> _ntnd;

        #endregion

        #region Properties
        /// <summary>
        /// The properties return the live collections rather than copies, so callers that modify
        /// them change the model itself.
        /// </summary>
        public List<XNd> Nodes
        {
            get
            {
                return this._nodes;
            }
        }

        public HashSet<FemmElType> FemmElTypes
        {
            get
            {
                return this._femmElTypes;
            }
        }

        public List<XEl> Elements
        {
            get
            {
                return this._elements;
            }
        }

        public Dictionary<int, CoordinateSystem> CoordninateSystems
        {
            get
            {
                return this._coordninateSystems;
            }
        }

        public Dictionary<int, XMprop> Materials
        {
            get
            {
                return this._materials;
            }
        }

        public List<XDnd> Dnds
        {
            get
            {
                return this._dnds;
            }
        }

        public List<XFnd> Fnds
        {
            get
            {
                return this._fnds;
            }
        }

        public List<XAcel> Acels
        {
            get
            {
                return this._acels;
            }
        }

        public XCgloc Cgloc
        {
            get
            {
                return this._cgLoc;
            }
        }

        public List<XCgomega> Cgomega
        {
            get
            {
                return this._cgOmega;
            }
        }

        public List<XDcgomega> Dcgomega
        {
            get
            {
                return this._dcgOmega;
            }
        }

        public XTref Tref
        {
            get
            {
                return this._tref;
            }
        }

        public XToffset Toffset
        {
            get
            {
                return this._toffset;
            }
        }

        public List<XNtnd> Ntnd
        {
            get
            {
                return this._ntnd;
            }
        }

        #endregion

        /// <summary>
        /// Starts with empty collections and null single records, the same state Clear leaves
        /// behind.
        /// </summary>
        internal Model()
        {
            this._allLines = null;
            this._activeSets = new XActset();
            this._eGroups = new Dictionary<int, XEgroup>();
            this._coordninateSystems = new Dictionary<int, CoordinateSystem>();
            this._materials = new Dictionary<int, XMprop>();
            this._nodes = new List<XNd>();
            this._elements = new List<XEl>();
            this._femmElTypes = new HashSet<FemmElType>();
            this._dnds = new List<XDnd>();
            this._fnds = new List<XFnd>();
            this._acels = new List<XAcel>();
            this._cgLoc = null;
            this._cgOmega = new List<XCgomega>();
            this._dcgOmega = new List<XDcgomega>();
            this._tref = null;
            this._toffset = null;
            this._ntnd = new List<XNtnd>();
        }

        /// <summary>
        /// On failure the partial model is cleared before the exception is rethrown, so callers see
        /// either a fully read model or an empty one; the finally block writes the log in both
        /// cases.
        /// </summary>
        internal void Read(string fileName)
        {
            try
            {
                this.ReadModel(fileName);
                this.FinalizeAll();
                // The raw lines are released once every record has been processed.
                this._allLines = null;
            }
            catch (Exception e)
            {
                this.Clear();
                throw e;
            }
            finally
            {
                ImpLog.WriteToFile();
            }
        }
        private void ReadModel(string fileName)
        {
            // Clearing first lets the same Model instance be read more than once.
            this.Clear();
            int startLineId = 0;
            this._allLines = File.ReadAllLines(fileName);

            this.ReadCommands(this._allLines, startLineId);
        }

        /// <summary>
        /// ReadNextDataRecord advances lineId by reference past what it consumes, and the loop ends
        /// when lineId reaches the end of _allLines; a null record is skipped. Record types with no
        /// case below are dropped without a notice.
        /// </summary>
        private void ReadCommands(string[] lines, int startLineId)
        {
            DataRecord dataRecord;
            int lineId = startLineId;
            while (lineId < this._allLines.Length)
            {
                dataRecord = DataRecordReader.ReadNextDataRecord(this._allLines, ref lineId);
                if (dataRecord != null)
                {
                    switch (dataRecord.Type)
                    {
                        case (DataRecordType.NOTSUPPORTED):
                            // Data[0] of the record is quoted in the notice.
                            ImpLog.AddIgnoreNotice("The following data record is not supported and was ignored: '" + dataRecord.Data[0] + "'.");
                            break;
                        case (DataRecordType.ACTSET):
                            this.ProcessACTSET(dataRecord);
                            break;
                        case (DataRecordType.EGROUP):
                            this.ProcessEGROUP(dataRecord);
                            break;
                        case (DataRecordType.CSMATRIX):
                            this.ProcessCSMATRX(dataRecord);
                            break;
                        case (DataRecordType.MPROP):
                            this.ProcessMPROP(dataRecord);
                            break;
                        case (DataRecordType.ND):
                            this.ProcessND(dataRecord);
                            break;
                        case (DataRecordType.EL):
                            this.ProcessEL(dataRecord);
                            break;
                        case (DataRecordType.DND):
                            this.ProcessDND(dataRecord);
                            break;
                        case (DataRecordType.FND):
                            this.ProcessFND(dataRecord);
                            break;
                        case (DataRecordType.ACEL):
                            this.ProcessACEL(dataRecord);
                            break;
                        case (DataRecordType.CGLOC):
                            this.ProcessCGLOC(dataRecord);
                            break;
                        case (DataRecordType.CGOMEGA):
                            this.ProcessCGOMEGA(dataRecord);
                            break;
                        case (DataRecordType.DCGOMEGA):
                            this.ProcessDCGOMEGA(dataRecord);
                            break;
                        case (DataRecordType.TREF):
                            this.ProcessTREF(dataRecord);
                            break;
                        case (DataRecordType.TOFFSET):
                            this.ProcessTOFFSET(dataRecord);
                            break;
                        case (DataRecordType.NTND):
                            this.ProcessNTND(dataRecord);
                            break;
                    }
                }
            }

        }

        private void ProcessACTSET(DataRecord field)
        {
            this._activeSets.SetActiveSetLabelValue(field);
        }

        /// <summary>
        /// Dictionary.Add throws if two EGROUP records share a group number.
        /// </summary>
        private void ProcessEGROUP(DataRecord field)
        {
            XEgroup eGroup = new XEgroup(field);
            this._eGroups.Add(eGroup.ElementGroupNumber, eGroup);
        }

        private void ProcessCSMATRX(DataRecord field)
        {
            CoordinateSystem cs = new CoordinateSystem();
            XCsmatrix.ReadInCSys(field, cs);
            this._coordninateSystems.Add(cs.Id, cs);
        }

        /// <summary>
        /// A new XMprop is parsed each time just to get MatSetNum; when that number is already
        /// stored, the record is added to the stored material through AddMatProperty and the new
        /// object is discarded. Example: two MPROP records for set 1 leave one entry holding both
        /// properties.
        /// </summary>
        private void ProcessMPROP(DataRecord field)
        {
            XMprop mat = new XMprop(field);
            if (this._materials.ContainsKey(mat.MatSetNum))
            {
                this._materials[mat.MatSetNum].AddMatProperty(field);
            }
            else
            {
                this._materials.Add(mat.MatSetNum, mat);
            }
        }

        /// <summary>
        /// Nodes are kept in file order; ConvertToWCS leaves the coordinates as they were read.
        /// </summary>
        private void ProcessND(DataRecord field)
        {
            XNd nd = new XNd(field);
            this.ConvertToWCS(nd);
            this._nodes.Add(nd);
        }

        /// <summary>
        /// Elements of unsupported type are logged and skipped. For supported ones, the active
        /// group's element name must agree with the element type: TETRA4 expects TTH4S, TETRA10
        /// expects TTH10S, SOLID expects HXH8S. A mismatch is reported, but the element is still
        /// added. The active MP is copied onto the element at this point, so an ACTSET MP that
        /// comes after it does not affect it.
        /// </summary>
        private void ProcessEL(DataRecord field)
        {
            XEl el = new XEl(field);
            if (el.FemmElType == FemmElType.NOTSUPPORTED)
            {
                ImpLog.AddIgnoreNotice("The element type of the following element ID is not supported and was ignored: '" + el.Label.ToString() + "'.");
            }
            else
            {
                // Throws KeyNotFoundException when no EGROUP with the active EG number has been
                // read yet, including the default EG of 0.
                ElementName egroupEl = _eGroups[_activeSets.EG].ElementName;
                if ((egroupEl == ElementName.TETRA4 && el.FemmElType != FemmElType.TTH4S)
                    || (egroupEl == ElementName.TETRA10 && el.FemmElType != FemmElType.TTH10S)
                    || (egroupEl == ElementName.SOLID && el.FemmElType != FemmElType.HXH8S))
                {
                    ImpLog.AddErrorEx("The element group and element defenition do not match.");
                }
                el.MP = _activeSets.MP;
                this._femmElTypes.Add(el.FemmElType);
                this._elements.Add(el);
            }
        }

        /// <summary>
        /// The CS active at this point is stored in the constraint; later ACTSET CS records do not
        /// change it.
        /// </summary>
        private void ProcessDND(DataRecord field)
        {
            XDnd dnd = new XDnd(field, this._activeSets.CS);
            this._dnds.Add(dnd);
        }

        /// <summary>
        /// As with DND, the force keeps the CS that was active when it was read.
        /// </summary>
        private void ProcessFND(DataRecord field)
        {
            XFnd fnd = new XFnd(field, this._activeSets.CS);
            this._fnds.Add(fnd);
        }

        private void ProcessACEL(DataRecord field)
        {
            XAcel acel = new XAcel(field);
            this._acels.Add(acel);
        }

        private void ProcessCGLOC(DataRecord field)
        {
            this._cgLoc = new XCgloc(field);
        }

        private void ProcessCGOMEGA(DataRecord field)
        {
            XCgomega cgOmega = new XCgomega(field);
            this._cgOmega.Add(cgOmega);
        }

        private void ProcessDCGOMEGA(DataRecord field)
        {
            XDcgomega dcgOmega = new XDcgomega(field);
            this._dcgOmega.Add(dcgOmega);
        }

        private void ProcessTREF(DataRecord field)
        {
            this._tref = new XTref(field);
        }

        private void ProcessTOFFSET(DataRecord field)
        {
            this._toffset = new XToffset(field);
        }

        private void ProcessNTND(DataRecord field)
        {
            XNtnd ntnd = new XNtnd(field);
            this._ntnd.Add(ntnd);
        }

        /// <summary>
        /// Coordinates are not changed here; when the active CS is anything other than 0, the
        /// method only reports it through ImpLog.AddErrorEx with the CS number.
        /// </summary>
        private void ConvertToWCS(XNd node)
        {
            if (this._activeSets.CS != 0)
            {
                ImpLog.AddErrorEx("Local coordinate systems for nodes are not supported: " +
                                        "LC: '" + this._activeSets.CS.ToString() + "'.");
            }
        }

        internal void FinalizeAll()
        {

        }

        /// <summary>
        /// Empties each collection in place, so references taken earlier from the properties now
        /// see empty collections.
        /// </summary>
        private void Clear()
        {
            this._allLines = null;
            this._activeSets = new XActset();
            this._eGroups.Clear();
            this._coordninateSystems.Clear();
            this._materials.Clear();
            this._nodes.Clear();
            this._elements.Clear();
            this._femmElTypes.Clear();
            this._dnds.Clear();
            this._fnds.Clear();
            this._acels.Clear();
            this._cgLoc = null;
            this._cgOmega.Clear();
            this._dcgOmega.Clear();
            this._tref = null;
            this._toffset = null;
            this._ntnd.Clear();
        }
    }
}
