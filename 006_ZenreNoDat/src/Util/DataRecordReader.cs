/*
 * Turns lines of a Nastran-style bulk data deck into DataRecord objects, one card per call.
 * ReadNextDataRecord skips comment and blank lines. It then splits the card either as
 * comma-separated free format or as fixed 80-column text with 8- or 16-wide fields, and folds
 * following continuation lines into the same record through AppendFields. The reader keeps its
 * position in static fields, so calls must not overlap; the caller's index is passed by ref and
 * comes back pointing at the first line not yet read. DataRecord then gives typed access to the
 * fields, including expansion of THRU/BY grid ranges.
 */
using System.Collections.Generic;

namespace ZenreNo.Dat.Util
{

    /// <summary>
    /// Holds one card: its recognised type, its 1-based source line and a flat array of trimmed
    /// field strings, with field 0 holding the card name and continuation fields appended after the
    /// first line's.
    /// </summary>
    internal class DataRecord
    {
        private DataRecordType _type;

        public DataRecordType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// 1-based line number of the card's first line, used in error messages.
        /// </summary>
        private int _lineId;
        /// <summary>
        /// Field strings; in fixed format the last entry of each line is its continuation marker
        /// column until AppendFields drops it.
        /// </summary>
        private string[] _data;

        public DataRecord(int lineinx, string firstField, string[] dataFields)
        {
            _lineId = lineinx + 1;
            _type = GetRecordTypeFromFirstField(firstField);
            _data = dataFields;
        }

        /// <summary>
        /// Joins a continuation line onto the record, dropping this record's last field (the marker
        /// column) and the new line's first field (its name column). Example: 10 current and 10 new
        /// fields give 18, with indices 0 to 8 from the record and new fields 1 to 9 at indices 9
        /// to 17. Each array needs at least one field.
        /// </summary>
        public void AppendFields(string[] fieldsToAppend)
        {
            string[] temp = new string[_data.Length + fieldsToAppend.Length - 2];

            // copy _data array
            for (int i = 0; i < _data.Length - 1; i++)
            {
                temp[i] = _data[i];
            }

            // copy fieldsToAppend array
            int xi = _data.Length - 2;
            // xi + 1 equals _data.Length - 1, the slot freed by the dropped marker, so new field 1
            // lands there.
            for (int i = 1; i < fieldsToAppend.Length; i++)
            {
                temp[xi + i] = fieldsToAppend[i];
            }

            _data = temp;
        }

        /// <summary>
        /// Identifies the grid record field IDs and gets their values.
        /// GRIDs are formatted as fixed width 8 or are separated with
        /// comma when starting with THRU.
        /// </summary>
        public List<int> GetGridPoints(int firstGridRecordId, out int lastConsumedId)
        {
            List<int> gridIds = new List<int>();
            bool isNum;
            int firstId, secondId;
            int stepSize = 1;
            // If the start index is already past the end, the loop never runs and this value says
            // no field was consumed.
            lastConsumedId = firstGridRecordId - 1;

            for (int i = firstGridRecordId; i < _data.Length; i++)
            {
                lastConsumedId = i;

                // Blank fields are skipped without ending the list, so gaps between ids are
                // allowed.
                if (_data[i] == string.Empty)
                    continue;

                isNum = int.TryParse(_data[i], out firstId);
                if (!isNum)
                {
                    // The first non-numeric field ends the list, and stepping back leaves
                    // lastConsumedId on the field before that word.
                    lastConsumedId--;
                    break;
                }

                // A number followed by THRU and one more field is a range; if THRU is the last
                // field, the number counts as a single id. Example: 10, THRU, 14 adds 10, 11, 12,
                // 13, 14.
                if (i + 2 < _data.Length && _data[i + 1] == "THRU")
                {
                    secondId = System.Convert.ToInt32(_data[i + 2], System.Globalization.CultureInfo.InvariantCulture);
                    // Reset for each range so a BY from an earlier range does not carry over.
                    stepSize = 1;
                    i += 2;

                    // An optional BY after the end id sets the step: 1, THRU, 9, BY, 4 adds 1, 5,
                    // 9.
                    if (i + 2 < _data.Length && _data[i + 1] == "BY")
                    {
                        stepSize = System.Convert.ToInt32(_data[i + 2], System.Globalization.CultureInfo.InvariantCulture);
                        i += 2;

                        if (stepSize < 1)
                        {
                            // The error is only logged; parsing goes on and this range adds no
                            // ids.
                            ImpLog.AddErrorEx("Invalid step size after BY keyword in data line: " + _lineId);
                        }
                    }

                    if (stepSize >= 1)
                    {
                        // The long counter keeps x + stepSize from wrapping when secondId is near
                        // int.MaxValue. If secondId is below firstId, nothing is added.
                        for (long x = firstId; x <= secondId; x += stepSize)
                        {
                            gridIds.Add((int)x);
                        }
                    }
                }
                else
                {
                    gridIds.Add(firstId);
                }
            }

            return gridIds;
        }

