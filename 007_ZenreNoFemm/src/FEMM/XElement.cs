/*
 * Stores one finite element as an id, an element-type id, a material id and a list of node ids,
 * and converts it to and from a comma line. The first three fields of that line are the ids and
 * every later field is a node id. Vcitaj sizes ENodes from the field count, so elements with any
 * number of nodes share one format, and DataString writes the same order through a caller-supplied
 * LineWriter.
 */
using System.Linq;

namespace ZenreNo.Femm.FEMM
    {
    public class XElement
        {
        public int Id;
        public int TypId;

        public int MatId;

        public int[] ENodes; // element nodes

        public XElement(int numNodes) 
            { 
            this.ENodes = new int[numNodes];
            this.MatId = 0;
            }

        /// <summary>
        /// Leaves ENodes null. Clone and DataString need it filled, either by Vcitaj or directly.
        /// </summary>
        public XElement() 
            {
            this.MatId = 0;
            }

        // make a deep copy of the element
        public XElement Clone()
            {
            int n = this.ENodes.Length;
            XElement el = new XElement(n);
            el.Id = this.Id;
            el.TypId = this.TypId;
            el.MatId = this.MatId;
            
            for(int i=0; i<n; i++)
                {
                el.ENodes[i] = this.ENodes[i];
                }
            return el;
            }


        internal void Vcitaj(string dataline)
            {
            LineReader lr = new LineReader(dataline);
            // Everything after the first three fields is a node: the line "12,3,1,4,5,6,7" has 7
            // fields, which gives 4 node ids.
            int numnod = lr.NumberOfData() - 3;
            this.ENodes = new int[numnod];

            this.Id = lr.GetIntValueByInx(0);
            this.TypId = lr.GetIntValueByInx(1);
            this.MatId = lr.GetIntValueByInx(2);

            for(int i=0; i<numnod; i++)
                {
                this.ENodes[i] = lr.GetIntValueByInx(i+3);
                }
            }

        // create string from attributes for the working file
        internal string DataString(LineWriter lw)
            {
            // Ini clears the writer's buffer, so one LineWriter can serve consecutive elements.
            // The returned string is taken before the next element overwrites the buffer.
            lw.Ini(this.Id);
            lw.Append(this.TypId);
            lw.Append(this.MatId);

            for(int i=0; i<this.ENodes.Length; i++)
                {
                lw.Append(this.ENodes[i]);
                }

            return (lw.Text());
            }

        /// <summary>
        /// Compares by Id only, in ascending order; two elements with the same Id compare as equal.
        /// </summary>
        internal static int CompareXElements(XElement e1, XElement e2)
            {
            if (e1.Id > e2.Id) return 1;
            if (e1.Id < e2.Id) return -1;
            return 0;
            }
        }
    }
