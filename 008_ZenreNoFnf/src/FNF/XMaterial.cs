/*
 * Reads a material's id, upper-cased name and type word from the definition line. Data lines whose
 * head names a property set that float from item 3; other heads are ignored, and properties never
 * set stay 0.
 */
using System;

namespace ZenreNo.Fnf.FNF
{
    class XMaterial
    {
        internal int Id { get; private set; }
		internal string Name { get; private set; }
		internal string Type { get; private set; }
		internal float ElaM { get; private set; }
        internal float PoissR { get; private set; }
        internal float MasDen { get; private set; }
        internal float ThExp { get; private set; }

        internal XMaterial() {
            Id = LineAnalyzer.ObjectId;
			Name = LineAnalyzer.StrAt(3).ToUpperInvariant();
            Type = LineAnalyzer.StrAt(4);
        }

        internal void DodajPodatek() {
            switch (LineAnalyzer.ObjectHead) {
                // A repeated head overwrites the earlier value.
                case "YOUNG_MODULUS": ElaM = LineAnalyzer.FltAt(3); break;
                case "POISSON_RATIO": PoissR = LineAnalyzer.FltAt(3); break;
                case "MASS_DENSITY": MasDen = LineAnalyzer.FltAt(3); break;
                case "THERMAL_EXPANSION_COEFFICIENT": ThExp = LineAnalyzer.FltAt(3); break;
            }
        }
    }
}