        public int LineId
        {
            get { return _lineId; }
        }

        public int NumFields
        {
            get { return _data.Length; }
        }

        public bool FieldNotEmpty(int inx)
        {
            return _data[inx] != string.Empty;
        }

        public string FieldFirst()
        {
            return _data[0].Trim();
        }

        public string FieldLastTrimmed()
        {
            // Before a continuation is appended, this is the marker column the reader compares
            // with the next line's name.
            return _data[(_data.Length - 1)].Trim();
        }

        public string Field(int inx)
        {
            return _data[inx];
        }

        public string OptionalField(int inx)
        {
            // Indexes past the end give an empty string instead of throwing.
            return inx < _data.Length ? _data[inx] : string.Empty;
        }

        public int FieldToInt(int inx)
        {
            // A blank field reads as 0; other text goes through Convert.ToInt32 with invariant
            // culture and throws on non-integers.
            if (_data[inx] == string.Empty) return 0;
            return System.Convert.ToInt32(_data[inx], System.Globalization.CultureInfo.InvariantCulture);
        }

        public double FieldToDbl(int inx)
        {
            // A blank field reads as 0.0.
            if (_data[inx] == string.Empty) return 0.0;

            // Only an upper-case E is looked for; the reader upper-cases every line before
            // splitting it.
            if (_data[inx].IndexOf("E") > 0)
                return System.Convert.ToDouble(_data[inx], System.Globalization.CultureInfo.InvariantCulture);

            int inx2 = 0;
            // A sign after the first character marks an exponent written without E: 1.5+3 becomes
            // 1.5E+3, which is 1500.
            inx2 = _data[inx].LastIndexOf("+");
            if (inx2 > 0)
                return System.Convert.ToDouble(_data[inx].Insert(inx2, "E"), System.Globalization.CultureInfo.InvariantCulture);

            // The same rule applies to a minus: 1.5-3 becomes 1.5E-3, which is 0.0015. A leading
            // minus sits at index 0 and is skipped, so -1.5-3 becomes -1.5E-3.
            inx2 = _data[inx].LastIndexOf("-");
            if (inx2 > 0)
                return System.Convert.ToDouble(_data[inx].Insert(inx2, "E"), System.Globalization.CultureInfo.InvariantCulture);

            return System.Convert.ToDouble(_data[inx], System.Globalization.CultureInfo.InvariantCulture);
        }

        private DataRecordType GetRecordTypeFromFirstField(string firstField)
        {
            DataRecordType type = DataRecordType.NOTSUPPORTED;
            // On failure TryParse writes the enum's default, which is NOTSUPPORTED as the first
            // member, so unknown names map there. The match is case-sensitive, which works because
            // the reader upper-cases lines.
            System.Enum.TryParse(firstField, out type);
            return type;
        }
    }

    internal static class DataRecordReader
    {
        private static readonly char[] separator = { ',' };

        // The currently investigated line (o the nth element in the passed lines array).
        private static int _currentLineId;

        // Passed array with all the file lines.
        private static string[] _dataLines;

        // Cached passed array length.
        private static int _dataLinesCount;

