/*
 * Stores three words from the definition line: the kind at item 3, the placement at item 4 and the
 * value kind at item 5. It also stores a MASKABLE flag from an optional item 6. Each query
 * compares one stored word against a fixed literal.
 */
namespace ZenreNo.Fnf.FNF
{
    class XLoadType
    {
        string Type;
		string Placement;
        string ValueType;
        internal int Id { get; private set; }
        internal bool Maskable { get; private set; }

        internal XLoadType() {
            Id = LineAnalyzer.ObjectId;
            Type = LineAnalyzer.StrAt(3);
			Placement = LineAnalyzer.StrAt(4);
            ValueType = LineAnalyzer.StrAt(5);
            Maskable = false;
            // Maskable is true only when item 6 exists and equals "MASKABLE" exactly; in every
            // other case it stays false.
            if (LineAnalyzer.NumDataItems > 6)
                Maskable = (LineAnalyzer.StrAt(6) == "MASKABLE") ? true : false;
        }

        internal bool IsDisplacement() {	// Pomjeranje
			// Comparisons are exact and case-sensitive, so "displacement" in lowercase would not
			// match.
			return (Type == "DISPLACEMENT");
        }

        internal bool IsForce() {
			return (Type == "FORCE");
        }

        internal bool IsMoment() {
			return (Type == "MOMENT");
        }

        internal bool IsPressure() {
			return (Type == "PRESSURE");
        }

        internal bool IsTotalForce() {          // aka reaction force
			return (Type == "TOTAL_FORCE");
        }

        internal bool IsAcceleration() {		// g-load
			return (Type == "ACCELERATION");
		}

        internal bool IsAngularVelocity() {		// omega
			return (Type == "ANG_VELOCITY");
		}

        internal bool IsTemperature() {			// Tb or Tm
			return (Type == "TEMPERATURE");
		}

        internal bool HasNodePlacement() {
			return (Placement == "NODE");
        }

        internal bool HasEdgePlacement() {
			return (Placement == "EDGE");
		}

		internal bool HasFacePlacement() {
			return (Placement == "FACE");
		}

		internal bool HasElementFacePlacement() {
			return (Placement == "ELEM_FACE");
		}

		internal bool HasBodyPlacement() {
			return (Placement == "BODY");
		}

		internal bool IsScalar() {
			return (ValueType == "SCALAR");
		}

		internal bool IsVec() {
			return (ValueType == "VECTOR");
		}

		/// <summary>
		/// Both conditions must hold, so a VECTOR_6 type without the MASKABLE word returns false.
		/// </summary>
		internal bool IsVec6Maskable() {
			return (ValueType == "VECTOR_6" & Maskable);
		}
	}
}
