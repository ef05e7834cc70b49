/*
 * Reads an element-based surface definition and expands it into element and face pairs. The
 * constructor parses the keyword's attribute line, checks the surface type and logs each
 * unsupported attribute. Vcitaj then consumes the data rows that follow, passing each one to
 * AddElemFaces. A row pairs an element reference with a face code, and set names are looked up
 * first in the given global element sets and then in the instance's. GetFaceId turns the face
 * codes S1 to S6 into 1 to 6.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Inp.INP
{
    internal class XSurface
    {
        /// <summary>
        /// Filled by AddElemFaces, which adds one entry for each element id in a referenced set, so
        /// repeated or overlapping rows produce repeated entries.
        /// </summary>
        internal List<ElemFaceItem> ElemFaceList;

        internal string Name;

        private string sType;

        internal XSurface( string attrib )
        {
            List<string> aList = AttributeReader.Split( attrib );
            Name = AttributeReader.GetValueByKey( aList, "NAME" );
            sType = AttributeReader.GetValueOrEmptyByKey( aList, "TYPE" );
            // A missing TYPE counts as ELEMENT; any other type is logged as an error, but
            // construction still continues.
            if( sType == string.Empty) 
                sType = "ELEMENT";

            if( sType != "ELEMENT" )
                ImpLog.AddErrorEx( "Unsupported surface type in *SURFACE definition: " + sType + "." );

            // PROPERTY, DEFINITION, FILLETRADIUS, REGIONTYPE and TRIM only raise notices, while
            // COMBINE and CROP are logged as errors.
            if( AttributeReader.HasAttribute( aList, "PROPERTY" ) )
                ImpLog.AddNotSupNoticeEx( "Unsupported *SURFACE attribute: PROPERTY." );
            if( AttributeReader.HasAttribute( aList, "COMBINE" ) )
                ImpLog.AddErrorEx( "Unsupported *SURFACE attribute: COMBINE." );
            if( AttributeReader.HasAttribute( aList, "CROP" ) )
                ImpLog.AddErrorEx( "Unsupported *SURFACE attribute: CROP." );
            if( AttributeReader.HasAttribute( aList, "DEFINITION" ) )
                ImpLog.AddNotSupNoticeEx( "Unsupported *SURFACE attribute: DEFINITION." );
            if( AttributeReader.HasAttribute( aList, "FILLETRADIUS" ) )
                ImpLog.AddNotSupNoticeEx( "Unsupported *SURFACE attribute: FILLETRADIUS." );
            if( AttributeReader.HasAttribute( aList, "REGIONTYPE" ) )
                ImpLog.AddNotSupNoticeEx( "Unsupported *SURFACE attribute: REGIONTYPE." );
            if( AttributeReader.HasAttribute( aList, "TRIM" ) )
                ImpLog.AddNotSupNoticeEx( "Unsupported *SURFACE attribute: TRIM." );

            ElemFaceList = new List<ElemFaceItem>();
        }

        internal void Vcitaj( List<XElset> elsetList, XInstance instanceItem )
        {
            while(true)
            {
                int nt = FileReader.CheckGetNextLine();

                // A new keyword ends the block, and the loop exits so that the keyword line can be
                // handed back below. Any other non-data result returns at once without handing a
                // line back.
                if (nt == FileReader.NEW_KEYWORD) 
                    break;
                
                if (nt != FileReader.NEW_DATAROW)
                    return;

                AddElemFaces( elsetList, instanceItem, FileReader.CurrentLine() );
            }

            FileReader.MarkCurrentLineNotConsumed();
        }

        private void AddElemFaces( List<XElset> elsetList, XInstance instanceItem, string line )
        {
            LineReader linija = new LineReader();
            linija.SplitLine( line );

            // Each row must have exactly two fields, such as "EALL, S2" or "15, S4"; any other
            // count throws.
            if( linija.Length != 2 )
                throw (new Exception( "Unsupported surface data in *SURFACE definition: " + line ));

            SRReader.Analyze( linija.GetStrAtInx( 0 ) );
            int faceId = GetFaceId( linija.GetStrAtInx( 1 ) );

            // A single element number such as 15 paired with S4 adds one entry (15, 4).
            if (SRReader.IsPureIndex)
            {
                ElemFaceList.Add( new ElemFaceItem( SRReader.ItemIndex, faceId ));
                return;
            }
            if( SRReader.IsPureSetName)
            {
                // The first set with a matching name wins, and global sets are searched before the
                // instance's. Every element id in that set gets the same face number.
                foreach( XElset elset in elsetList)
                    if( elset.Name == SRReader.SetName )
                    {
                        foreach( int ID in elset.ElemIdsList )
                            ElemFaceList.Add( new ElemFaceItem( ID, faceId ));
                        return;
                    }
                if( instanceItem != null )
                    foreach( XElset elset in instanceItem.ElsetList )
                        if( elset.Name == SRReader.SetName )
                        {
                            foreach( int ID in elset.ElemIdsList )
                                ElemFaceList.Add( new ElemFaceItem( ID, faceId ));
                            return;
                        }
                ImpLog.AddErrorEx( "ELSET name: " + SRReader.SetName + " not found in SURFACE: " + Name + "." );
            }
            // Rows whose first field is neither a single index nor a set name end here with a
            // notice.
            ImpLog.AddNotSupNoticeEx( "Surface data in *SURFACE definition: " + line + "." );
        }

        internal static int GetFaceId( string data )
        {
            // Codes are trimmed and matched case-sensitively, so " S3 " gives 3, while "s3" or
            // "S7" throws.
            switch (data.Trim())
            {
                case "S1":
                    return 1;

                case "S2":
                    return 2;

                case "S3":
                    return 3;

                case "S4":
                    return 4;

                case "S5":
                    return 5;
                
                case "S6":
                    return 6;

                default:
                    throw ( new Exception( "Unknown element face code: " + data ) );
            }
        }
    }

    /// <summary>
    /// Pairs one element id with a face number, which is 1 to 6 when it comes from GetFaceId.
    /// </summary>
    internal class ElemFaceItem
    {
        internal int ElemId;
        internal int FaceId;

        internal ElemFaceItem( int elemid, int faceid )
        {
            ElemId = elemid;
            FaceId = faceid;
        }

    }
}
