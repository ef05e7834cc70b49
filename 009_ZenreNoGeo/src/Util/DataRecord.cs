using System;

namespace ZenreNo.Geo.Util
{
    /// <summary>
    /// Arhitektura datoteke V3.5:
    /// Slog: En ali več vrstic brez znaka &,
    /// ki začnejo z ukazom Par1, Par2, Par3, ... 
    /// ali pa se nadaljujejo s prejšnje vrstice prek znaka &.
    /// </summary>
    internal class DataRecord
    {
        /// <summary>
        /// Tip sloga.
        /// </summary>
        DataRecordType _type;
        public DataRecordType Type
        {
            get { return this._type; }
        }


        /// <summary>
        /// Podatki sloga, med katerimi je prvi ukaz.
        /// </summary>
        string[] _data;
        public string[] Data
        {
            get { return this._data; }
        }


        /// <summary>
        /// Glavni konstruktor. Ne dopušča praznih slogov.
        /// </summary>
        /// <param name="dataFields"></param>
        public DataRecord(string[] dataFields)
        {
            if (dataFields == null || dataFields.Length < 1)
            {
                // Throws, so the lines below never run with null or empty fields.
                ImpLog.AddErrorEx("The data record: " + this.ToString() + " is invalid.");
            }

            _type = GetRecordTypeFromDataField(dataFields[0]);
            _data = dataFields;
        }
        

        /// <summary>
        /// Dodaj podatke tekočemu slogu.
        /// </summary>
        /// <param name="dataFieldsToAppend">Podatki za dodati.</param>
        public void AppendDataFields(string[] dataFieldsToAppend)
        {   
            // The last field of the current data, the "&" marker, is dropped; e.g. 4 fields and 3
            // appended give 6.
            string[] mergedDataFields = new string[_data.Length + dataFieldsToAppend.Length - 1];
            _data.CopyTo(mergedDataFields, 0);
            // Overwrites the "&" slot with the first appended field.
            dataFieldsToAppend.CopyTo(mergedDataFields, _data.Length - 1);
            _data = mergedDataFields;
        }


        /// <summary>
        /// Ugotovi tip tekočega sloga.
        /// </summary>
        /// <param name="dataField"></param>
        /// <returns></returns>
        private DataRecordType GetRecordTypeFromDataField(string dataField)
        {
            // Matching does not depend on case.
            dataField = dataField.ToUpperInvariant();
            DataRecordType result = DataRecordType.NOTSUPPORTED;           
            // On a failed parse TryParse sets result to the default enum value, not to
            // NOTSUPPORTED.
            Enum.TryParse<DataRecordType>(dataField, out result);
            return result;
        }


        /// <summary>
        /// Vrne slog kot niz.
        /// </summary>
        /// <returns>Natipkan slog.</returns>
        public override string ToString()
        {
            string out_ = null;
            if (_data != null)
            {
                foreach (string data in _data)
                {
                    // Fields are joined with no separator between them.
                    out_ += data;
                }
            }
            return out_;
        }
    }
}
