using System.Collections.Generic;

namespace ZenreNo.Geo
{
    /// <summary>
    /// Globalni razred s parametri uvoza.
    /// </summary>
    public class Global
    {
        /// <summary>
        /// Število vozlišč glavnega modela.
        /// </summary>
        private static int modelNodesNumber;


        /// <summary>
        /// Število elementov glavnega modela.
        /// </summary>
        private static int modelElementsNumber;


        /// <summary>
        /// Indeksi testnih vozlišč glavnega modela.
        /// Do samo 100 vozlišč za testiranje.
        /// </summary>
        static int[] modelTestNodeIds;


        /// <summary>
        /// Koordinate X testnih vozlišč glavnega modela.
        /// Do samo 100 vozlišč za testiranje.
        /// </summary>
        static double[] modelTestNodesX;


        /// <summary>
        /// Epsilon.
        /// </summary>
        private static double modelNodeEpsilon;


        /// <summary>
        /// Datoteke LC, ki bodo obdelane po glavni datoteki.
        /// </summary>
        public static List<string> AddedSourceFilesListLCs = new List<string>();


        /// <summary>
        /// Datoteke GEO, ki bodo izvožene po glavni datoteki.
        /// </summary>
        public static List<string> AddedSourceFilesListExpGeo = new List<string>();





        #region MESH HANDLING





        /// <summary>
        /// Shrani nekaj parametrov glavnega modela,
        /// ki so izvor internega FEMM-modela.
        /// </summary>
        /// <param name="model">Model.</param>
        internal static void ShraniParametreModela(GEO.Model model)
        {
            // Captured from the base model only; PreveriParametreModela compares every added file
            // against these values.
            modelNodesNumber = model.Nodes.Count;
            modelElementsNumber = model.Elements.Count;

            int testNodesCnt = modelNodesNumber;
			// At most 100 nodes are sampled, fewer if the model has fewer.
			if (testNodesCnt > 100)
			{
				testNodesCnt = 100; //maximum
			}
            modelTestNodeIds = new int[testNodesCnt];
            modelTestNodesX = new double[testNodesCnt];
            
            System.Random ranGen = new System.Random();
            modelNodeEpsilon = 0.0;
            for (int i = 0; i < testNodesCnt; ++i)
            {
                // Picks a random 0-based list index, not a node label; duplicates are possible,
                // and with no nodes the loop never runs.
                modelTestNodeIds[i] = ranGen.Next(modelNodesNumber); //a zero based random id
                modelTestNodesX[i] = model.Nodes[modelTestNodeIds[i]].X;
                modelNodeEpsilon += System.Math.Abs(modelTestNodesX[i]);
            }
            // The tolerance is the mean absolute X of the samples times 1e-10, e.g. a mean of 500
            // gives 5e-8; it is zero if all sampled X are 0.
            modelNodeEpsilon = modelNodeEpsilon / testNodesCnt * 1.0E-10;
        }


        /// <summary>
        /// Preveri konsistentnost modela (tu samo mreže),
        /// glede na glavni model.
        /// </summary>
        /// <param name="model">Model za preverjanje konsistentnosti.</param>
        internal static void PreveriParametreModela(GEO.Model model)
        {
            //basic checks cover LC-files that do not intend to use any exported geometry ...
            if (modelNodesNumber != model.Nodes.Count)
            {
                // Each failed check throws, so the first mismatch ends the import.
                ImpLog.AddErrorEx("Mismatching meshes of source FEM models.");
            }

            if (modelElementsNumber != model.Elements.Count)
            {
                ImpLog.AddErrorEx("Mismatching meshes of source FEM models.");
            }

            //Node coordinate check against test nodes ...
            for (int i = 0; i < modelTestNodeIds.Length; ++i)
            {
                // Compares only X at the same list positions, so the node order must match the
                // base file.
                if (System.Math.Abs(modelTestNodesX[i] - model.Nodes[modelTestNodeIds[i]].X) > modelNodeEpsilon)
                {
                    ImpLog.AddErrorEx("Mismatching meshes of source FEM models.");
                }
            }
        }





        #endregion MESH HANDLING
    }
}
