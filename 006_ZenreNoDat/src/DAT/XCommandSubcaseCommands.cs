/*
 * Parses single case control commands. Title, subtitle and label keep the text after the equals
 * sign, while LOAD and SPC keep the set number. Each class has a Clone that copies its value into
 * a new instance, which XCommandSubcase.CopyFrom uses to give each subcase its own copies.
 */
using ZenreNo.Dat.Util;
using System;

namespace ZenreNo.Dat.DAT
{
    class XCommandSubtitle
    {
        private string _subtitle;

        public string Subtitle { get { return _subtitle; } }

        public XCommandSubtitle()
        {
            _subtitle = null;
        }

        public XCommandSubtitle(string line)
        {
            // Stores whatever DataLine.AfterEqualSignText returns for the line. The parameterless
            // constructor leaves the text null, and XCommandSubcase treats null as absent.
            _subtitle = DataLine.AfterEqualSignText(line);
        }

        public XCommandSubtitle Clone()
        {
            XCommandSubtitle sub = new XCommandSubtitle();
            sub._subtitle = _subtitle;
            return sub;
        }
    }
    class XCommandTitle
    {
        private string _title;

        public string Title { get { return _title; } }

        public XCommandTitle()
        {
            _title = null;
        }

        public XCommandTitle(string line)
        {
            _title = DataLine.AfterEqualSignText(line);
        }

        public XCommandTitle Clone()
        {
            XCommandTitle op = new XCommandTitle();
            op._title = _title;
            return op;
        }
    }
    class XCommandLabel
    {
        private string _label;
        public string Label { get { return _label; } }

        public XCommandLabel()
        {
            _label = null;
        }

        public XCommandLabel(string line)
        {
            _label = DataLine.AfterEqualSignText(line);
        }

        public XCommandLabel Clone()
        {
            XCommandLabel op = new XCommandLabel();
            op._label = _label;
            return op;
        }
    }

    class XCommandLoad
    {
        private static string[] splitter = { " ", "=" };
        //"LOAD = 1 $ LOAD SET";
        private int _n;
        public int N { get { return _n; } }

        /// <summary>
        /// -1 is the set number of an instance built without a line, including the instances that
        /// Clone starts from before copying.
        /// </summary>
        public XCommandLoad()
        {
            _n = -1;
        }

        /// <summary>
        /// The line must split on spaces and '=' into exactly two tokens: 'LOAD = 1' gives 'LOAD'
        /// and '1' and sets N to 1. Otherwise an error is logged and N keeps the default 0 rather
        /// than -1. A non-integer second token makes Convert.ToInt32 throw.
        /// </summary>
        public XCommandLoad(string line)
        {
            string[] parts = line.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2)
            {
                ImpLog.AddErrorEx("The case control line: '" + line + "' is not properly formatted.");
                return;
            }
            _n = Convert.ToInt32(parts[1], System.Globalization.CultureInfo.InvariantCulture);
        }

        public XCommandLoad Clone()
        {
            XCommandLoad op = new XCommandLoad();
            op._n = _n;
            return op;
        }
    }
    class XCommandSpc
    {
        private static string[] splitter = { " ", "=" };
        //"SPC = 1 $ Constrained node set";
        private int _n;
        public int N { get { return _n; } }

        public XCommandSpc()
        {
            _n = -1;
        }

        /// <summary>
        /// Follows the same two-token rule as LOAD: 'SPC = 4' sets N to 4, and any other token
        /// count leaves N at 0.
        /// </summary>
        public XCommandSpc(string line)
        {
            string[] parts = line.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2)
            {
                ImpLog.AddErrorEx("The case control line: '" + line + "' is not properly formatted.");
                return;
            }
            _n = Convert.ToInt32(parts[1], System.Globalization.CultureInfo.InvariantCulture);
        }

        public XCommandSpc Clone()
        {
            XCommandSpc op = new XCommandSpc();
            op._n = _n;
            return op;
        }
    }
}
