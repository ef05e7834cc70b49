/*
 * Holds a case id and name from the current line; IsGeometryExportCase finds "_EXPGEO" anywhere in
 * the name, ignoring case.
 */
namespace ZenreNo.Fnf.FNF
{
    class XConCase
    {
        internal int Id { get; private set; }
        internal string Name { get; private set; }

        internal XConCase() {
            Id = LineAnalyzer.ObjectId;
            Name = LineAnalyzer.ObjectData;
        }

		internal bool IsGeometryExportCase() {
			return Name.ToUpperInvariant().Contains("_EXPGEO");
        }
    }
}
