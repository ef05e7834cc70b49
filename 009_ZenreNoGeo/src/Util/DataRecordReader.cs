using System;
using System.Linq;

namespace ZenreNo.Geo.Util
{
    /// <summary>
    /// Prebere tekstovno vrstico iz datoteke V3.5
    /// in konstruira slog.
    /// </summary>
    internal static class DataRecordReader
    {
        /// <summary>
        /// Locilnika za deli vrstice.
        /// </summary>
        private static string[] _separator = new string[] { " ", ",", "\t"  };


        /// <summary>
        /// Tekoča vrstica datoteke.
        /// </summary>
        private static int _currentLineId;


        /// <summary>
        /// Prebere naslednji slog, ki ni komentar.
        /// </summary>
        /// <param name="lines">Tekstovne vrstice datoteke.</param>
        /// <param name="currentLineId"></param>
        /// <returns></returns>
        public static DataRecord ReadNextDataRecord(string[] lines, ref int currentLineId)
        {
            _currentLineId = currentLineId;
            // Returns null at end of file; the caller's line index is then left unchanged.
            bool res = SkipAllCommentsAndEmptyLines(lines);
			if (!res)
			{
				return null;
			}

            // A blank line gives no fields and a null record, but the line is still consumed.
            DataRecord record = ReadDataRecord(lines[_currentLineId]);
            _currentLineId++;

            if (record != null)
            {
                CheckForContinuation(lines, record); //it handles _currentLineId by itself...
            }
            
            // Hands the advanced position back; the static field only shares state between the
            // helpers.
            currentLineId = _currentLineId; //convey
            return record; //null for EoF
        }


        /// <summary>
        /// Premakne tekočo vrstico na naslednjo.
        /// </summary>
        /// <param name="lines">Tekstovne vrstice datoteke.</param>
        /// <returns></returns>
        private static bool GoToNextLineId(string[] lines)
        {
            _currentLineId++;
            if (_currentLineId < lines.Length)
            {
                return true;
            }

            // Always throws, so the false return is never reached.
            ImpLog.AddErrorEx("End of file while reading the data record.");
            return false;
        }


        /// <summary>
        /// Preskoči vrstice z komentarji.
        /// </summary>
        /// <param name="lines">Tekstovne vrstice datoteke.</param>
        private static bool SkipAllCommentsAndEmptyLines(string[] lines)
        {
            while (_currentLineId < lines.Length)
            {
                // Only lines starting with "C*" are skipped; an empty line stops the loop.
                if (!lines[_currentLineId].StartsWith("C*"))
                {
                    break;
                }
                _currentLineId++;
            }
            if (_currentLineId >= lines.Length)
            {
                return false; //EoF...
            }
            return true;
        }


        /// <summary>
        /// Preveri za nadaljevanje sloga v naslednji vrstici.
        /// </summary>
        /// <param name="lines">Tekstovne vrstice datoteke.</param>
        /// <param name="record"></param>
        private static void CheckForContinuation(string[] lines, DataRecord record)
        {
            // Keeps merging lines while the record still ends in "&"; a file ending
            // mid-continuation keeps the trailing "&".
            while ((record.Data.Last() == "&") && (_currentLineId < lines.Length))
            {
                bool res = SkipAllCommentsAndEmptyLines(lines);
                if (!res)
				{
					break; //EoF...
				}

				string line = lines[_currentLineId];
                // An empty continuation line adds no fields but drops the "&", which ends the
                // loop.
                record.AppendDataFields(ReadDataRecordLine(line));
                _currentLineId++;
            }
        }


        /// <summary>
        /// Beri slog iz string-vrstice, ki vsebuje podatke.
        /// </summary>
        /// <param name="line">Vrstica za branje.</param>
        /// <returns></returns>
        private static DataRecord ReadDataRecord(string line)
        {
            string[] dataFields = ReadDataRecordLine(line);

            if (dataFields == null || dataFields.Length < 1)
            {
                return null;
            }
            return new DataRecord(dataFields);
        }


        /// <summary>
        /// Deli vrstico v podatkovna polja.
        /// </summary>
        /// <param name="line">Vrstica za branje.</param>
        /// <returns></returns>
        private static string[] ReadDataRecordLine(string line)
        {
            // Runs of spaces, commas and tabs act as one separator, since empty entries are
            // removed.
            return line.Split(_separator, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
