/*
 * Gathers machine facts into public static fields: host name, user, core counts and memory. Each
 * fact uses a main source and falls back to WMI or a performance counter when the first returns 0.
 * The class also clamps window positions into the screen area and opens a folder or a file from
 * the shell. InitializeMachineInfo must run before MachineNumPhysicalCores is read, and
 * PrcMngX.Initialize reads it. InitializeScreenInfo must run before TotalScreenWinLocation, or the
 * totals stay 0. The private helpers catch their errors and return 0, which means "unknown".
 */
using System;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Net;
using System.Management;
using Microsoft.VisualBasic.Devices;
using System.Windows.Forms;
using System.Drawing;

namespace TorsaNor.Sys
{
  public static class Sistem
  {
    public static string MachineFullName = string.Empty;
    public static string MachineUser = string.Empty;
    public static int MachineNumLogicalCores = 0;
    public static int MachineNumPhysicalCores = 0;

    public static int MachineMemorySizeMB = 0;
    public static int ApplicationsMemorySizeMB = 0;

    public static void InitializeMachineInfo()
    {
      MachineFullName = GetFQComputerName();
      MachineUser = Environment.UserName;
      MachineNumLogicalCores = Environment.ProcessorCount;

      MachineNumPhysicalCores = PhysicalCpuCores();         // local function
      // When WMI fails or reports 0, the logical count is used instead.
      if ( MachineNumPhysicalCores == 0 )
        MachineNumPhysicalCores = MachineNumLogicalCores;

      MachineMemorySizeMB = PhysicalMemoryA();              // local function
      if ( MachineMemorySizeMB == 0 )
        MachineMemorySizeMB = PhysicalMemoryB();

      // Reserves 2048 MB, e.g. 16384 MB total leaves 14336 MB, and the result never falls below 0.
      ApplicationsMemorySizeMB = Math.Max( 0 , MachineMemorySizeMB - 2048 );
    }

    /// <summary>
    /// Tries ComputerInfo first and then the performance counter; a result of 0 means neither
    /// worked.
    /// </summary>
    public static int CurrentlyAvailableMemorySizeMB()
    {
      try
      {
        int availablememory = AvailableMemoryA();

        if (availablememory == 0)
          availablememory = AvailableMemoryB();

        return availablememory;
      }
      catch
      {
        return 0;
      }
    }

    // local classes

    private static string GetFQComputerName()
    {
      string domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
      string hostName = Dns.GetHostName();

      // Appends the domain unless the host name already ends with it, e.g. "pc1" and "corp.local"
      // give "pc1.corp.local".
      if ( !hostName.EndsWith(domainName) )
        return hostName + "." + domainName;
      else
        return hostName;
    }

    private static int PhysicalCpuCores()
    {
      try
      {
        int value = 0;
        var searcher = new ManagementObjectSearcher("SELECT NumberOfCores FROM Win32_Processor");
        // Sums the cores over every processor socket, e.g. two 6-core CPUs give 12.
        foreach (var item in searcher.Get())
          value += Convert.ToInt32(((ManagementObject)item).Properties["NumberOfCores"].Value);
        return value;
      }
      catch
      {
        return 0;
      }
    }

    private static int PhysicalMemoryA()
    {
      try
      {
        // http://csharp.net-informations.com/statistics/csharp-get-memory-usage.htm

        ComputerInfo PCInfo = new ComputerInfo();
        // Physical Memory

        return Convert.ToInt32(PCInfo.TotalPhysicalMemory / 1024 / 1024);
      }
      catch
      {
        return 0;
      }
    }

    private static int PhysicalMemoryB()
    {
      long value = 0;

      try
      {
        var searcher = new ManagementObjectSearcher("SELECT Capacity FROM Win32_PhysicalMemory");
        // Adds up the capacity of each memory module in MB.
        foreach (var item in searcher.Get())
          value += Convert.ToInt64(((ManagementObject)item).Properties["Capacity"].Value) / 1024 / 1024;
        return Convert.ToInt32(value);
      }
      catch
      {
        return 0;
      }
    }

    private static int AvailableMemoryA()
    {
      try
      {
        ComputerInfo PCInfo = new ComputerInfo();
        // Physical Memory

        return Convert.ToInt32(PCInfo.AvailablePhysicalMemory / 1024 / 1024);
      }
      catch
      {
        return 0;
      }
    }

    private static int AvailableMemoryB()
    {
      try
      {
        PerformanceCounter counter = new PerformanceCounter("Memory", "Available MBytes");
        return Convert.ToInt32(counter.NextValue());
      }
      catch
      {
        return 0;
      }
    }

    private static int ScreenTotalWidth = 0;
    private static int ScreenTotalHeight = 0;

    public static void InitializeScreenInfo()
    {
      ScreenTotalWidth = 0;
      ScreenTotalHeight = 0;

      foreach (Screen myscreen in Screen.AllScreens)
      {
        // Keeps the furthest right and bottom edge of all working areas, e.g. two 1920-wide
        // screens side by side give 3840.
        ScreenTotalWidth = Math.Max(ScreenTotalWidth, myscreen.WorkingArea.X + myscreen.WorkingArea.Width);
        ScreenTotalHeight = Math.Max(ScreenTotalHeight, myscreen.WorkingArea.Y + myscreen.WorkingArea.Height);
      }
    }

    /// <summary>
    /// Clamps the window so it fits inside the total area, e.g. x=3500 with a width of 500 on 3840
    /// becomes 3340. A negative result is raised to 0.
    /// </summary>
    public static Point TotalScreenWinLocation(int x, int y, int winwidth, int winheight)
    {
      // if info not available response is to display at 0, 0 ( form looks bad, user can move though)
      // if work area exceeds total screen screen then again form looks bad

      int setx = Math.Max(0, Math.Min(x, ScreenTotalWidth - winwidth));
      int sety = Math.Max(0, Math.Min(y, ScreenTotalHeight - winheight));
      
      return new Point(setx, sety);
    }

    public static Point PrimaryScreenWinLocation(int x, int y, int winwidth, int winheight)
    {
      // if info not available response is to display at 0, 0 ( form looks bad, user can move though)
      // if work area exceeds total screen screen then again form looks bad
      Rectangle mybounds = Screen.PrimaryScreen.Bounds;
      // Uses the full bounds of the primary screen, not its working area.
      int setx = Math.Max( 0, Math.Min(x, mybounds.Width - winwidth));
      int sety = Math.Max( 0, Math.Min(y, mybounds.Height - winheight));

      return new Point(setx, sety);
    }

    public static void RunExplorer(string folder)
    {
      try
      {
        Process proc = new Process();
        proc.StartInfo.FileName = "explorer.exe";
        proc.StartInfo.Arguments = "\"" + folder + "\"";
        proc.Start();
      }
      catch
      {
        // ignore
      }
    }

    public static void OpenVideoFile(string filename)
    {
      try
      {
        Process proc = new Process();

        proc.StartInfo.FileName = filename;
        proc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
        proc.Start();
      }
      catch (Exception e)
      {
        // A failure is shown to the user rather than thrown.
        MessageBox.Show("The video file could not be opened. " + e.Message, "RalnoVio",
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }
  }
}
