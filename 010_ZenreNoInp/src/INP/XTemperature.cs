/*
 * Parses a temperature load block. The constructor reads the OP option and logs unsupported
 * attributes, and Vcitaj appends one XTemperatureItem per data row to a list owned by the caller.
 */
using System.Collections.Generic;

namespace ZenreNo.Inp.INP
{
    /// <summary>
    /// Keyword *Temperature
    /// </summary>
    internal class XTemperature
    {
        internal bool HasOptionNew;

        internal XTemperature( string attrib )
        {
            List<string> aList = AttributeReader.Split( attrib );
            // This is true only for the exact value NEW; a missing OP gives false.
            HasOptionNew = AttributeReader.GetValueOrEmptyByKey( aList, "OP" ) == "NEW";

            if( AttributeReader.HasAttribute( aList, "AMPLITUDE" ) )
                ImpLog.AddNotSupNoticeEx( "Unsupported *TEMPERATURE attribute: AMPLITUDE." );
            if( AttributeReader.HasAttribute( aList, "INPUT" ) )
                ImpLog.AddNotSupNoticeEx( "Unsupported *TEMPERATURE attribute: INPUT." );
            if( AttributeReader.HasAttribute( aList, "FILE" ) )
                ImpLog.AddErrorEx( "Unsupported *TEMPERATURE attribute: FILE." );
            if( AttributeReader.HasAttribute( aList, "USER" ) )
                ImpLog.AddErrorEx( "Unsupported *TEMPERATURE attribute: USER." );
        }

        internal void Vcitaj( List<XTemperatureItem> TemperatureItemList )
        {
            LineReader linija = new LineReader();

            while (true)
            {
                int nt = FileReader.CheckGetNextLine();

                // A keyword line is handed back for the next parser, while any other non-data
                // result returns without handing a line back.
                if (nt == FileReader.NEW_KEYWORD) 
                    break;
                
                if (nt != FileReader.NEW_DATAROW)
                    return;

                linija.SplitLine( FileReader.CurrentLine() );

                XTemperatureItem pom = new XTemperatureItem();

                // Field 0 is stored as raw text and field 1 as the value.
                pom.NodeSetRef = linija.GetStrAtInx( 0 );
                pom.Value = linija.GetDblOrZeroAtInx( 1 );
                
                TemperatureItemList.Add( pom );
            }

            FileReader.MarkCurrentLineNotConsumed();
        }
    }

    internal class XTemperatureItem
    {
        internal string NodeSetRef;
        internal double Value;

        /// <summary>
        /// Items match when their reference text is identical under a case-sensitive comparison;
        /// Value is not compared.
        /// </summary>
        internal bool IsMatchTo( XTemperatureItem tem )
        {
            return NodeSetRef == tem.NodeSetRef;
        }


    }
}
