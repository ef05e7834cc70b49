using ZenreNo.Inp.INP;
using System;
using System.Collections.Generic;

namespace ZenreNo.Inp
{
  /// <summary>
  /// Global properties.
  /// </summary>
  public class Global
  {
    /* Stores names of input files to be imported as additional load cases only. */
    public static List<string> AddedSourceFilesListLCs = new List<string>();

    /* Stores names of input files to be imported and exported as geometry. */
    public static List<string> AddedSourceFilesListExpGeo = new List<string>();

    /* Parameters for simple check of mesh compatability of parent geometry export and child LC source files,
     * that is mandatory for femm 4.2. */
    private static int modelNodesNumber;
    private static int modelElementsNumber;
    private static int[] modelTestNodeIds;
    private static double[] modelTestNodesX;
    private static double modelNodeEpsilon;

    internal static void ShraniParametreModela(Model model)
    {
      // These counts are compared exactly with every later source file.
      modelNodesNumber = model.TotalNodesList.Count;
      modelElementsNumber = model.TotalElementsList.Count;

      int num = modelNodesNumber;
      // At most 100 nodes are sampled, to keep the check cheap on large meshes.
      if (num > 100)
        num = 100;

      modelTestNodeIds = new int[num];
      modelTestNodesX = new double[num];

      Random rnd = new Random();

      modelNodeEpsilon = 0.0;
      for (int i = 0; i < num; i++)
      {
        // Picks list positions, not node IDs, with possible repeats; comparing by position assumes
        // the same node order in every file.
        modelTestNodeIds[i] = rnd.Next(modelNodesNumber);
        modelTestNodesX[i] = model.TotalNodesList[modelTestNodeIds[i]].X;
        modelNodeEpsilon += Math.Abs(modelTestNodesX[i]);
      }
      // The tolerance is 1e-10 times the mean |X| of the samples, e.g. a mean of 500 gives 5e-8.
      // An empty mesh gives 0/0, which is NaN.
      modelNodeEpsilon = modelNodeEpsilon / num * 1e-10;
    }

    internal static void PreveriParametreModela(Model model)
    {
      if (modelNodesNumber != model.TotalNodesList.Count)
        ImpLog.AddErrorEx("Mismatching meshes of source FEM models.");
      if (modelElementsNumber != model.TotalElementsList.Count)
        ImpLog.AddErrorEx("Mismatching meshes of source FEM models.");

      for (int i = 0; i < modelTestNodeIds.Length; i++)
      {
        // A NaN tolerance makes this comparison false, so no mismatch is reported.
        if (Math.Abs(modelTestNodesX[i] - model.TotalNodesList[modelTestNodeIds[i]].X) > modelNodeEpsilon)
          ImpLog.AddErrorEx("Mismatching meshes of source FEM models.");
      }
    }
  }
}