        /// <summary>
        /// Gets the next data record from the passed lines array, and sets
        /// the _currentLineId at the next line which need to tbe processed
        /// after this function returns.
        /// </summary>
        /// <returns>A data record, ot null if not exist.</returns>
        public static DataRecord ReadNextDataRecord(string[] lines, ref int currentLineId)
        {
            // The ref index is copied into static state that the helpers move forward, and it is
            // written back only on success.
            _currentLineId = currentLineId;
            _dataLines = lines;
            _dataLinesCount = lines.Length;

            // When input runs out, the ref index is left unchanged and null means no more records.
            if (!FindNextDataLine())
            {
                // No more data lines ?
                return null;
            }

            DataRecord record = null;

            // A comma anywhere on the line selects free format; otherwise the line is read as
            // fixed columns.
            if (_dataLines[_currentLineId].Contains(","))
            {
                string lastFree = _dataLines[_currentLineId].Substring(_dataLines[_currentLineId].LastIndexOf(',') + 1).Trim();
                double freeNum;
                // A line starting with + looks like a free-format continuation, and so does a last
                // field that starts with + but is not a number (+C1, unlike +1.5). This is only
                // logged, and the line is still read as a card of its own.
                if (_dataLines[_currentLineId].TrimStart().StartsWith("+") ||
                    (lastFree.StartsWith("+") && !double.TryParse(lastFree, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out freeNum)))
                {
                    ImpLog.AddErrorEx("Continued Nastran FREE data format is not supported.");
                }

                // The name stays in field 0 and blank fields fill the line's ten, as in the fixed format.
                string[] s = _dataLines[_currentLineId].ToUpperInvariant().Split(separator);
                // Example: GRID,1,,0.,0.,0. splits into 6 parts and becomes 10 fields; longer
                // lines keep all their parts.
                string[] t = new string[System.Math.Max(s.Length, 10)];

                for (int i = 0; i < t.Length; i++)
                {
                    t[i] = i < s.Length ? s[i].Trim() : string.Empty;
                }

                // Free-format cards take no continuation lines here; the next line is read as a
                // new card.
                record = new DataRecord(_currentLineId, t[0], t);
            }
            else // assume fixed 10 x 8 format
            {
                // Padding to 80 lets each fixed Substring work on short lines; text past column 80
                // is never read.
                string line = GetFixedDataLine(_dataLines[_currentLineId]);
                string name = GetFixedFirstFieldTrimmed(line);
                // An empty name is only logged, and the record is still built with type
                // NOTSUPPORTED.
                if (name.Length < 1)
                {
                    ImpLog.AddErrorEx("Invalid data record in line: " + (_currentLineId + 1));
                }
                // A trailing * selects large-field format. The * is cut only for the type lookup,
                // so GRID* gives type GRID while field 0 keeps GRID*.
                if (name.EndsWith("*"))
                {
                    name = name.Substring(0, name.Length - 1).Trim();
                    record = new DataRecord(_currentLineId, name, GetFixedLargeFieldsTrimmed(line));
                    BuildFixedLargeContinuation(record);
                }
                else
                {
                    record = new DataRecord(_currentLineId, name, GetFixedSmallFieldsTrimmed(line));
                    BuildFixedSmallContinuation(record);
                }
            }

            // The continuation builders leave _currentLineId on the last line they consumed, so
            // one step reaches the first unread line.
            _currentLineId++;
            currentLineId = _currentLineId;

            return record;
        }

        /// <summary>
        /// Sets the _currentLineId to point to an existing data line, i.e.
        /// not comment or empty line.
        /// </summary>
        private static bool FindNextDataLine()
        {
            int lines = _dataLines.Length;
            while (_currentLineId < lines)
            {
                // Only a $ in the very first column marks a comment; an indented $ line counts as
                // data.
                if (_dataLines[_currentLineId].StartsWith("$"))
                {
                    _currentLineId++;
                    continue;
                }
                if (_dataLines[_currentLineId].Trim() == string.Empty)
                {
                    _currentLineId++;
                    continue;
                }
                return true;
            }
            return false;
        }

        private static string GetFixedDataLine(string line)
        {
            return line.ToUpperInvariant().PadRight(80);
        }

        private static string GetFixedFirstFieldTrimmed(string fixedline)
        {
            return fixedline.Substring(0, 8).Trim();
        }

