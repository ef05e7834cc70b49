namespace TorsaNor.Tools
{
    using System;


    /// <summary>
    /// Message passed from a tool panel to the main window. RequestType picks the action, and the
    /// Command* fields carry only what that request type needs. Receivers should test RequestType
    /// first, through the Is* methods, before reading any payload field.
    /// </summary>
    public class TEventArgs : EventArgs
    {
        /// <summary>
        /// Members have no explicit values, so their numbers follow declaration order. Inserting or
        /// reordering members changes the number behind every later member, which matters wherever
        /// those numbers are stored or compared as integers.
        /// </summary>
        public enum RequestTypes
        {
            /// CxxWindow is requesting a command
            Command, 
            /// CxxWindow is requesting control to be closed
            Exit,
            /// A tool controller reports an error occurred
            ReportError,
            /// A tool controller reports a warning occurred
            ReportWarning,
            /// A tool controller reports generally successful completion
            ReportSuccess,
            /// CxxWindow is requesting draw needed
            UpdateDrawNeeded,
            /// CxxWindow is requesting a session update (for all objects in Active session)
            UpdateNeeded,
            /// A tool controller is requesting to edit active VRegData object
            EditVReg,
            /// A tool controller is requesting to edit active SRegData object
            EditSReg,
            /// A tool controller is requesting to edit active CSysData object   
            EditCSys,
            /// A tool controller is requesting to Edit configuration           
            EditConfig,
            /// A tool controller is requesting to Edit tec STC configuration
            EditTecCon,
            /// Display session setup report to screen           
            EditSetup,
            /// Display session load cases to screen
            ViewLCases,
            /// Asking to export surface to file with given format type
            ExportSurface,
            /// A tool controller is requesting to view the Configuration geometry design report
            ViewCfgDsg,
            /// Report design analysis to session analysis directory
            DesignAna,
            /// Configuration mesh has been changed, must resave session
            MeshChanged,
            /// A tool controller is requesting to view the log
            ViewLog,
            /// A tool controller is requesting to Clean Mesh           
            MeshClean,
            /// A tool controller is requesting to Improve Mesh           
            MeshImprove,
            /// A tool controller is requesting to Refine Mesh           
            MeshRefine,
            /// A tool controller is requesting to Smooth Mesh           
            MeshSmooth
        }

        /// <summary>
        /// Default is Exit, from the parameterless constructor. A TEventArgs created without a type
        /// therefore reads as a close request.
        /// </summary>
        public RequestTypes RequestType;
        /// <summary>
        /// Set only by Command(object) and UpdateDrawNeeded(object); otherwise it is null.
        /// </summary>
        public object CommandObject;
        public int CommandCode;
        /// <summary>
        /// Holds the command index for Command(index, code) and the format index for ExportSurface.
        /// </summary>
        public int CommandIndex;
        public int CommandId;
        /// <summary>
        /// The M and S flag words and the invert switch travel together, and only Command(mflags,
        /// sflags, invert) sets them.
        /// </summary>
        public long CommandMFlags;
        public long CommandSFlags;
        public bool CommandInvert;
        /// <summary>
        /// Set to a path only by ExportSurface. The parameterless constructor gives string.Empty,
        /// but the typed constructor leaves it null.
        /// </summary>
        public string CommandFileName;

        /// <summary>
        /// Constructor
        /// </summary>
        public TEventArgs()
        {
            // Exit is the starting type here. The Command factories and UpdateDrawNeeded then
            // overwrite it through object initializers, which run after this body.
            this.RequestType = RequestTypes.Exit;
            this.CommandObject = null;
            this.CommandCode = 0;
            this.CommandIndex = 0;
            this.CommandId = 0;
            this.CommandMFlags = 0;
            this.CommandSFlags = 0;
            this.CommandInvert = false;
            // An empty string rather than null, so readers of an object built this way can call
            // string methods on it without a null check.
            this.CommandFileName = string.Empty;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public TEventArgs(RequestTypes type)
        {
            // CommandId and CommandFileName are not assigned in this constructor, so they keep the
            // field defaults of 0 and null.
            this.RequestType = type;
            this.CommandObject = null;
            this.CommandIndex = 0;
            this.CommandCode = 0;
            this.CommandMFlags = 0;
            this.CommandSFlags = 0;
            this.CommandInvert = false;
        }

        /// <summary>
        /// Gets new based on command event object
        /// </summary>
        public static TEventArgs Command(object obj)
        {
            // The parameterless constructor clears every payload field, so only CommandObject
            // carries data here.
            return new TEventArgs()
            {
                RequestType = RequestTypes.Command,
                CommandObject = obj
            };
        }

        /// <summary>
        /// Gets new based on command event index and code
        /// </summary>
        public static TEventArgs Command(int index, int code)
        {
            // Index and code are the payload. CommandObject stays null and all flags stay 0.
            return new TEventArgs()
            {
                RequestType = RequestTypes.Command,
                CommandIndex = index,
                CommandCode = code
            };
        }

        /// <summary>
        /// Gets new based on command event flags (extra)
        /// </summary>
        public static TEventArgs Command(long mflags, long sflags, bool invert)
        {
            // Flag-only command: index, code and CommandObject are left at their cleared values.
            return new TEventArgs()
            {
                RequestType = RequestTypes.Command,
                CommandMFlags = mflags,
                CommandSFlags = sflags,
                CommandInvert = invert
            };
        }

        /// <summary>
        /// Gets new object with request type of Exit
        /// </summary>
        public static TEventArgs Exit()
        {
            // Matches what the parameterless constructor already sets; RequestType is assigned
            // again for clarity only.
            return new TEventArgs() { RequestType = RequestTypes.Exit };
        }

        /// <summary>
        /// Gets new object with request type of ReportError
        /// </summary>
        public static TEventArgs ReportError()
        {
            // The report factories carry no payload. Any detail has to be added by the caller
            // through the public fields after creation.
            return new TEventArgs(RequestTypes.ReportError);
        }

        /// <summary>
        /// Gets new object with request type of ReportWarning
        /// </summary>
        public static TEventArgs ReportWarning()
        {
            return new TEventArgs(RequestTypes.ReportWarning);
        }

        /// <summary>
        /// Gets new object with request type of ReportSuccess
        /// </summary>
        public static TEventArgs ReportSuccess()
        {
            return new TEventArgs(RequestTypes.ReportSuccess);
        }

        /// <summary>
        /// Gets new object with request type of UpdateDrawNeeded
        /// </summary>
        public static TEventArgs UpdateDrawNeeded(object obj)
        {
            // Unlike the other Update request, this one can carry an object, which may be null.
            return new TEventArgs()
            {
                RequestType = RequestTypes.UpdateDrawNeeded,
                CommandObject = obj
            };
        }

        /// <summary>
        /// Gets new object with request type of UpdateNeeded
        /// </summary>
        public static TEventArgs UpdateNeeded()
        {
            // Payload-free; unlike UpdateDrawNeeded, no object is attached.
            return new TEventArgs(RequestTypes.UpdateNeeded);
        }

        /// <summary>
        /// Gets new object with request type of EditVReg
        /// </summary>
        public static TEventArgs EditVReg()
        {
            return new TEventArgs(RequestTypes.EditVReg);
        }

        /// <summary>
        /// Gets new object with request type of EditSReg
        /// </summary>
        public static TEventArgs EditSReg()
        {
            return new TEventArgs(RequestTypes.EditSReg);
        }

        /// <summary>
        /// Gets new object with request type of EditCSys
        /// </summary>
        public static TEventArgs EditCSys()
        {
            return new TEventArgs(RequestTypes.EditCSys);
        }

        /// <summary>
        /// Gets new object with request type of EditConfig
        /// </summary>
        public static TEventArgs EditConfig()
        {
            return new TEventArgs(RequestTypes.EditConfig);
        }

        /// <summary>
        /// Gets new object with request type of EditTecCon
        /// </summary>
        public static TEventArgs EditTecCon()
        {
            return new TEventArgs(RequestTypes.EditTecCon);
        }

        /// <summary>
        /// Gets new object with request type of EditSetup
        /// </summary>
        public static TEventArgs EditSetup()
        {
            return new TEventArgs(RequestTypes.EditSetup);
        }

        /// <summary>
        /// Gets new object with request type of ViewLCases
        /// </summary>
        public static TEventArgs ViewLCases()
        {
            return new TEventArgs(RequestTypes.ViewLCases);
        }

        /// <summary>
        /// Gets new object with request type of ExportSurface
        /// </summary>
        public static TEventArgs ExportSurface(int formatindex, string filename)
        {
            // This object comes from the typed constructor, so CommandFileName would be null
            // without this initializer. Here it takes whatever filename is passed.
            return new TEventArgs(RequestTypes.ExportSurface)
            {
                CommandIndex = formatindex,
                CommandFileName = filename
            };
        }

        /// <summary>
        /// Gets new object with request type of ViewCfgDsg
        /// </summary>
        public static TEventArgs ViewCfgDsg()
        {
            return new TEventArgs(RequestTypes.ViewCfgDsg);
        }

        /// <summary>
        /// Gets new object with request type of DesignAna
        /// </summary>
        public static TEventArgs DesignAna()
        {
            return new TEventArgs(RequestTypes.DesignAna);
        }

        /// <summary>
        /// Gets new object with request type of MeshChanged
        /// </summary>
        public static TEventArgs MeshChanged()
        {
            // Payload-free signal that the mesh changed.
            return new TEventArgs(RequestTypes.MeshChanged);
        }

        /// <summary>
        /// Gets new object with request type of ViewLog
        /// </summary>
        public static TEventArgs ViewLog()
        {
            return new TEventArgs(RequestTypes.ViewLog);
        }

        /// <summary>
        /// Gets new object with request type of MeshClean
        /// </summary>
        public static TEventArgs MeshClean()
        {
            // The four mesh operation requests carry no payload.
            return new TEventArgs(RequestTypes.MeshClean);
        }

        /// <summary>
        /// Gets new object with request type of MeshImprove
        /// </summary>
        public static TEventArgs MeshImprove()
        {
            return new TEventArgs(RequestTypes.MeshImprove);
        }

        /// <summary>
        /// Gets new object with request type of MeshRefine
        /// </summary>
        public static TEventArgs MeshRefine()
        {
            return new TEventArgs(RequestTypes.MeshRefine);
        }

        /// <summary>
        /// Gets new object with request type of MeshSmooth
        /// </summary>
        public static TEventArgs MeshSmooth()
        {
            return new TEventArgs(RequestTypes.MeshSmooth);
        }



        /// <summary>
        /// Gets if the request type is a command
        /// </summary>
        public bool IsCommand()
        {
            // Every Is* method compares RequestType only and never looks at the payload fields.
            return RequestType == RequestTypes.Command;
        }

        /// <summary>
        /// Gets if the request type is exit
        /// </summary>
        public bool IsExit()
        {
            return RequestType == RequestTypes.Exit;
        }

        /// <summary>
        /// Gets if the request type is report error
        /// </summary>
        public bool IsError()
        {
            return RequestType == RequestTypes.ReportError;
        }

        /// <summary>
        /// True only for ReportWarning.
        /// </summary>
        public bool IsWarning()
        {
            return RequestType == RequestTypes.ReportWarning;
        }

        /// <summary>
        /// True only for ReportSuccess.
        /// </summary>
        public bool IsSuccess()
        {
            return RequestType == RequestTypes.ReportSuccess;
        }

        /// <summary>
        /// True only for ViewLog.
        /// </summary>
        public bool IsViewLog()
        {
            return RequestType == RequestTypes.ViewLog;
        }

        /// <summary>
        /// Gets if the request type is UpdateDrawNeeded
        /// </summary>
        public bool IsUpdateDrawNeeded()
        {
            return RequestType == RequestTypes.UpdateDrawNeeded;
        }

        /// <summary>
        /// Gets if the request type is UpdateNeeded
        /// </summary>
        public bool IsUpdateNeeded()
        {
            return RequestType == RequestTypes.UpdateNeeded;
        }

        /// <summary>
        /// Gets if the request type is EditVReg
        /// </summary>
        public bool IsEditVReg()
        {
            return RequestType == RequestTypes.EditVReg;
        }

        /// <summary>
        /// Gets if the request type is EditSReg
        /// </summary>
        public bool IsEditSReg()
        {
            return RequestType == RequestTypes.EditSReg;
        }

        /// <summary>
        /// Gets if the request type is EditCSys
        /// </summary>
        public bool IsEditCSys()
        {
            return RequestType == RequestTypes.EditCSys;
        }

        /// <summary>
        /// Gets if the request type is EditConfig
        /// </summary>
        public bool IsEditConfig()
        {
            return RequestType == RequestTypes.EditConfig;
        }

        /// <summary>
        /// Gets if the request type is EditTecCon
        /// </summary>
        public bool IsEditTecCon()
        {
            return RequestType == RequestTypes.EditTecCon;
        }

        /// <summary>
        /// Gets if the request type is EditSetup
        /// </summary>
        public bool IsEditSetup()
        {
            return RequestType == RequestTypes.EditSetup;
        }

        /// <summary>
        /// Gets if the request type is ViewLCases
        /// </summary>
        public bool IsViewLCases()
        {
            return RequestType == RequestTypes.ViewLCases;
        }

        /// <summary>
        /// Gets if the request type is ExportSurface
        /// </summary>
        public bool IsExportSurface()
        {
            return RequestType == RequestTypes.ExportSurface;
        }

        /// <summary>
        /// Gets if the request type is ViewCfgDsg
        /// </summary>
        public bool IsViewCfgDsg()
        {
            return RequestType == RequestTypes.ViewCfgDsg;
        }

        /// <summary>
        /// Gets if the request type is DesignAna
        /// </summary>
        public bool IsDesignAna()
        {
            return RequestType == RequestTypes.DesignAna;
        }

        /// <summary>
        /// Gets if the request type is MeshChanged
        /// </summary>
        public bool IsMeshChanged()
        {
            return RequestType == RequestTypes.MeshChanged;
        }

        /// <summary>
        /// Gets if the request type is MeshClean
        /// </summary>
        public bool IsMeshClean()
        {
            return RequestType == RequestTypes.MeshClean;
        }

        /// <summary>
        /// Gets if the request type is MeshImprove
        /// </summary>
        public bool IsMeshImprove()
        {
            return RequestType == RequestTypes.MeshImprove;
        }

        /// <summary>
        /// Gets if the request type is MeshRefine
        /// </summary>
        public bool IsMeshRefine()
        {
            return RequestType == RequestTypes.MeshRefine;
        }

        /// <summary>
        /// Gets if the request type is MeshSmooth
        /// </summary>
        public bool IsMeshSmooth()
        {
            return RequestType == RequestTypes.MeshSmooth;
        }



    }
}
