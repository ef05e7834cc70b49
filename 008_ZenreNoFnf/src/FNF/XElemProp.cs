/*
 * Keeps a property id and the thickness from item 3 of a THICKNESS data line; Thick stays 0
 * otherwise.
 */
namespace ZenreNo.Fnf.FNF
{
	class XElemProp
	{
		internal int Id { get; private set; }
		internal float Thick { get; private set; }

		internal XElemProp() {
			Id = LineAnalyzer.ObjectId;
		}

		internal void DodajPodatek() {
			if (LineAnalyzer.ObjectHead == "THICKNESS")
				Thick = LineAnalyzer.FltAt(3);
		}
	}
}