        /// <summary>
        /// Returns 6 fields: the name, four 16-wide values and the 8-wide marker column at columns
        /// 73 to 80.
        /// </summary>
        private static string[] GetFixedLargeFieldsTrimmed(string fixedline)
        {
            string[] fields = new string[6];
            fields[0] = fixedline.Substring(0, 8).Trim();
            fields[1] = fixedline.Substring(8, 16).Trim();
            fields[2] = fixedline.Substring(24, 16).Trim();
            fields[3] = fixedline.Substring(40, 16).Trim();
            fields[4] = fixedline.Substring(56, 16).Trim();
            fields[5] = fixedline.Substring(72, 8).Trim();
            return fields;
        }

        /// <summary>
        /// Returns 10 fields of 8 columns each; field 9 is the marker column.
        /// </summary>
        private static string[] GetFixedSmallFieldsTrimmed(string fixedline)
        {
            string[] fields = new string[10];
            fields[0] = fixedline.Substring(0, 8).Trim();
            fields[1] = fixedline.Substring(8, 8).Trim();
            fields[2] = fixedline.Substring(16, 8).Trim();
            fields[3] = fixedline.Substring(24, 8).Trim();
            fields[4] = fixedline.Substring(32, 8).Trim();
            fields[5] = fixedline.Substring(40, 8).Trim();
            fields[6] = fixedline.Substring(48, 8).Trim();
            fields[7] = fixedline.Substring(56, 8).Trim();
            fields[8] = fixedline.Substring(64, 8).Trim();
            fields[9] = fixedline.Substring(72, 8).Trim();
            return fields;
        }

        // big fields format continuation
        private static void BuildFixedLargeContinuation(DataRecord record)
        {
            // Only the line right after the current one is checked, so a comment or blank line in
            // between ends the card.
            while (true)
            {
                if (_currentLineId + 1 >= _dataLinesCount)
                {
                    // EOF reached
                    break;
                }

                // Large-field continuation lines start with * in column 1.
                if (!_dataLines[_currentLineId + 1].StartsWith("*"))
                {
                    // no longer continuation
                    break;
                }

                string line = GetFixedDataLine(_dataLines[_currentLineId + 1]);
                string name = GetFixedFirstFieldTrimmed(line);
                string last = record.FieldLastTrimmed();
                // The record's last field must be +, *, empty, or match the new line's name after
                // its first character, as +A1 does with *A1. A mismatch is logged, and the line is
                // still appended.
                if (last != "+" && !(last == "*" || last == string.Empty ||
                    (last.Substring(1) == name.Substring(1))))
                {
                    ImpLog.AddErrorEx("Invalid data record continuation in line: " + (_currentLineId + 1));
                }

                // AppendFields drops the old marker and the new name, so the new line's marker
                // becomes the last field for the next check.
                record.AppendFields(GetFixedLargeFieldsTrimmed(line));
                _currentLineId++;
            }
        }

        // small fields format continuation
        private static void BuildFixedSmallContinuation(DataRecord record)
        {
            while (true)
            {
                if (_currentLineId + 1 >= _dataLinesCount)
                {
                    // EOF reached
                    break;
                }

                // Small-field continuations start with + or a space in column 1, so any line
                // indented by a space is taken into the card above.
                if (!(_dataLines[_currentLineId + 1].StartsWith("+") ||
                    _dataLines[_currentLineId + 1].StartsWith(" ")))
                {
                    // no longer continuation
                    break;
                }

                string line = GetFixedDataLine(_dataLines[_currentLineId + 1]);
                string name = GetFixedFirstFieldTrimmed(line);
                string last = record.FieldLastTrimmed();
                // Here the marker must equal the new line's name exactly, as +M1 does with +M1.
                if (last != "+" && !(last == "*" || last == string.Empty ||
                    last == name))
                {
                    ImpLog.AddErrorEx("Invalid data record continuation in line: " + (_currentLineId + 1).ToString());
                }

                record.AppendFields(GetFixedSmallFieldsTrimmed(line));
                _currentLineId++;
            }
        }
    }
}
